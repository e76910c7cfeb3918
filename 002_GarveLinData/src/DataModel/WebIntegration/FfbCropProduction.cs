/*
 * Records fFBCropProduction and fFBCropProductionThisMill figures for one SupplierList, Mill and
 * AssessmentYear, carrying both an id and a desktopGeneratedId; every number field is nullable.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace GarveLin.Data.DataModel.WebIntegration
{
    public class FfbCropProduction
    {
        public long? id;
        public long? desktopGeneratedId;
        public double? fFBCropProduction;
        public double? fFBCropProductionThisMill;
        public DateTime? createdDate;
        public DateTime? modifiedDateTime;
        public AssessmentYear assessmentYear;
        public SupplierList supplierList;
        public Mill mill;
    }
}
