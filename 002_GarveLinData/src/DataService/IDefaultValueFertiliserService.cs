/*
 * Declares fertiliser default-value access for developer, admin and user. Each role has its own
 * max-ID, list and by-ID read, while insert, update and delete take the role as a string.
 */
using System.Data;
using GarveLin.Data.DataModel;

namespace GarveLin.Data.DataService
{
    public interface IDefaultValueFertiliserService
    {
        int GetMaxIDForDeveloper();
        int GetMaxIDForAdmin();
        /// <summary>
        /// The user max ID is a long and the user by-ID read takes a decimal, whereas developer and
        /// admin use int throughout. Callers must convert between these types.
        /// </summary>
        long GetMaxIDForUser();
        DataTable GetDefaultValueFertiliserForDeveloper();
        DataTable GetDefaultValueFertiliserForAdmin();
        DataTable GetDefaultValueFertiliserForUser(int millAssessmentId);
        DataTable GetDefaultValueFertiliserForDeveloperByID(int ID);
        DataTable GetDefaultValueFertiliserForAdminByID(int ID);
        DataTable GetDefaultValueFertiliserForUserByID(decimal ID);
        DataTable GetFertiliserListForComboBox();
        DataTable GetUserDefaultValue(int millAssessmentId);
        void InsertDefaultValueFertiliser(DefaultValueFertiliserModel model, string UserRole);
        void RollbackDefaultValueFertiliser();
        void DeleteDefaultValueFertiliserByID(int ID, string UserRole);
        void DeleteAllDefaultValueFertiliser(string UserRole);
        void UpdateDefaultValueFertiliser(DefaultValueFertiliserModel model, string UserRole);
    }
}
