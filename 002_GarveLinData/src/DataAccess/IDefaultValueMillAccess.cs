/*
 * Contract for mill default values in three tiers: developer defaults, admin defaults and custom
 * values keyed by CustomID, each with insert, update and delete. Reads and reference texts are
 * localised by a LanguageCode string. Reference translations are stored per id and language
 * through separate insert and delete calls.
 */
using GarveLin.Data.DataModel;
using System.Data;
namespace GarveLin.Data.DataAccess
{
    public interface IDefaultValueMillAccess
    {
        int GetMaxCustomID();
        DataTable GetDefaultValueMillForDeveloper(string LanguageCode);
        DataTable GetDefaultValueMillForAdmin(string LanguageCode);
        /// <summary>
        /// The user read is scoped by mill id and assessment id as well as language, while the
        /// developer and admin reads take only the language.
        /// </summary>
        DataTable GetDefaultValueMillForUser(int MillID, string LanguageCode, int MillAssessmentID);
        DataTable GetDefaultValueEFB(int MillID);
        /// <summary>
        /// Returns a single reference string for one id and language, not a table.
        /// </summary>
        string GetDefaultValueMillReferenceForDeveloper(int ID, string LanguageCode);
        string GetDefaultValueMillReferenceForAdmin(int ID, string LanguageCode);
        void InsertDefaultValueForDeveloper(DefaultValueMillModel model);
        void InsertDefaultValueForAdmin(DefaultValueMillModel model);
        void InsertCustomValue(DefaultValueMillModel model);
        /// <summary>
        /// There is no update call for reference translations, so changing one means a delete
        /// followed by an insert for the same id and language.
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
