/*
 * Holds one oil mill row that belongs to an assessment and a supplier-list entry: its identity,
 * purchase licence, owner company and group, association membership, address, contact details,
 * coordinates and three numeric values. It has no logic, so each property keeps the default of its
 * type until set.
 */
using System;

namespace GarveLin.Data.DataModel
{
    /// <summary>
    /// Palm oil mill that also receives FFB of a supplier; Type 1 is an own/group mill, 2 another.
    /// </summary>
    public class FFBSupplierOilMillModel
    {
        public int FFBOilMillID { get; set; }
        public int Type { get; set; }
        public int AssessmentID { get; set; }
        public int SupplierListID { get; set; }
        public string FFBOilMillName { get; set; }
        public string FFBPurchaseLicense { get; set; }
        public string Company { get; set; }
        public string Group { get; set; }
        public string Association { get; set; }
        public string MembershipNo { get; set; }
        /// <summary>
        /// Certification is held as an int, not a bool, so its default is 0.
        /// </summary>
        public int ZENBERELCertified { get; set; }
        public string Street { get; set; }
        public string District { get; set; }
        public string State { get; set; }
        public string Country { get; set; }
        public string PostCode { get; set; }
        public string Phone { get; set; }
        public string Fax { get; set; }
        public string ContactPerson { get; set; }
        public string Email { get; set; }
        /// <summary>
        /// Coordinates are stored as text, so no numeric format or range is checked here.
        /// </summary>
        public String CoordinateX { get; set; }
        public String CoordinateY { get; set; }
        public Double FFBOilMillValue { get; set; }
        public Double OilMillValue { get; set; }
        public Double Amount { get; set; }
    }
}
