/*
 * Passes fertiliser default-value requests to an IDefaultValueFertiliserAccess built by the
 * constructor and returns its results untouched. Reads split into Developer, Admin and User
 * variants, with separate nutrient tables from GetNValue, GetP2O5Value and GetK2OValue; the
 * insert, update and delete methods hand a UserRole string to the access layer unchanged. No
 * argument is checked and no exception is caught here.
 */
using GarveLin.Data.DataAccess;
using GarveLin.Data.DataModel;
using GarveLin.Data.VirtualModel;
using System.Data;

namespace GarveLin.Data.DataService
{
    public class DefaultValueFertiliserService : IDefaultValueFertiliserService
    {
        /// <summary>
        /// Created once in the constructor and never replaced.
        /// </summary>
        private IDefaultValueFertiliserAccess defaultValueFertiliserAccess;
        public DefaultValueFertiliserService()
        {
            defaultValueFertiliserAccess = new DefaultValueFertiliserAccess();
        }

        public int GetMaxIDForDeveloper()
        {
            return defaultValueFertiliserAccess.GetMaxIDForDeveloper();
        }

        public int GetMaxIDForAdmin()
        {
            return defaultValueFertiliserAccess.GetMaxIDForAdmin();
        }

        /// <summary>
        /// Unlike the Developer and Admin variants, which return int, this returns long from the
        /// access layer.
        /// </summary>
        public long GetMaxIDForUser()
        {
            return defaultValueFertiliserAccess.GetMaxIDForUser();
        }        

        public DataTable GetNValue()
        {
            return defaultValueFertiliserAccess.GetNValue();
        }

        public DataTable GetP2O5Value()
        {
            return defaultValueFertiliserAccess.GetP2O5Value();
        }

        public DataTable GetK2OValue()
        {
            return defaultValueFertiliserAccess.GetK2OValue();
        }
        

        public DataTable GetDefaultValueFertiliserForDeveloper()
        {
            return defaultValueFertiliserAccess.GetDefaultValueFertiliserForDeveloper();
        }

        public DataTable GetDefaultValueFertiliserForAdmin()
        {
            return defaultValueFertiliserAccess.GetDefaultValueFertiliserForAdmin();
        }

        /// <summary>
        /// Scoped by a mill-assessment id, as is GetUserDefaultValue at the end of the class; the
        /// Developer and Admin reads take no argument.
        /// </summary>
        public DataTable GetDefaultValueFertiliserForUser(int millAssessmentId)
        {
            return defaultValueFertiliserAccess.GetDefaultValueFertiliserForUser(millAssessmentId);
        }


        public DataTable GetDefaultValueFertiliserForDeveloperByID(int ID)
        {
            return defaultValueFertiliserAccess.GetDefaultValueFertiliserForDeveloperByID(ID);
        }

        public DataTable GetDefaultValueFertiliserForAdminByID(int ID)
        {
            return defaultValueFertiliserAccess.GetDefaultValueFertiliserForAdminByID(ID);
        }

        /// <summary>
        /// Takes a decimal ID where the Developer and Admin lookups take an int; a long from
        /// GetMaxIDForUser converts to decimal implicitly.
        /// </summary>
        public DataTable GetDefaultValueFertiliserForUserByID(decimal ID)
        {
            return defaultValueFertiliserAccess.GetDefaultValueFertiliserForUserByID(ID);
        }


        public DataTable GetFertiliserListForComboBox()
        {
            return defaultValueFertiliserAccess.GetFertiliserListForComboBox();
        }


        public void InsertDefaultValueFertiliser(DefaultValueFertiliserModel model, string UserRole)
        {
            defaultValueFertiliserAccess.InsertDefaultValueFertiliser(model, UserRole);
        }


        /// <summary>
        /// Parameterless; its effect is defined entirely by the access class.
        /// </summary>
        public void RollbackDefaultValueFertiliser()
        {
            defaultValueFertiliserAccess.RollbackDefaultValueFertiliser();
        }


        /// <summary>
        /// Removes by int ID and role together; both values are forwarded without change.
        /// </summary>
        public void DeleteDefaultValueFertiliserByID(int ID, string UserRole)
        {
            defaultValueFertiliserAccess.DeleteDefaultValueFertiliserByID(ID, UserRole);
        }

        /// <summary>
        /// UserRole goes through unchecked, so null or empty reaches the access method.
        /// </summary>
        public void DeleteAllDefaultValueFertiliser(string UserRole)
        {
            defaultValueFertiliserAccess.DeleteAllDefaultValueFertiliser(UserRole);
        }
                

        public void UpdateDefaultValueFertiliser(DefaultValueFertiliserModel model, string UserRole)
        {
            defaultValueFertiliserAccess.UpdateDefaultValueFertiliser(model, UserRole);
        }


        public System.Data.DataTable GetUserDefaultValue(int millAssessmentId)
        {
            return defaultValueFertiliserAccess.GetUserDefaultValue(millAssessmentId);
        }

        
    }
}
