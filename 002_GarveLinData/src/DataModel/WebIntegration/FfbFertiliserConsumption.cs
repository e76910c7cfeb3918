/*
 * Ties an FfbFertiliserSource and a SupplierList to a fertiliserType and fertiliserGroup;
 * FfbfertiliserConsumptionValue holds the per-AssessmentYear amounts that point back here.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace GarveLin.Data.DataModel.WebIntegration
{
   public class FfbFertiliserConsumption
    {
        public long? id;
        public DateTime? createdDate;
        public DateTime? modifiedDateTime;
        public FfbFertiliserSource ffbFertiliserSource;
        public SupplierList supplierList;
        public User createdBy;
        public DefaultValueFertiliserForAdmin fertiliserType;
        public Group fertiliserGroup;
    }
}
