/*
 * Holds one FFB collection center, tied to a supplier list and an assessment. It carries the
 * center's licence, company and group, address, contact details, coordinates and delivered
 * quantity.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace GarveLin.Data.DataModel
{
    public class FFBSupplierCollectionCenterModel
    {
        public int FFBCollectionCenterID { get; set; }
        public int AssessmentID { get; set; }
        public int SupplierListID { get; set; }
        public string FFBCollectionCenterName { get; set; }
        public string FFBPurchaseLicense { get;set; }
        public string Company { get; set; }
        public string Group { get; set; }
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
        /// Coordinates are kept as strings, so no numeric parsing or range check happens in this
        /// class.
        /// </summary>
        public String CoordinateX { get; set; }
        public String CoordinateY { get; set; }
        /// <summary>
        /// FFBCollectionCenterValue and Amount are separate doubles, and Unit is free text; this
        /// class neither converts nor relates them.
        /// </summary>
        public Double FFBCollectionCenterValue { get; set; }
        public Double Amount { get; set; }
        public String Unit { get; set; }
        
    }
}
