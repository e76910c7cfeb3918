/*
 * Describes an oil mill for a SupplierList by name, purchase license, company, membership number,
 * address, contacts and coordinates, linked to State, Country, SupplierType, Group and creating
 * User.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace GarveLin.Data.DataModel.WebIntegration
{
    public class FfboilMill
    {
        public long? id;
        public long? desktopGeneratedId;
        public string ffBoilMealName;
        public string ffbPurchaseLicense;
        public string company;
        public string memberShipNo;
        /// <summary>
        /// A nullable long rather than a bool, so more than two states can be stored.
        /// </summary>
        public long? zenberelCertified;
        public string street;
        public string district;
        public string postCode;
        public string phone;
        public string fax;
        public string contactName;
        public string email;
        public string contactPersonName;
        public string coordinateX;
        public string coordinateY;
        /// <summary>
        /// Kept as text here, while FfboilMillValue holds a numeric per-AssessmentYear figure.
        /// </summary>
        public string oilMillValue;
        public DateTime? createdDate;
        public State state;
        public Country country;
        public SupplierList supplierList;
        public User createdBy;
        public SupplierType supplierType;
        public Group group;
    }
}
