/*
 * Passes group reads and writes to an IGroupAccess built in the constructor and returns its
 * results unchanged.
 */
using GarveLin.Data.DataAccess;
using GarveLin.Data.DataModel;
using System.Data;

namespace GarveLin.Data.DataService
{
    public class GroupService : IGroupService
    {
        private IGroupAccess groupAccess;
        public GroupService()
        {
            groupAccess = new GroupAccess();
        }
        /// <summary>
        /// Returns the access layer's int directly; nothing here reserves it.
        /// </summary>
        public int GetMaxGroupID()
        {
            return groupAccess.GetMaxGroupID();
        }
        public System.Data.DataTable GetGroupDetail()
        {
            return groupAccess.GetGroupDetail();
        }

        public void InsertGroup(GroupModel groupModel)
        {
            groupAccess.InsertGroup(groupModel);
        }

        public void UpdateGroup(GroupModel groupModel)
        {
            groupAccess.UpdateGroup(groupModel);
        }

        /// <summary>
        /// Takes no id or model, so which groups it removes is decided entirely by the access
        /// class.
        /// </summary>
        public void DeleteGroup()
        {
            groupAccess.DeleteGroup();
        }
    }
}
