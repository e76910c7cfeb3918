/*
 * Describes a mill by name, company, address, contacts, coordinates, membership and certification
 * values and code, linked to State, Country, Group and the Users who created and updated it.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace GarveLin.Data.DataModel.WebIntegration
{
    public class Mill
    {
        public long? id;
        public string sfGeneratedMillId;
        public string millName;
        public string companyName;
        public long? palmGhgoption;
        public string street;
        public string district;
        public string postalCode;
        public string coordinateX;
        public string coordinateY;
        public string contactName;
        public string email;
        public string phoneNumber;
        public string fax;
        public string zenberelMembershipNumber;
        public long? zenberelCertifiedStatus;
        public string millCode;
        /// <summary>
        /// New instances start with isCreatedBySF true and isDeleted "N" until a caller sets them
        /// otherwise.
        /// </summary>
        public bool? isCreatedBySF = true;
        public string isDeleted = "N";
        public DateTime? createdDate;
        public DateTime? createdTime;
        public DateTime? modifiedDateTime;
        public User createdBy;
        public User updatedBy;
        /// <summary>
        /// Reads and writes the millCode field directly, so both names always show the same value.
        /// </summary>
        public string MillCode { get { return this.millCode; } set { this.millCode = value; } }
        public State state;
        public Country country;
        public Group group;
    }
}
