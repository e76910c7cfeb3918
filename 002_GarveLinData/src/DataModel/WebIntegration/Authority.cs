/*
 * A plain id and name pair; the id is a non-nullable int, so it defaults to 0.
 */
namespace GarveLin.Data.DataModel.WebIntegration
{
    public class Authority
    {
        public int id;
        public string name;
    }
}
