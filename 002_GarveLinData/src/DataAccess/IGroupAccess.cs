/*
 * Contract for group records: a max id, a detail table, insert and update from a GroupModel, and a
 * DeleteGroup that takes no arguments.
 */
using GarveLin.Data.DataModel;
using System.Data;
namespace GarveLin.Data.DataAccess
{
    public interface IGroupAccess
    {
        int GetMaxGroupID();
        DataTable GetGroupDetail();
        void InsertGroup(GroupModel groupModel);
        void UpdateGroup(GroupModel groupModel);
        void DeleteGroup();
    }
}
