/*
 * Forwards plantation default-value operations to an IDefaultValuePlantationAccess created by the
 * constructor, returning every result as the access layer produces it. Most features come as
 * Developer, Admin and User triples, where only the User variant needs a MillID. Four N2O-related
 * factors, GWP100 of N2O, direct production and indirect run-off and volatilisation production,
 * come back as strings rather than numbers. Reference text is handled per ID and LanguageCode, and
 * custom values by CustomID. Nothing here checks arguments or catches exceptions.
 */
using GarveLin.Data.DataAccess;
using GarveLin.Data.DataModel;
using System.Data;

namespace GarveLin.Data.DataService
{
    public class DefaultValuePlantationService : IDefaultValuePlantationService
    {
        /// <summary>
        /// Set once in the constructor; every method delegates through it.
        /// </summary>
        private IDefaultValuePlantationAccess defaultValuePlantationAccess;
        public DefaultValuePlantationService()
        {
            defaultValuePlantationAccess = new DefaultValuePlantationAccess();
        }


        /// <summary>
        /// Returns the access layer's int without change; nothing here reserves or increments it.
        /// </summary>
        public int GetMaxCustomID()
        {
            return defaultValuePlantationAccess.GetMaxCustomID();
        }


        public DataTable GetDefaultValuePlantationForDeveloper(string LanguageCode)
        {
            return defaultValuePlantationAccess.GetDefaultValuePlantationForDeveloper(LanguageCode);
        }

        public DataTable GetDefaultValuePlantationForAdmin(string LanguageCode)
        {
            return defaultValuePlantationAccess.GetDefaultValuePlantationForAdmin(LanguageCode);
        }

        /// <summary>
        /// The third parameter is named missAssessmentId and is forwarded in third position to the
        /// access method.
        /// </summary>
        public DataTable GetDefaultValuePlantationForUser(int MillID, string LanguageCode, int missAssessmentId)
        {
            return defaultValuePlantationAccess.GetDefaultValuePlantationForUser(MillID, LanguageCode, missAssessmentId);
        }


        /// <summary>
        /// Returns a string, not a number; no parsing happens in this class.
        /// </summary>
        public string GetGWP100OfN2OForDeveloper()
        {
            return defaultValuePlantationAccess.GetGWP100OfN2OForDeveloper();
        }

        public string GetGWP100OfN2OForAdmin()
        {
            return defaultValuePlantationAccess.GetGWP100OfN2OForAdmin();
        }

        /// <summary>
        /// Only the User variant of each factor takes a MillID; the Developer and Admin ones take
        /// none.
        /// </summary>
        public string GetGWP100OfN2OForUser(int MillID)
        {
            return defaultValuePlantationAccess.GetGWP100OfN2OForUser(MillID);
        }


        /// <summary>
        /// Follows the same Developer, Admin, User pattern as the GWP100 getters, also returning a
        /// string.
        /// </summary>
        public string GetDirectN2OProductionForDeveloper()
        {
            return defaultValuePlantationAccess.GetDirectN2OProductionForDeveloper();
        }

        public string GetDirectN2OProductionForAdmin()
        {
            return defaultValuePlantationAccess.GetDirectN2OProductionForAdmin();
        }

        public string GetDirectN2OProductionForUser(int MillID)
        {
            return defaultValuePlantationAccess.GetDirectN2OProductionForUser(MillID);
        }


        /// <summary>
        /// Same three-level string pattern for the run-off factor.
        /// </summary>
        public string GetIndirectN2OProductionRunOffForDeveloper()
        {
            return defaultValuePlantationAccess.GetIndirectN2OProductionRunOffForDeveloper();
        }

        public string GetIndirectN2OProductionRunOffForAdmin()
        {
            return defaultValuePlantationAccess.GetIndirectN2OProductionRunOffForAdmin();
        }

        public string GetIndirectN2OProductionRunOffForUser(int MillID)
        {
            return defaultValuePlantationAccess.GetIndirectN2OProductionRunOffForUser(MillID);
        }


        /// <summary>
        /// And again for the volatilisation factor; the User variant is the one keyed by MillID.
        /// </summary>
        public string GetIndirectN2OProductionVolatilisationForDeveloper()
        {
            return defaultValuePlantationAccess.GetIndirectN2OProductionVolatilisationForDeveloper();
        }

        public string GetIndirectN2OProductionVolatilisationForAdmin()
        {
            return defaultValuePlantationAccess.GetIndirectN2OProductionVolatilisationForAdmin();
        }

