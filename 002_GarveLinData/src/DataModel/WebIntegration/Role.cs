/*
 * Holds a role as a nullable id and a name.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace GarveLin.Data.DataModel.WebIntegration
{
    public class Role
    {
        public long? id;
        public string name;
    }
}
