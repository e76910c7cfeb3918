/*
 * Declares group-record access: an int ID query, a DataTable detail read, insert and update with a
 * GroupModel, and a parameterless delete.
 */
using System.Data;
using GarveLin.Data.DataModel;

namespace GarveLin.Data.DataService
{
    public interface IGroupService
    {
        int GetMaxGroupID();
        DataTable GetGroupDetail();
        void InsertGroup(GroupModel groupModel);
        void UpdateGroup(GroupModel groupModel);
        void DeleteGroup();
    }
}
