/*
 * Describes one version entry: an id, a name, a date and a note.
 */
using System;

namespace GarveLin.Data.DataModel
{
    public class VersionModel
    {
        public int VersionID { get; set; }
        public string VersionName { get; set; }
        public DateTime VersionDate { get; set; }
        public string VersionNote { get; set; }
    }
}
