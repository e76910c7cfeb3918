/*
 * Pairs an integer id with a string value; no other behavior.
 */
namespace TALMETEC.Helpers
{
    public class ComboBoxHelper
    {
        public int id { get; set; }
        public string value { get; set; }
    }
}
