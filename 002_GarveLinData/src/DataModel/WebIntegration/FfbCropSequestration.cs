/*
 * Links a SupplierList to a DefaultValueProfileForAdmin and keeps a separate nullable
 * sequestrationProfile number beside that reference.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace GarveLin.Data.DataModel.WebIntegration
{
   public class FfbCropSequestration
    {
        public long? id;
        public long? sequestrationProfile;
        public SupplierList supplierList;
        public DefaultValueProfileForAdmin defaultValueProfileForAdmin;
    }
}
