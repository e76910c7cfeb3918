/*
 * Forwards language, page and translation lookups and edits to an ILanguageTranslationAccess
 * created by the constructor, returning results without change. Reads and deletes are scoped by a
 * language code and, for page methods, a page code or page id; nothing is cached, checked or
 * caught here.
 */
using System.Data;
using GarveLin.Data.DataAccess;
using GarveLin.Data.DataModel;

namespace GarveLin.Data.DataService
{
    public class LanguageTranslationService : ILanguageTranslationService
    {
        /// <summary>
        /// Assigned only in the constructor and used by every method.
        /// </summary>
        private ILanguageTranslationAccess translationAccess;

        public LanguageTranslationService()
        {
            translationAccess = new LanguageTranslationAccess();
        }
        public DataTable GetListLanguage()
        {
            return translationAccess.GetListLanguage();
        }

        public DataTable GetListPage()
        {
            return translationAccess.GetListPage();
        }

        public DataTable GetListTranslationByPage(int pageCode,string languageCode)
        {
            return translationAccess.GetListTranslationByPage(pageCode, languageCode);
        }

        public DataTable GetListTranslation(string languageCode)
        {
            return translationAccess.GetListTranslation(languageCode);
        }

        /// <summary>
        /// The first argument is an int and the second a string; both go to the access method in
        /// that order.
        /// </summary>
        public string GetTranslation(int defaultLanguageCode, string languageCode)
        {
            return translationAccess.GetTranslation(defaultLanguageCode, languageCode);
        }

        public DataTable GetTranslationByPage(int pageID, string languageCode)
        {
            return translationAccess.GetTranslationByPage(pageID, languageCode);
        }

        /// <summary>
        /// Takes only the text, with no language code; any language choice happens in the access
        /// class.
        /// </summary>
        public string TranslateString(string text)
        {
            return translationAccess.TranslateString(text);
        }

        public void InsertTranslation(LanguageTranslationModel translationModel)
        {
            translationAccess.InsertTranslation(translationModel);
        }

        /// <summary>
        /// Returns nothing, so callers get no confirmation from this layer.
        /// </summary>
        public void UpdateSelectedLanguage(string langCode)
        {
            translationAccess.UpdateSelectedLanguage(langCode);
        }

        public void DeleteTranslationByPage(int pageCode, string languageCode)
        {
            translationAccess.DeleteTranslationByPage(pageCode,languageCode);
        }

        public void DeleteTranslation(string languageCode)
        {
            translationAccess.DeleteTranslation(languageCode);
        }
    }
}
