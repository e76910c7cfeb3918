/*
 * Declares plantation default values for developer, admin and per-mill user. Reads take a language
 * code, and single emission factors are returned as strings. Writes mirror the mill default-value
 * contract: separate developer, admin and custom forms, plus reference translations addressed by
 * ID and language.
 */
using System.Data;
using GarveLin.Data.DataModel;

namespace GarveLin.Data.DataService
{
    public interface IDefaultValuePlantationService
    {
        int GetMaxCustomID();
        DataTable GetDefaultValuePlantationForDeveloper(string LanguageCode);
        DataTable GetDefaultValuePlantationForAdmin(string LanguageCode);
        DataTable GetDefaultValuePlantationForUser(int MillID, string LanguageCode, int millAssessmentId);
        /// <summary>
        /// Each of the four factors below has developer, admin and user getters. Only the user form
        /// takes a MillID, and all return a string, so callers must parse the result before using
        /// it in arithmetic.
        /// </summary>
        string GetGWP100OfN2OForDeveloper();
        string GetGWP100OfN2OForAdmin();
        string GetGWP100OfN2OForUser(int MillID);
        string GetDirectN2OProductionForDeveloper();
        string GetDirectN2OProductionForAdmin();
        string GetDirectN2OProductionForUser(int MillID);
        string GetIndirectN2OProductionRunOffForDeveloper();
        string GetIndirectN2OProductionRunOffForAdmin();
        string GetIndirectN2OProductionRunOffForUser(int MillID);
        string GetIndirectN2OProductionVolatilisationForDeveloper();
        string GetIndirectN2OProductionVolatilisationForAdmin();
        string GetIndirectN2OProductionVolatilisationForUser(int MillID);        
        /// <summary>
        /// Keyed by mill assessment, not by mill ID.
        /// </summary>
        DataTable GetFuelTypeListForComboBox(int millAssessmentId);
        /// <summary>
        /// Takes a supplier-list ID together with a value ID and returns the value as a string.
        /// </summary>
        string GetValueByID(int SupplierListID, int ID);
        string GetDefaultValuePlantationReferenceForDeveloper(int ID, string LanguageCode);
        string GetDefaultValuePlantationReferenceForAdmin(int ID, string LanguageCode);
        void InsertDefaultValueForDeveloper(DefaultValuePlantationModel model);
        void InsertDefaultValueForAdmin(DefaultValuePlantationModel model);
        void InsertCustomValue(DefaultValuePlantationModel model);
        void InsertDefaultValueReferenceTranslationForDeveloper(int ID, string LanguageCode, string Reference);
        void InsertDefaultValueReferenceTranslationForAdmin(int ID, string LanguageCode, string Reference);
        void DeleteDefaultValueForDeveloper(int ID);
        void DeleteDefaultValueForAdmin(int ID);
        /// <summary>
        /// Custom rows are deleted by CustomID alone, without the mill or language code used when
        /// reading them.
        /// </summary>
        void DeleteCustomValue(int CustomID);
        void DeleteDefaultValueReferenceTranslationForDeveloper(int ID, string LanguageCode);
        void DeleteDefaultValueReferenceTranslationForAdmin(int ID, string LanguageCode);
        void UpdateDefaultValueForDeveloper(DefaultValuePlantationModel model);
        void UpdateDefaultValueForAdmin(DefaultValuePlantationModel model);
        void UpdateCustomValue(DefaultValuePlantationModel model);
    }
}
