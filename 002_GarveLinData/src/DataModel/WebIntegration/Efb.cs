/*
 * Holds an Efb entry as a nullable id with description and uom text.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace GarveLin.Data.DataModel.WebIntegration
{
    public class Efb
    {
        public long? id;
        public string description;
        public string uom;
    }
}
