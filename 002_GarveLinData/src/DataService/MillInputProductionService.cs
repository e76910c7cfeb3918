/*
 * Passes production data for a mill assessment to a MIllInputProductionAccess created in the
 * constructor and typed as IMillInputProductionAccess. Reads return MillExtractionVM lists or a
 * DataTable, inserts take a model, and deletion comes in two overloads.
 */
using System.Data;
using System.Collections.Generic;
using GarveLin.Data.DataModel;
using GarveLin.Data.VirtualModel;
using GarveLin.Data.DataAccess;

namespace GarveLin.Data.DataService
{
    public class MillInputProductionService : IMillInputProductionService
    {
        private IMillInputProductionAccess millInputProductionAccess;

        public MillInputProductionService()
        {
            millInputProductionAccess = new MIllInputProductionAccess();
        }

        public List<MillExtractionVM> GetProductionValueAsList(int millAssessmentID)
        {
            return millInputProductionAccess.GetProductionValueAsList(millAssessmentID);
        }

        public DataTable GetProductionValue(int millAssessmentID)
        {
            return millInputProductionAccess.GetProductionValue(millAssessmentID);
        }

        public void InsertProductionValue(MillInputProductionModel millInputProductionModel)
        {
            millInputProductionAccess.InsertProductionValue(millInputProductionModel);
        }

        /// <summary>
        /// This overload is keyed only by assessment ID. The two-argument form below adds a second
        /// id, so the access layer receives both values.
        /// </summary>
        public void DeleteProductionValue(int millAssessmentID)
        {
            millInputProductionAccess.DeleteProductionValue(millAssessmentID);
        }

        public void DeleteProductionValue(int MillAssessmentID, int id)
        {
            millInputProductionAccess.DeleteProductionValue(MillAssessmentID, id);
        }
    }
}
