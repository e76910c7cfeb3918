/*
 * Stores one nullable fuelValue for an FfbfieldFuel in a given AssessmentYear, also linked to the
 * SupplierList and creating User, with timestamps.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace GarveLin.Data.DataModel.WebIntegration
{
    public class FfbFieldFuelValue
    {
        public long? id;
        public DateTime? createdDate;
        public DateTime? modifiedDateTime;
        public double? fuelValue;
        public AssessmentYear assessmentYear;
        public FfbfieldFuel ffbFieldFuel;
        public User createdBy;
        public SupplierList supplierList;
    }
}
