/*
 * Routes mill default-value operations to an IDefaultValueMillAccess that the constructor creates,
 * returning each result unchanged. The methods form parallel sets: default values for the
 * Developer and Admin levels, per-language reference text for those two levels, and custom values
 * identified by CustomID. Default-value and reference reads take a LanguageCode that is passed on
 * as given, and the User read also needs a MillID and MillAssessmentID. Nothing here validates
 * input or catches exceptions.
 */
using GarveLin.Data.DataAccess;
using GarveLin.Data.DataModel;
using System.Data;

namespace GarveLin.Data.DataService
{
    public class DefaultValueMillService : IDefaultValueMillService
    {
        /// <summary>
        /// Fixed at construction; the concrete type cannot be swapped without editing the
        /// constructor.
        /// </summary>
        private IDefaultValueMillAccess defaultValueMillAccess;
        public DefaultValueMillService()
        {
            defaultValueMillAccess = new DefaultValueMillAccess();
        }


        /// <summary>
        /// Returns the int from the access layer directly; no increment or reservation happens
        /// here.
        /// </summary>
        public int GetMaxCustomID()
        {
            return defaultValueMillAccess.GetMaxCustomID();
        }


        public DataTable GetDefaultValueMillForDeveloper(string LanguageCode)
        {
            return defaultValueMillAccess.GetDefaultValueMillForDeveloper(LanguageCode);
        }

        public DataTable GetDefaultValueMillForAdmin(string LanguageCode)
        {
            return defaultValueMillAccess.GetDefaultValueMillForAdmin(LanguageCode);
        }

        /// <summary>
        /// Argument order is MillID, LanguageCode, MillAssessmentID, matching the access method
        /// call.
        /// </summary>
        public DataTable GetDefaultValueMillForUser(int MillID, string LanguageCode, int MillAssessmentID)
        {
            return defaultValueMillAccess.GetDefaultValueMillForUser(MillID, LanguageCode, MillAssessmentID);
        }
        
        /// <summary>
        /// Takes only a MillID, with no language code or assessment id.
        /// </summary>
        public DataTable GetDefaultValueEFB(int MillID)
        {
            return defaultValueMillAccess.GetDefaultValueEFB(MillID);
        }
        

        /// <summary>
        /// Returns a single string for one ID and language rather than a table.
        /// </summary>
        public string GetDefaultValueMillReferenceForDeveloper(int ID, string LanguageCode)
        {
            return defaultValueMillAccess.GetDefaultValueMillReferenceForDeveloper(ID, LanguageCode);
        }

        public string GetDefaultValueMillReferenceForAdmin(int ID, string LanguageCode)
        {
            return defaultValueMillAccess.GetDefaultValueMillReferenceForAdmin(ID, LanguageCode);
        }


        public void InsertDefaultValueForDeveloper(DefaultValueMillModel model)
        {
            defaultValueMillAccess.InsertDefaultValueForDeveloper(model);
        }

        public void InsertDefaultValueForAdmin(DefaultValueMillModel model)
        {
            defaultValueMillAccess.InsertDefaultValueForAdmin(model);
        }

        public void InsertCustomValue(DefaultValueMillModel model)
        {
            defaultValueMillAccess.InsertCustomValue(model);
        }


        /// <summary>
        /// Reference translations are keyed by ID plus LanguageCode; the Reference text is
        /// forwarded unchecked, so null or empty is passed on.
        /// </summary>
        public void InsertDefaultValueReferenceTranslationForDeveloper(int ID, string LanguageCode, string Reference)
        {
            defaultValueMillAccess.InsertDefaultValueReferenceTranslationForDeveloper(ID, LanguageCode, Reference);
        }

        public void InsertDefaultValueReferenceTranslationForAdmin(int ID, string LanguageCode, string Reference)
        {
            defaultValueMillAccess.InsertDefaultValueReferenceTranslationForAdmin(ID, LanguageCode, Reference);
        }


        public void DeleteDefaultValueForDeveloper(int ID)
        {
            defaultValueMillAccess.DeleteDefaultValueForDeveloper(ID);
        }

        public void DeleteDefaultValueForAdmin(int ID)
        {
            defaultValueMillAccess.DeleteDefaultValueForAdmin(ID);
        }

        /// <summary>
        /// Custom values are removed by CustomID, not by the default-value ID used by the two
        /// methods above.
        /// </summary>
        public void DeleteCustomValue(int CustomID)
        {
            defaultValueMillAccess.DeleteCustomValue(CustomID);
        }


        /// <summary>
        /// Takes the same ID and LanguageCode pair as the insert above, without the Reference text.
        /// </summary>
        public void DeleteDefaultValueReferenceTranslationForDeveloper(int ID, string LanguageCode)
        {
            defaultValueMillAccess.DeleteDefaultValueReferenceTranslationForDeveloper(ID, LanguageCode);
        }

        public void DeleteDefaultValueReferenceTranslationForAdmin(int ID, string LanguageCode)
        {
            defaultValueMillAccess.DeleteDefaultValueReferenceTranslationForAdmin(ID, LanguageCode);
        }



        public void UpdateDefaultValueForDeveloper(DefaultValueMillModel model)
        {
            defaultValueMillAccess.UpdateDefaultValueForDeveloper(model);
        }

        public void UpdateDefaultValueForAdmin(DefaultValueMillModel model)
        {
            defaultValueMillAccess.UpdateDefaultValueForAdmin(model);
        }

        public void UpdateCustomValue(DefaultValueMillModel model)
        {
            defaultValueMillAccess.UpdateCustomValue(model);
        }
    }
}
