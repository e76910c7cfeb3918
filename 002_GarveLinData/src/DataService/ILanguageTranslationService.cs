/*
 * Declares language and translation access. Lists can be fetched per language or per page and
 * language. Inserts take a LanguageTranslationModel, and deletes take a language with or without a
 * page.
 */
using System.Data;
using GarveLin.Data.DataModel;

namespace GarveLin.Data.DataService
{
    public interface ILanguageTranslationService
    {
        DataTable GetListLanguage();
        DataTable GetListPage();
        DataTable GetListTranslationByPage(int pageCode, string languageCode);
        DataTable GetListTranslation(string languageCode);
        /// <summary>
        /// Takes the default-language code as an int but the target languageCode as a string.
        /// </summary>
        string GetTranslation(int defaultLanguageCode, string languageCode);
        DataTable GetTranslationByPage(int pageID, string languageCode);
        void UpdateSelectedLanguage(string langCode);
        void InsertTranslation(LanguageTranslationModel translationModel);
        void DeleteTranslationByPage(int pageCode, string languageCode);
        void DeleteTranslation(string languageCode);
    }
}
