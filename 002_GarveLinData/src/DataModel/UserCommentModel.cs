/*
 * One user comment on a mill assessment, with creator id and name, creation time and an index,
 * held as public snake_case fields.
 */
using System;

namespace GarveLin.Data.DataModel
{
    public class UserCommentModel
    {
        public int ID;
        public string comment_constants;
        public string jhi_comment;
        public DateTime created_date;
        public int mill_assessment_id;
        public int created_by_id;
        public int index_id;
        public string user_name;
    }
}
