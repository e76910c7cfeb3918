/*
 * Pairs a user's name and id with one comment string.
 */
using GarveLin.Data.VirtualModel;

namespace GarveLin.Data.VirtualModel
{
    public class UserCommentVM
    {
        public string UserName { get; set; }

        public int UserId { get; set; }

        public string UserComment { get; set; }
    }
}
