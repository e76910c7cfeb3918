/*
 * Pairs a SupplierList with a fuelType drawn from DefaultValuePlantationForAdmin;
 * FfbFieldFuelValue records its per-year fuel values.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace GarveLin.Data.DataModel.WebIntegration
{
   public class FfbfieldFuel
    {
        public long? id;
        public DateTime? createdDate;
        public SupplierList supplierList;
        public DefaultValuePlantationForAdmin fuelType;
        public User createdBy;
    }
}
