/*
 * Declares an internal class whose only member is an empty constructor.
 */
namespace GarveLin.Data.DataService
{
    class AuthenticationService
    {
        public AuthenticationService()
        {
        }
    }
}
