/*
 * Holds emission totals for one SupplierList, overall, per Ha, per FFB and allocated, plus
 * allocated planted Ha and FFB, linked to a SummaryMill, Mill and creating User.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace GarveLin.Data.DataModel.WebIntegration
{
     public class FfbSummary
    {
        public long? id;
        public double? totalEmission;
        public double? totalEmissionPerHa;
        public double? totalEmissionPerFFB;
        public double? totalEmissionAllocated;
        public double? plantedHaAllocated;
        public double? fFBAllocated;
        public DateTime? createdDate;
        public DateTime? modifiedDateTime;
        public SupplierList supplierList;
        public SummaryMill summaryMill;
        public Mill mill;
        public User createdBy;
    }
}
