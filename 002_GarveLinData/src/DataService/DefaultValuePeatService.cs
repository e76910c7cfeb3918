/*
 * Hands peat default-value requests to an IDefaultValuePeatAccess made in the constructor and
 * returns what it gives back. Reads exist for Developer, Admin and User plus two combo-box lists,
 * one keyed by mill-assessment id and one by parameter name; writes cover user inserts and
 * updates, a role-based update and delete-all, and a parameterless rollback. No input checks or
 * exception handling occur here.
 */
using GarveLin.Data.DataAccess;
using GarveLin.Data.DataModel;
using System.Data;

namespace GarveLin.Data.DataService
{
    public class DefaultValuePeatService : IDefaultValuePeatService
    {
        private IDefaultValuePeatAccess defaultValuePeatAccess;
        public DefaultValuePeatService()
        {
            defaultValuePeatAccess = new DefaultValuePeatAccess();
        }

        public DataTable GetDefaultValuePeatForDeveloper()
        {
            return defaultValuePeatAccess.GetDefaultValuePeatForDeveloper();
        }

        public DataTable GetDefaultValuePeatForAdmin()
        {
            return defaultValuePeatAccess.GetDefaultValuePeatForAdmin();
        }

        public DataTable GetDefaultValuePeatForUser()
        {
            return defaultValuePeatAccess.GetDefaultValuePeatForUser();
        }


        public DataTable GetDefaultValuePeatForComboBox(int millAssessmentId)
        {
            return defaultValuePeatAccess.GetDefaultValuePeatForComboBox(millAssessmentId);
        }
        
        /// <summary>
        /// parameterName goes to the access layer as given; null or empty is not screened.
        /// </summary>
        public DataTable GetDefaultValuePeatForComboBoxByParameterName(string parameterName)
        {
            return defaultValuePeatAccess.GetDefaultValuePeatForComboBoxByParameterName(parameterName);
        }
        


        public void InsertDefaultValuePeatUser(DefaultValuePeatModel model)
        {
            defaultValuePeatAccess.InsertDefaultValuePeatUser(model);
        }

        public void RollbackDefaultValuePeat()
        {
            defaultValuePeatAccess.RollbackDefaultValuePeat();
        }

        public void DeleteAllDefaultValuePeat(string userRole)
        {
            defaultValuePeatAccess.DeleteAllDefaultValuePeat(userRole);
        }
        

        /// <summary>
        /// Role-based update, separate from UpdateDefaultValuePeatUser, which takes only the model.
        /// </summary>
        public void UpdateDefaultValuePeat(DefaultValuePeatModel model, string userRole)
        {
            defaultValuePeatAccess.UpdateDefaultValuePeat(model, userRole);
        }

        public void UpdateDefaultValuePeatUser(DefaultValuePeatModel model)
        {
            defaultValuePeatAccess.UpdateDefaultValuePeatUser(model);
        }
    }
}
