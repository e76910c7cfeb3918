/*
 * Contract for fertiliser default values per role. It offers reads by whole table, by id and by
 * mill assessment id, plus max-id queries. Writes take a DefaultValueFertiliserModel with a
 * UserRole string.
 */
using GarveLin.Data.DataModel;
using System.Data;
namespace GarveLin.Data.DataAccess
{
    public interface IDefaultValueFertiliserAccess
    {
        DataTable GetUserDefaultValue(int millAssessmentId);
        int GetMaxIDForDeveloper();
        int GetMaxIDForAdmin();
        /// <summary>
        /// The user max id is returned as a long, wider than the int returned for developer and
        /// admin.
        /// </summary>
        long GetMaxIDForUser();
        DataTable GetNValue();
        DataTable GetP2O5Value();
        DataTable GetK2OValue();
        DataTable GetDefaultValueFertiliserForDeveloper();
        DataTable GetDefaultValueFertiliserForAdmin();
        DataTable GetDefaultValueFertiliserForUser(int millAssessmentId);
        DataTable GetDefaultValueFertiliserForDeveloperByID(int ID);
        DataTable GetDefaultValueFertiliserForAdminByID(int ID);
        /// <summary>
        /// The user-level lookup takes a decimal id, while the developer and admin lookups take an
        /// int.
        /// </summary>
        DataTable GetDefaultValueFertiliserForUserByID(decimal ID);
        DataTable GetFertiliserListForComboBox();
        void InsertDefaultValueFertiliser(DefaultValueFertiliserModel model, string UserRole);
        void RollbackDefaultValueFertiliser();
        void DeleteDefaultValueFertiliserByID(int ID, string UserRole);
        void DeleteAllDefaultValueFertiliser(string UserRole);
        void UpdateDefaultValueFertiliser(DefaultValueFertiliserModel model, string UserRole);
    }
}
