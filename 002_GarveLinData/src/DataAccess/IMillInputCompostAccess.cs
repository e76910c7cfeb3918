/*
 * Contract for compost input values per mill assessment. Values are read as a DataTable or a typed
 * list, inserted from a model, and deleted by passing the model rather than an id.
 */
using GarveLin.Data.DataModel;
using System.Collections.Generic;
using System.Data;
namespace GarveLin.Data.DataAccess
{
    public interface IMillInputCompostAccess
    {
        DataTable GetCompostValue(int millAssessmentID);
        List<MillInputCompostModel> GetCompostValueAsList(int millAssessmentID);
        void InsertCompostValue(MillInputCompostModel millInputCompostModel);
        void DeleteCompostValue(MillInputCompostModel millInputCompostModel);
    }
}
