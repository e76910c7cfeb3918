/*
 * Declares EFB inputs per mill assessment: DataTable and typed-list reads, an insert taking a
 * model, and a delete by ID. The description read has no key, and its update takes only a string.
 */
using System.Collections.Generic;
using System.Data;
using GarveLin.Data.DataModel;

namespace GarveLin.Data.DataService
{
    public interface IMillInputEFBService
    {
        DataTable GetEFBValue(int millAssessmentID);
        DataTable GetEFBDescription();
        List<MillInputEFBModel> GetEFBValueAsList(int millAssessmentID);
        void InsertEFBValue(MillInputEFBModel millInputEFBModel);
        void DeleteEFBValue(int millAssessmentID);
        void UpdateDescriptionEFB(string Description);
    }
}
