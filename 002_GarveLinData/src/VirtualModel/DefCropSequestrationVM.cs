/*
 * Describes one sequestration profile by ID, name, criteria and source reference; its strings stay
 * null until assigned.
 */
using GarveLin.Data.VirtualModel;


namespace GarveLin.Data.VirtualModel
{
    public class DefCropSequestrationVM
    {

        public int ProfileID { get; set; }

        public string ProfileName { get; set; }

        public string Criteria { get; set; }

        public string SourceReference { get; set; }

    }
}
