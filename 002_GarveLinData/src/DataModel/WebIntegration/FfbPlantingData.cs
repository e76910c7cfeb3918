/*
 * Describes one planting field for a SupplierList: area figures, previous land use, planting year,
 * peat and mineral shares and a peat management value, plus links to a conservation type and admin
 * or user default categories.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace GarveLin.Data.DataModel.WebIntegration
{
    public class FfbPlantingData
    {
        public long? id;
        public double? grossHa;
        public double? conservationHa;
        public double? otherLU;
        public double? plantedArea;
        /// <summary>
        /// previousLU is a bare nullable long held beside the DefaultValuePreviousLandUseCategory
        /// references below; nothing in this class keeps the two in step.
        /// </summary>
        public long? previousLU;
        public long? yearPlanted;
        /// <summary>
        /// Independent nullable doubles; this class checks neither their range nor their relation
        /// to each other.
        /// </summary>
        public double? percentageOfPeat;
        public double? percentageOfMineral;
        public double? peatManagementValue;
        public DateTime? createdDate;
        public DateTime? modifiedDateTime;
        public string fieldId;
        public SupplierList supplierList;
        public User createdBy;
        public FfbConservationType ffbConservationType;
        public DefaultValuePeatForAdmin defaultValuePeatForAdmin;
        public DefaultValuePreviousLandUseCategoryForAdmin defaultValuePreviousLandUseCategoryForAdmin;
        public DefaultValuePreviousLandUseCategoryForUser defaultValuePreviousLandUseCategoryForUser;
    }
}
