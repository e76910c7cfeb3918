/*
 * Declares previous land-use default values. Developer and admin reads take a language code, and
 * the user read merges default and custom rows per mill, language and mill assessment. Default
 * rows are written with a role string, while custom rows have their own insert, update and delete
 * keyed by CustomID. References are stored per ID and language for developer and admin.
 */
using System;
using System.Collections.Generic;
using System.Data;
using GarveLin.Data.DataModel;
using GarveLin.Data.VirtualModel;

namespace GarveLin.Data.DataService
{
    public interface IDefaultValuePreviousLUCService
    {
        /// <summary>
        /// Declares four int max-ID getters: developer, admin, user, and a separate custom one for
        /// user.
        /// </summary>
        int GetMaxIDForDeveloper();
        int GetMaxIDForAdmin();
        int GetMaxIDForUser();
        int GetMaxCustomIDForUser();
        /// <summary>
        /// Takes the same three keys as GetDefaultAndCustomValuePreviousLUCForUser and returns
        /// PreviousLucVM objects instead of a DataTable.
        /// </summary>
        List<PreviousLucVM> GetDefaultAndCustomValuePreviousLUCForUserAsList(int MillID, string LanguageCode, int millAssessmentId);
        DataTable GetDefaultValuePreviousLUCForDeveloper(string LanguageCode);
        DataTable GetDefaultValuePreviousLUCForAdmin(string LanguageCode);
        /// <summary>
        /// Takes no keys, unlike the merged user read below it.
        /// </summary>
        DataTable GetDefaultValuePreviousLUCForUser();
        DataTable GetDefaultAndCustomValuePreviousLUCForUser(int MillID, string LanguageCode, int millAssessmentId);
        DataTable GetPreviousLUCListForComboBox();
        DataTable GetPreviousLUCListForComboBoxByType(string Type);
        /// <summary>
        /// The ID here is a string, not an int.
        /// </summary>
        DataTable GetPreviousLUCListForComboBoxByID(string ID);
        string GetDefaultValuePreviousLUCReferenceForDeveloper(int ID, string LanguageCode);
        string GetDefaultValuePreviousLUCReferenceForAdmin(int ID, string LanguageCode);
        /// <summary>
        /// A parameterless admin read, separate from the language-keyed
        /// GetDefaultValuePreviousLUCForAdmin.
        /// </summary>
        DataTable GetDefaultValuePreviousLUCForAdminNew();

        /// <summary>
        /// Insert, update and delete of default rows take the role string alongside the model or
        /// ID.
        /// </summary>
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
