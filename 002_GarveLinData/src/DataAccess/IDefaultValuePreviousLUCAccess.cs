/*
 * Contract for previous LUC default values, using two styles. Reads, max ids and reference
 * translations have one method per role. Insert, delete, bulk delete and update take a UserRole
 * string instead. Custom values have their own max id, insert, update and delete by CustomID.
 */
using GarveLin.Data.DataModel;
using System.Data;
using System.Collections.Generic;
using GarveLin.Data.VirtualModel;
namespace GarveLin.Data.DataAccess
{
    public interface IDefaultValuePreviousLUCAccess
    {
        int GetMaxIDForDeveloper();
        int GetMaxIDForAdmin();
        /// <summary>
        /// The user tier has two id counters: this one for default rows and GetMaxCustomIDForUser
        /// for custom rows.
        /// </summary>
        int GetMaxIDForUser();
        int GetMaxCustomIDForUser();
        /// <summary>
        /// The list form takes the same MillID, LanguageCode and millAssessmentId as the DataTable
        /// form below, and yields PreviousLucVM items.
        /// </summary>
        List<PreviousLucVM> GetDefaultAndCustomValuePreviousLUCForUserAsList(int MillID, string LanguageCode, int millAssessmentId);
        DataTable GetDefaultValuePreviousLUCForDeveloper(string LanguageCode);
        DataTable GetDefaultValuePreviousLUCForAdmin(string LanguageCode);
        DataTable GetDefaultValuePreviousLUCForUser();
        DataTable GetDefaultAndCustomValuePreviousLUCForUser(int MillID, string LanguageCode, int millAssessmentId);
        DataTable GetPreviousLUCListForComboBox();
        DataTable GetPreviousLUCListForComboBoxByType(string Type);
        /// <summary>
        /// The id is passed as a string here, unlike the int ids used elsewhere in this contract.
        /// </summary>
        DataTable GetPreviousLUCListForComboBoxByID(string ID);
        string GetDefaultValuePreviousLUCReferenceForDeveloper(int ID, string LanguageCode);
        string GetDefaultValuePreviousLUCReferenceForAdmin(int ID, string LanguageCode);
        /// <summary>
        /// Takes no language code, unlike the other admin read.
        /// </summary>
        DataTable GetDefaultValuePreviousLUCForAdminNew();
        void InsertDefaultValuePreviousLUC(DefaultValuePreviousLUCModel model, string UserRole);
        void InsertCustomValue(DefaultValuePreviousLUCModel model);
        void RollbackDefaultValuePreviousLUC();
        void InsertDefaultValueReferenceTranslationForDeveloper(int ID, string LanguageCode, string Reference);
        void InsertDefaultValueReferenceTranslationForAdmin(int ID, string LanguageCode, string Reference);
        void DeleteDefaultValuePreviousLUC(int ID, string UserRole);
        void DeleteCustomValue(int CustomID);
        void DeleteAllDefaultValuePreviousLUC(string UserRole);
        void DeleteDefaultValueReferenceTranslationForDeveloper(int ID, string LanguageCode);
        void DeleteDefaultValueReferenceTranslationForAdmin(int ID, string LanguageCode);
        void UpdateDefaultValuePreviousLUC(DefaultValuePreviousLUCModel model, string UserRole);
        void UpdateCustomValue(DefaultValuePreviousLUCModel model);
    }
}
