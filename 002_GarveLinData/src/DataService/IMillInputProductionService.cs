/*
 * Declares production inputs per mill assessment: a DataTable read, a list read returning
 * MillExtractionVM objects, an insert taking a model, and two delete overloads.
 */
using System.Collections.Generic;
using System.Data;
using GarveLin.Data.DataModel;
using GarveLin.Data.VirtualModel;

namespace GarveLin.Data.DataService
{
    public interface IMillInputProductionService
    {
        DataTable GetProductionValue(int millAssessmentID);
        List<MillExtractionVM> GetProductionValueAsList(int millAssessmentID);
        void InsertProductionValue(MillInputProductionModel millInputProductionModel);
        void DeleteProductionValue(int millAssessmentID);
        /// <summary>
        /// This overload adds an int id to the mill-assessment key, while the other overload takes
        /// only the assessment.
        /// </summary>
        void DeleteProductionValue(int MillAssessmentID, int id);
    }
}
