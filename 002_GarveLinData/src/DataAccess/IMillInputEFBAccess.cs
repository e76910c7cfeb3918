/*
 * Contract for EFB input values per mill assessment, read as a table or a typed list, inserted
 * from a model and deleted by assessment id. It also holds a description text that is read and
 * replaced.
 */
using GarveLin.Data.DataModel;
using System.Collections.Generic;
using System.Data;
namespace GarveLin.Data.DataAccess
{
    public interface IMillInputEFBAccess
    {
        DataTable GetEFBValue(int millAssessmentID);
        DataTable GetEFBDescription();
        List<MillInputEFBModel> GetEFBValueAsList(int millAssessmentID);
        void InsertEFBValue(MillInputEFBModel millInputEFBModel);
        void DeleteEFBValue(int millAssessmentID);
        void UpdateDescriptionEFB(string Description);
    }
}
