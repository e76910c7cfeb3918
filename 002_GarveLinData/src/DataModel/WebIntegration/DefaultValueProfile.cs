/*
 * An empty class, so its instances carry no data.
 */
namespace GarveLin.Data.DataModel.WebIntegration
{
    public class DefaultValueProfile
    {
    }
}
