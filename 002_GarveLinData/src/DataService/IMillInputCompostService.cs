/*
 * Declares compost inputs per mill assessment: the same read as a DataTable or a typed list, an
 * insert, and a delete that takes the whole MillInputCompostModel.
 */
using System.Collections.Generic;
using System.Data;
using GarveLin.Data.DataModel;

namespace GarveLin.Data.DataService
{
    public interface IMillInputCompostService
    {
        DataTable GetCompostValue(int millAssessmentID);
        List<MillInputCompostModel> GetCompostValueAsList(int millAssessmentID);
        void InsertCompostValue(MillInputCompostModel millInputCompostModel);
        void DeleteCompostValue(MillInputCompostModel millInputCompostModel);
    }
}
