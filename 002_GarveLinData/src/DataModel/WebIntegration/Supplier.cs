/*
 * Field-only classes that describe suppliers and their production for web integration. Supplier
 * holds contact and registration details and links to State, Country, SupplierType, MillAssessment
 * and a creating User. SupplierList joins a Mill to a Supplier with per-list totals.
 * SupplierProductionValue ties a production figure to a SupplierList and an AssessmentYear. The
 * reference fields have no initialiser and so start as null, the same as the fields that are
 * explicitly set to null.
 */
using GarveLin.Data.DataModel.WebIntegration;
using System;

namespace GarveLin.Data.DataModel.WebIntegration
{
    public class Supplier
    {
        public Nullable<long> id = null;
        /// <summary>
        /// Kept next to id, so a record can carry both a server id and a desktop-side id, and
        /// either can be null.
        /// </summary>
        public Nullable<long> desktopGeneratedId = null;

        public string supplierName = null;
        public string ffbSalesLicense = null;
        public string groupName = null;

        public string companyName = null;
        public string street = null;
        public string postalCode = null;
        public string coordidateX = null;
        public string coordidateY = null;
        public string contactName = null;
        public string email = null;
        public string phone = null;
        public string fax = null;
        public string zenberelMembershipNo = null;

        public Nullable<long> zenberelCertfiedStatus = null;

        public Nullable<DateTime> createdDate = null;
        public Nullable<DateTime> modifiedDateTime = null;

        public State state;
        public Country country;
        public SupplierType supplierType;
        public MillAssessment millAssessment;
        public User createdBy;

        /// <summary>
        /// Defaults to false, so it is true only when a caller sets it.
        /// </summary>
        public bool initFromDesktop = false;
    }

    public class SupplierCalculationVM {
        public SupplierCalculationVM() {
        }
    }
    
    public class SupplierList
    {
        public Nullable<long> id = null;
        public Nullable<long> desktopGeneratedId = null;

        /// <summary>
        /// Declared as a nullable long, not a bool, so it can hold values other than 0 and 1, or
        /// null.
        /// </summary>
        public Nullable<long> completeDataSetForOutGrower = null;
        public Nullable<double> totalCo2eha = null;
        public Nullable<double> totalCo2etFfb = null;
        public Nullable<long> type = null;
        public string dataSource = null;
        public string userComment = null;
        public Nullable<double> percentageOfotherLandUse = null;
        public Nullable<DateTime> createdDate = null;
        public Nullable<DateTime> modifiedDateTime = null;

        public Mill mill;
        public Supplier supplier;
        public User createdBy;

        public bool initFromDesktop = false;
    }

    public class SupplierProductionValue
    {
        public Nullable<long> id = null;
        public Nullable<long> desktopGeneratedId = null;

        /// <summary>
        /// A single nullable figure. Which year it belongs to comes from the linked assessmentYear,
        /// not from this class.
        /// </summary>
        public Nullable<double> supplierProduction = null;
        public Nullable<DateTime> createdDate = null;
        public Nullable<DateTime> modifiedDateTime = null;

        public SupplierList supplierList;
        public User createdBy;
        public AssessmentYear assessmentYear;
    }

    public class SupplierSummaryDataModel
    {
        /// <summary>
        /// Nullable doubles, so each figure can be absent independently of the others.
        /// </summary>
        public Nullable<double> ffbProductionByEstatePlantation = null;
        public Nullable<double> ffbSupplierByEstatePlantation = null;
        public Nullable<double> percentageOfFfbSuppliedByEstatePlantation = null;
        public string supplierName;
        public MillAssessment millAssessment;
    }

    public class SupplierSummaryVM {
        public SupplierSummaryVM() {
        }
    }

    public class SupplierType
    {
        public Nullable<long> id = null;
        public string typeName = null;
        public Nullable<DateTime> createdDate = null;
        public Nullable<DateTime> modifiedDateTime = null;
    }
}
