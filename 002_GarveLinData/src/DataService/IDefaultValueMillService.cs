/*
 * Declares mill default values at developer and admin level, plus custom values. Reads and
 * reference lookups take a language code. Writes take a DefaultValueMillModel, and custom rows are
 * deleted by CustomID.
 */
using System.Data;
using GarveLin.Data.DataModel;

namespace GarveLin.Data.DataService
{
    public interface IDefaultValueMillService
    {
        int GetMaxCustomID();
        DataTable GetDefaultValueMillForDeveloper(string LanguageCode);
        DataTable GetDefaultValueMillForAdmin(string LanguageCode);
        /// <summary>
        /// The user read needs the mill ID, the language code and the mill-assessment ID. The
        /// developer and admin reads need only the language code.
        /// </summary>
        DataTable GetDefaultValueMillForUser(int MillID, string LanguageCode, int millAssessmentID);
        DataTable GetDefaultValueEFB(int MillID);
        string GetDefaultValueMillReferenceForDeveloper(int ID, string LanguageCode);
        string GetDefaultValueMillReferenceForAdmin(int ID, string LanguageCode);
        void InsertDefaultValueForDeveloper(DefaultValueMillModel model);
        void InsertDefaultValueForAdmin(DefaultValueMillModel model);
        void InsertCustomValue(DefaultValueMillModel model);
        /// <summary>
        /// Reference translations are addressed by ID plus language code, both here and in the
        /// matching delete. The Reference text is passed separately, not inside the model.
        /// </summary>
        void InsertDefaultValueReferenceTranslationForDeveloper(int ID, string LanguageCode, string Reference);
        void InsertDefaultValueReferenceTranslationForAdmin(int ID, string LanguageCode, string Reference);
        void DeleteDefaultValueForDeveloper(int ID);
        void DeleteDefaultValueForAdmin(int ID);
        void DeleteCustomValue(int CustomID);
        void DeleteDefaultValueReferenceTranslationForDeveloper(int ID, string LanguageCode);
        void DeleteDefaultValueReferenceTranslationForAdmin(int ID, string LanguageCode);
        void UpdateDefaultValueForDeveloper(DefaultValueMillModel model);
        void UpdateDefaultValueForAdmin(DefaultValueMillModel model);
        void UpdateCustomValue(DefaultValueMillModel model);
    }
}
