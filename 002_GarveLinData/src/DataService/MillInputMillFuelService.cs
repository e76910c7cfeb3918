/*
 * Fronts mill fuel data by forwarding every call to a MillInputMillFuelAccess that the constructor
 * creates and the instance keeps for its lifetime. Per-assessment fuel values are read as
 * MillFuelVM lists, DataTables or a single DataRow, and descriptions and types come as DataSets.
 * Inserts, updates and deletes each take a full MillInputMillFuelModel. No validation, caching or
 * error handling is done here, so any rules are applied in the access layer.
 */
using System.Data;
using System.Collections.Generic;
using GarveLin.Data.DataModel;
using GarveLin.Data.VirtualModel;
using GarveLin.Data.DataAccess;

namespace GarveLin.Data.DataService
{
    public class MillInputMillFuelService : IMillInputMIllFuelService
    {
        private IMillInputMillFuelAccess millInputMillFuelAccess;

        public MillInputMillFuelService()
        {
            millInputMillFuelAccess = new MillInputMillFuelAccess();
        }

        public List<MillFuelVM> GetMillFuelValueAsList(int millAssessmentID)
        {
            return millInputMillFuelAccess.GetMillFuelValueAsList(millAssessmentID);
        }

        public DataTable GetMillFuelValue(int millAssessmentID)
        {
            return millInputMillFuelAccess.GetMillFuelValue(millAssessmentID);
        }

        public DataSet GetDescriptionMillFuel()
        {
            return millInputMillFuelAccess.GetDescriptionMillFuel();
        }

       
        public DataSet GetTypeMillFuel()
        {
            return millInputMillFuelAccess.GetTypeMillFuel();
        }

        /// <summary>
        /// Takes long IDs, unlike the int IDs of the other methods, and passes both through with
        /// the assessment first and the mill second.
        /// </summary>
        public DataSet GetTypeMillFuelCustom(long MillAssessmentId, long MillID)
        {
            return millInputMillFuelAccess.GetTypeMillFuelCustom(MillAssessmentId, MillID);
        }

        public DataRow GetMillFuelValueByMillFuelID(int MillFuelID, int millAssessmentID)
        {
            return millInputMillFuelAccess.GetMillFuelValueByMillFuelID(MillFuelID,millAssessmentID);
        }

        /// <summary>
        /// Returns the access layer's integer as is, and no increment or reservation of an ID
        /// happens here.
        /// </summary>
        public int GetMaxMillFuelID()
        {
            return millInputMillFuelAccess.GetMaxMillFuelID();
        }

        /// <summary>
        /// The first argument is an ID separate from the assessment ID, and both go to the access
        /// layer in the same order.
        /// </summary>
        public DataTable GetMillFuelCalcSheet(int ID, int millAssessmentID)
        {
            return millInputMillFuelAccess.GetMillFuelCalcSheet(ID,millAssessmentID);
        }

        public void InsertMillFuelValues(MillInputMillFuelModel millInputMillFuelModel)
        {
            millInputMillFuelAccess.InsertMillFuelValues(millInputMillFuelModel);
        }

        public void UpdateMillFuelValues(MillInputMillFuelModel millInputMillFuelModel)
        {
            millInputMillFuelAccess.UpdateMillFuelValues(millInputMillFuelModel);
        }

        public void DeleteMillFuelValues(MillInputMillFuelModel millInputMillFuelModel)
        {
            millInputMillFuelAccess.DeleteMillFuelValues(millInputMillFuelModel);
        }

        public DataTable GetMillCustomValue()
        {
            return millInputMillFuelAccess.GetMillCustomValue();
        }

        public DataTable GetMillCustomValueMill()
        {
            return millInputMillFuelAccess.GetMillCustomValueMill();
        }
    }
}
