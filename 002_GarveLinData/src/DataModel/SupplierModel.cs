/*
 * Holds a supplier's identity, licence, company, address and contact fields. It also carries
 * certification, production and type, the mill, list and assessment the supplier belongs to, audit
 * fields, an outgrower dataset flag, two emission totals and a data source string. Unset numbers
 * stay 0 and unset strings stay null.
 */
using System;

namespace GarveLin.Data.DataModel
{
    public class SupplierModel
    {
        public int SupplierID { get; set; }
        public string SupplierName { get; set; }
        public string FFBSalesLicense { get; set; }
        public string CompanyName { get; set; }
        public string GroupName { get; set; }
        public string Street { get; set; }
        public string District { get; set; }
        public string State { get; set; }
        public string Country { get; set; }
        public string PostalCode { get; set; }
        /// <summary>
        /// Coordinates are strings, so numeric use needs parsing first.
        /// </summary>
        public string CoordinateX { get; set; }
        public string CoordinateY { get; set; }
        public string ContactName { get; set; }
        public string Email { get; set; }
        public string Telephone { get; set; }
        public string Name { get; set; }
        public string Fax { get; set; }
        public string ZENBERELMembershipNo { get; set; }
        public int ZENBERELCertifiedStatus { get; set; }
        public double SupplierProduction { get; set; }
        public int Type { get; set; }
        public int MillAssessmentID { get; set; }
        public int SupplierListID { get; set; }
        public int MillID { get; set; }
        public int AssessmentID { get; set; }
        public int UpdatedUserId { get; set; }
        /// <summary>
        /// This DateTime is not nullable, so an unset value reads as DateTime.MinValue.
        /// </summary>
        public DateTime LastModifiedAt { get; set; }
        /// <summary>
        /// An int flag rather than a bool; the values it may take are not fixed here.
        /// </summary>
        public int CompleteDatasetForOutgrower { get; set; }
        /// <summary>
        /// These two emission totals are doubles, unlike the string emission fields of MillModel.
        /// </summary>
        public double TotaltCO2eHa { get; set; }
        public double TotaltCO2etFFB { get; set; }
        public string DataSource { get; set; }

    }
}
