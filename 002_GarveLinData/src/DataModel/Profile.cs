/*
 * A minimal id and name pair with lower-case property names.
 */
namespace GarveLin.Data.DataModel
{
    public class Profile
    {
        public int id { get; set; }
        public string name { get; set; }
    }
}