        public string GetIndirectN2OProductionVolatilisationForUser(int MillID)
        {
            return defaultValuePlantationAccess.GetIndirectN2OProductionVolatilisationForUser(MillID);
        }
        
        /// <summary>
        /// Keyed by a mill-assessment id rather than a MillID.
        /// </summary>
        public DataTable GetFuelTypeListForComboBox(int millAssessmentId)
        {
            return defaultValuePlantationAccess.GetFuelTypeListForComboBox(millAssessmentId);
        }
        

        /// <summary>
        /// Takes SupplierListID first and ID second, and returns a single string value.
        /// </summary>
        public string GetValueByID(int SupplierListID, int ID)
        {
            return defaultValuePlantationAccess.GetValueByID(SupplierListID,ID);
        }


        /// <summary>
        /// Returns one reference string for the given ID and language.
        /// </summary>
        public string GetDefaultValuePlantationReferenceForDeveloper(int ID, string LanguageCode)
        {
            return defaultValuePlantationAccess.GetDefaultValuePlantationReferenceForDeveloper(ID, LanguageCode);
        }

        public string GetDefaultValuePlantationReferenceForAdmin(int ID, string LanguageCode)
        {
            return defaultValuePlantationAccess.GetDefaultValuePlantationReferenceForAdmin(ID, LanguageCode);
        }


        public void InsertDefaultValueForDeveloper(DefaultValuePlantationModel model)
        {
            defaultValuePlantationAccess.InsertDefaultValueForDeveloper(model);
        }

        public void InsertDefaultValueForAdmin(DefaultValuePlantationModel model)
        {
            defaultValuePlantationAccess.InsertDefaultValueForAdmin(model);
        }

        /// <summary>
        /// Custom values go through their own insert, update and delete methods, all separate from
        /// the Developer and Admin defaults.
        /// </summary>
        public void InsertCustomValue(DefaultValuePlantationModel model)
        {
            defaultValuePlantationAccess.InsertCustomValue(model);
        }


        /// <summary>
        /// Reference is forwarded unchecked; a null or empty value reaches the access method.
        /// </summary>
        public void InsertDefaultValueReferenceTranslationForDeveloper(int ID, string LanguageCode, string Reference)
        {
            defaultValuePlantationAccess.InsertDefaultValueReferenceTranslationForDeveloper(ID, LanguageCode, Reference);
        }

        public void InsertDefaultValueReferenceTranslationForAdmin(int ID, string LanguageCode, string Reference)
        {
            defaultValuePlantationAccess.InsertDefaultValueReferenceTranslationForAdmin(ID, LanguageCode, Reference);
        }


        public void DeleteDefaultValueForDeveloper(int ID)
        {
            defaultValuePlantationAccess.DeleteDefaultValueForDeveloper(ID);
        }

        public void DeleteDefaultValueForAdmin(int ID)
        {
            defaultValuePlantationAccess.DeleteDefaultValueForAdmin(ID);
        }

        /// <summary>
        /// Keyed by CustomID rather than the default-value ID.
        /// </summary>
        public void DeleteCustomValue(int CustomID)
        {
            defaultValuePlantationAccess.DeleteCustomValue(CustomID);
        }


        /// <summary>
        /// Identified by the ID and LanguageCode pair, without the Reference text.
        /// </summary>
        public void DeleteDefaultValueReferenceTranslationForDeveloper(int ID, string LanguageCode)
        {
            defaultValuePlantationAccess.DeleteDefaultValueReferenceTranslationForDeveloper(ID, LanguageCode);
        }

        public void DeleteDefaultValueReferenceTranslationForAdmin(int ID, string LanguageCode)
        {
            defaultValuePlantationAccess.DeleteDefaultValueReferenceTranslationForAdmin(ID, LanguageCode);
        }



        public void UpdateDefaultValueForDeveloper(DefaultValuePlantationModel model)
        {
            defaultValuePlantationAccess.UpdateDefaultValueForDeveloper(model);
        }

        public void UpdateDefaultValueForAdmin(DefaultValuePlantationModel model)
        {
            defaultValuePlantationAccess.UpdateDefaultValueForAdmin(model);
        }

        public void UpdateCustomValue(DefaultValuePlantationModel model)
        {
            defaultValuePlantationAccess.UpdateCustomValue(model);
        }
    }
}
