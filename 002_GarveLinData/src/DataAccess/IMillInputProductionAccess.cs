/*
 * Contract for production values per mill assessment, read as a table or a MillExtractionVM list
 * and inserted from a MillInputProductionModel.
 */
using GarveLin.Data.DataModel;
using System.Collections.Generic;
using System.Data;
using GarveLin.Data.VirtualModel;
namespace GarveLin.Data.DataAccess
{
    public interface IMillInputProductionAccess
    {
        DataTable GetProductionValue(int millAssessmentID);
        List<MillExtractionVM> GetProductionValueAsList(int millAssessmentID);
        void InsertProductionValue(MillInputProductionModel millProductionModel);
        void DeleteProductionValue(int MillAssessmentID);
        /// <summary>
        /// Overload of the call above that also takes an id, narrowing the delete within one
        /// assessment.
        /// </summary>
        void DeleteProductionValue(int MillAssessmentID, int id);
    }
}
