/*
 * Declares mill-fuel inputs. There are reads per mill assessment, single-row and calc-sheet
 * lookups that need both a fuel ID and the assessment, and DataSet reads for descriptions and
 * types. Insert, update and delete all take a MillInputMillFuelModel.
 */
using System.Collections.Generic;
using System.Data;
using GarveLin.Data.DataModel;
using GarveLin.Data.VirtualModel;

namespace GarveLin.Data.DataService
{
    public interface IMillInputMIllFuelService
    {
        DataTable GetMillFuelValue(int millAssessmentID);
        List<MillFuelVM> GetMillFuelValueAsList(int millAssessmentID);
        DataSet GetDescriptionMillFuel();
        DataSet GetTypeMillFuel();
        /// <summary>
        /// Takes long IDs, unlike the int IDs used by the other members.
        /// </summary>
        DataSet GetTypeMillFuelCustom(long MillAssessmentId, long MillID);
        DataRow GetMillFuelValueByMillFuelID(int MillFuelID, int millAssessmentID);
        int GetMaxMillFuelID();
        DataTable GetMillFuelCalcSheet(int ID, int millAssessmentID);
        DataTable GetMillCustomValue();
        DataTable GetMillCustomValueMill();
        void InsertMillFuelValues(MillInputMillFuelModel millInputMillFuelModel);
        void UpdateMillFuelValues(MillInputMillFuelModel millInputMillFuelModel);
        void DeleteMillFuelValues(MillInputMillFuelModel millInputMillFuelModel);

    }
}
