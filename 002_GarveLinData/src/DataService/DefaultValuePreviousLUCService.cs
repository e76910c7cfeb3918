/*
 * Relays previous land-use-change default values to an IDefaultValuePreviousLUCAccess created in
 * the constructor, returning results unchanged. It has Developer, Admin and User reads, plus a
 * user read by MillID, language and assessment that comes both as a DataTable and as a list of
 * PreviousLucVM. Default-value insert, update and delete pass a UserRole string, while custom
 * values are handled by CustomID through separate methods. Reference text is read and written per
 * ID and LanguageCode, and no checks or exception handling are done here.
 */
using GarveLin.Data.DataAccess;
using GarveLin.Data.DataModel;
using GarveLin.Data.VirtualModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace GarveLin.Data.DataService
{
    public class DefaultValuePreviousLUCService : IDefaultValuePreviousLUCService
    {
        /// <summary>
        /// No access modifier, so the field is private by default; it is assigned only in the
        /// constructor.
        /// </summary>
        IDefaultValuePreviousLUCAccess defaultValuePreviousLUCAccess;
        public DefaultValuePreviousLUCService()
        {
            defaultValuePreviousLUCAccess = new DefaultValuePreviousLUCAccess();
        }

        /// <summary>
        /// Takes no language code, unlike GetDefaultValuePreviousLUCForAdmin below.
        /// </summary>
        public DataTable GetDefaultValuePreviousLUCForAdminNew()
        {
            return defaultValuePreviousLUCAccess.GetDefaultValuePreviousLUCForAdminNew();
        }

        /// <summary>
        /// List counterpart of GetDefaultAndCustomValuePreviousLUCForUser, with the same three
        /// parameters in the same order.
        /// </summary>
        public List<PreviousLucVM> GetDefaultAndCustomValuePreviousLUCForUserAsList(int MillID, string LanguageCode, int millAssessment)
        {
            return defaultValuePreviousLUCAccess.GetDefaultAndCustomValuePreviousLUCForUserAsList(MillID, LanguageCode, millAssessment);
        }
        /// <summary>
        /// Four max-id getters follow, Developer, Admin, User and custom, each returning the access
        /// layer's int as is without reserving it.
        /// </summary>
        public int GetMaxIDForDeveloper()
        {
            return defaultValuePreviousLUCAccess.GetMaxIDForDeveloper();
        }

        public int GetMaxIDForAdmin()
        {
            return defaultValuePreviousLUCAccess.GetMaxIDForAdmin();
        }

        public int GetMaxIDForUser()
        {
            return defaultValuePreviousLUCAccess.GetMaxIDForUser();
        }

        public int GetMaxCustomIDForUser()
        {
            return defaultValuePreviousLUCAccess.GetMaxCustomIDForUser();
        }

        public DataTable GetDefaultValuePreviousLUCForDeveloper(string LanguageCode)
        {
            return defaultValuePreviousLUCAccess.GetDefaultValuePreviousLUCForDeveloper(LanguageCode);
        }

        public DataTable GetDefaultValuePreviousLUCForAdmin(string LanguageCode)
        {
            return defaultValuePreviousLUCAccess.GetDefaultValuePreviousLUCForAdmin(LanguageCode);
        }

        /// <summary>
        /// Takes no arguments, unlike the user read just below, which needs MillID, LanguageCode
        /// and millAssessmentId.
        /// </summary>
        public DataTable GetDefaultValuePreviousLUCForUser()
        {
            return defaultValuePreviousLUCAccess.GetDefaultValuePreviousLUCForUser();
        }

        public DataTable GetDefaultAndCustomValuePreviousLUCForUser(int MillID, string LanguageCode, int millAssessmentId)
        {
            return defaultValuePreviousLUCAccess.GetDefaultAndCustomValuePreviousLUCForUser(MillID, LanguageCode, millAssessmentId);
        }


        public DataTable GetPreviousLUCListForComboBox()
        {
            return defaultValuePreviousLUCAccess.GetPreviousLUCListForComboBox();
        }

        /// <summary>
        /// Type is a string passed through as given.
        /// </summary>
        public DataTable GetPreviousLUCListForComboBoxByType(string Type)
        {
            return defaultValuePreviousLUCAccess.GetPreviousLUCListForComboBoxByType(Type);
        }

        /// <summary>
        /// The ID is a string here, though other methods in this class take int IDs.
        /// </summary>
        public DataTable GetPreviousLUCListForComboBoxByID(string ID)
        {
            return defaultValuePreviousLUCAccess.GetPreviousLUCListForComboBoxByID(ID);
        }

        public string GetDefaultValuePreviousLUCReferenceForDeveloper(int ID, string LanguageCode)
        {
            return defaultValuePreviousLUCAccess.GetDefaultValuePreviousLUCReferenceForDeveloper(ID, LanguageCode);
        }

        public string GetDefaultValuePreviousLUCReferenceForAdmin(int ID, string LanguageCode)
        {
            return defaultValuePreviousLUCAccess.GetDefaultValuePreviousLUCReferenceForAdmin(ID, LanguageCode);
        }


        public void InsertDefaultValuePreviousLUC(DefaultValuePreviousLUCModel model, string UserRole)
        {
            defaultValuePreviousLUCAccess.InsertDefaultValuePreviousLUC(model, UserRole);
        }

        public void InsertCustomValue(DefaultValuePreviousLUCModel model)
        {
            defaultValuePreviousLUCAccess.InsertCustomValue(model);
        }

        /// <summary>
        /// Parameterless; what it undoes is decided by the access class.
        /// </summary>
        public void RollbackDefaultValuePreviousLUC()
        {
            defaultValuePreviousLUCAccess.RollbackDefaultValuePreviousLUC();
        }

        public void InsertDefaultValueReferenceTranslationForDeveloper(int ID, string LanguageCode, string Reference)
        {
            defaultValuePreviousLUCAccess.InsertDefaultValueReferenceTranslationForDeveloper(ID, LanguageCode, Reference);
        }

        public void InsertDefaultValueReferenceTranslationForAdmin(int ID, string LanguageCode, string Reference)
        {
            defaultValuePreviousLUCAccess.InsertDefaultValueReferenceTranslationForAdmin(ID, LanguageCode, Reference);
        }

        /// <summary>
        /// Deletes by int ID and UserRole; DeleteAllDefaultValuePreviousLUC below takes only the
        /// role.
        /// </summary>
        public void DeleteDefaultValuePreviousLUC(int ID, string UserRole)
        {
            defaultValuePreviousLUCAccess.DeleteDefaultValuePreviousLUC(ID, UserRole);
        }

        public void DeleteCustomValue(int CustomID)
        {
            defaultValuePreviousLUCAccess.DeleteCustomValue(CustomID);
        }

        /// <summary>
        /// An empty or null UserRole is forwarded unchecked.
        /// </summary>
        public void DeleteAllDefaultValuePreviousLUC(string UserRole)
        {
            defaultValuePreviousLUCAccess.DeleteAllDefaultValuePreviousLUC(UserRole);
        }

        public void DeleteDefaultValueReferenceTranslationForDeveloper(int ID, string LanguageCode)
        {
            defaultValuePreviousLUCAccess.DeleteDefaultValueReferenceTranslationForDeveloper(ID, LanguageCode);
        }

        public void DeleteDefaultValueReferenceTranslationForAdmin(int ID, string LanguageCode)
        {
            defaultValuePreviousLUCAccess.DeleteDefaultValueReferenceTranslationForAdmin(ID, LanguageCode);
        }



        /// <summary>
        /// Takes the role with the model, whereas UpdateCustomValue below takes only the model.
        /// </summary>
        public void UpdateDefaultValuePreviousLUC(DefaultValuePreviousLUCModel model, string UserRole)
        {
            defaultValuePreviousLUCAccess.UpdateDefaultValuePreviousLUC(model, UserRole);
        }

        public void UpdateCustomValue(DefaultValuePreviousLUCModel model)
        {
            defaultValuePreviousLUCAccess.UpdateCustomValue(model);
        }
    }
}
