/*
 * Holds nullable calculation and meanCSeq numbers for a SupplierList, together with its Mill,
 * creating User and created and modified timestamps.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace GarveLin.Data.DataModel.WebIntegration
{
    public class FfbConservation
    {
        public long? id;
        public double? calculation;
        public double? meanCSeq;
        public DateTime? createdDate;
        public DateTime? modifiedDate;
        public User createdBy;
        public Mill mill;
        public SupplierList supplierList;
    }
}
