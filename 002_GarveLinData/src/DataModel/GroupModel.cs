/*
 * Holds a group's id, name, assessment year and a free-text type string.
 */
using System;

namespace GarveLin.Data.DataModel
{
    public class GroupModel
    {
        public int GroupID { get; set; }
        public string GroupName { get; set; }
        public int AssessmentYear { get; set; }
        public string Type { get; set; }
    }
}
