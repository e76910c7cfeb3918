/*
 * Describes a fertiliser source by name, origin and local port, storage, and shipping and road
 * distances, linked to a Mill, SupplierList and creating User.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace GarveLin.Data.DataModel.WebIntegration
{
   public class FfbFertiliserSource
    {
        public long? id;
        public string fertiliserSourceName;
        public string originPort;
        public string localPort;
        public string fertiliserStorage;
        public double? shippingDistance;
        public double? roadTransportDistance;
        public DateTime? createdDate;
        public DateTime? modifiedDateTime;
        public User createdBy;
        public Mill mill;
        public SupplierList supplierList;
        /// <summary>
        /// Each new instance starts with typeId 1, and value starts at 0 since it is a non-nullable
        /// double.
        /// </summary>
        public long typeId = 1;
        public double value;
        public DefaultValueFertiliserForAdmin defaultValueFertiliserForAdmin;
        public DefaultValueFertiliserForUser defaultValueFertiliserForUser;
    }
}
