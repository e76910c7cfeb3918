/*
 * Contract for languages, pages and translation rows keyed by language code and page code. Results
 * come back as tables or single strings, and one call stores the selected language.
 */
using GarveLin.Data.DataModel;
using System.Data;
namespace GarveLin.Data.DataAccess
{
    public interface ILanguageTranslationAccess
    {
        DataTable GetListLanguage();
        DataTable GetListPage();
        DataTable GetListTranslationByPage(int pageCode,string languageCode);
        DataTable GetListTranslation(string languageCode);
        string GetTranslation(int defaultLanguageCode, string languageCode);
        DataTable GetTranslationByPage(int pageID, string languageCode);
        /// <summary>
        /// Takes only the text, so the language used is not passed in by the caller.
        /// </summary>
        string TranslateString(string text);
        void UpdateSelectedLanguage(string langCode);
        void InsertTranslation(LanguageTranslationModel translationModel);
        /// <summary>
        /// Deletion is by page and language, or by language alone.
        /// </summary>
        void DeleteTranslationByPage(int pageCode, string languageCode);
        void DeleteTranslation(string languageCode);
    }
}
