/*
 * Records an FfbCollectionCenter's name, purchase license, company, address, contact and
 * coordinate text, linked to its SupplierList, State, Country, creating User, Mill and assigned
 * Group.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace GarveLin.Data.DataModel.WebIntegration
{
    public class FfbCollectionCenter
    {
        public long? desktopGeneratedId;
        public long? id;
        public string fFBCollectionCenterName;
        public string fFBPurchaseLicense;
        public string company;
        public string street;
        public string district;
        public string postCode;
        public string phoneNumber;
        public string fax;
        public string contactPerson;
        public string email;
        /// <summary>
        /// Coordinates are stored as strings, so this class enforces no numeric format or range on
        /// them.
        /// </summary>
        public string coordinateX;
        public string coordinateY;
        /// <summary>
        /// A single nullable number here; FfbCollectionCenterValue holds per-AssessmentYear values
        /// that point back at this class.
        /// </summary>
        public double? collectionCenterValue;
        /// <summary>
        /// Unlike most dates in this namespace these two are non-nullable, so a new instance holds
        /// DateTime.MinValue until set.
        /// </summary>
        public DateTime createdDate;
        public DateTime modifiedDate;
        public SupplierList supplierList;
        public State state;
        public Country country;
        public User createdBy;
        public Mill mill;
        public Group assignedToGroup;
    }
}
