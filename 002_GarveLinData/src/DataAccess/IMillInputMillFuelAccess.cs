/*
 * Contract for mill fuel values per mill assessment. It offers table and MillFuelVM list reads,
 * single rows by fuel id, calc-sheet data and a max fuel id. Insert, update and delete take a
 * MillInputMillFuelModel. Description and type lists come back as DataSet rather than DataTable.
 */
using GarveLin.Data.DataModel;
using System.Data;
using System.Collections.Generic;
using GarveLin.Data.VirtualModel;
namespace GarveLin.Data.DataAccess
{
    public interface IMillInputMillFuelAccess
    {
        DataTable GetMillFuelValue(int millAssessmentID);
        List<MillFuelVM> GetMillFuelValueAsList(int millAssessmentID);
        DataSet GetDescriptionMillFuel();
        DataSet GetTypeMillFuel();
        /// <summary>
        /// Takes long ids, unlike the int ids in the rest of this contract.
        /// </summary>
        DataSet GetTypeMillFuelCustom(long MillAssessmentId, long MillID);
        int GetMaxMillFuelID();
        DataRow GetMillFuelValueByMillFuelID(int MillFuelID, int millAssessmentID);
        DataTable GetMillFuelCalcSheet(int ID,int millAssessmentID);
        DataTable GetMillCustomValue();
        DataTable GetMillCustomValueMill();
        void InsertMillFuelValues(MillInputMillFuelModel millInputMillFuelModel);
        void UpdateMillFuelValues(MillInputMillFuelModel millInputMillFuelModel);
        void DeleteMillFuelValues(MillInputMillFuelModel millInputMillFuelModel);
    }
}
