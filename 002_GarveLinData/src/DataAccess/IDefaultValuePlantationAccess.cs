/*
 * Contract for plantation default values in developer, admin and custom tiers. Its insert, delete,
 * update and reference-translation calls have the same shape as the mill contract, with
 * DefaultValuePlantationModel in place of the mill model. It adds four scalar factors, each read
 * through a developer, an admin and a per-mill user variant, plus a fuel-type list and a lookup by
 * supplier list and id.
 */
using GarveLin.Data.DataModel;
using System.Data;
namespace GarveLin.Data.DataAccess
{
    public interface IDefaultValuePlantationAccess
    {
        int GetMaxCustomID();
        DataTable GetDefaultValuePlantationForDeveloper(string LanguageCode);
        DataTable GetDefaultValuePlantationForAdmin(string LanguageCode);
        DataTable GetDefaultValuePlantationForUser(int MillID, string LanguageCode, int millAssessmentId);
        /// <summary>
        /// All four factor groups return a string rather than a number, so callers must parse the
        /// result. The User variant of each group is the only one that takes a MillID.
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
        /// The fuel-type list is filtered by mill assessment id.
        /// </summary>
        DataTable GetFuelTypeListForComboBox(int millAssessmentId);
        /// <summary>
        /// Takes two ids, SupplierListID and ID, and returns one value as a string.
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
        /// Custom values are deleted by CustomID, while developer and admin defaults are deleted by
        /// ID.
        /// </summary>
        void DeleteCustomValue(int CustomID);
        void DeleteDefaultValueReferenceTranslationForDeveloper(int ID, string LanguageCode);
        void DeleteDefaultValueReferenceTranslationForAdmin(int ID, string LanguageCode);
        void UpdateDefaultValueForDeveloper(DefaultValuePlantationModel model);
        void UpdateDefaultValueForAdmin(DefaultValuePlantationModel model);
        void UpdateCustomValue(DefaultValuePlantationModel model);
    }
}
