/*
 * Holds a mill's identity, address, contact and certification details in one flat object, together
 * with group, assessment, summary, emission and file-posting fields. Every member is a settable
 * property, and none depends on another, so a caller fills only the fields its case needs. Fields
 * that are never set keep their type defaults: 0 for numbers, null for strings and
 * DateTime.MinValue for dates.
 */
using System;

namespace GarveLin.Data.DataModel
{
    public class MillModel
    {
        public int dbType { get; set; }
        public int MillID { get; set; }
        public string MillName { get; set; }
        public int GroupID { get; set; }
        public string CompanyName { get; set; }
        public int PalmGHGOption { get; set; }
        public string Street { get; set; }
        public string District { get; set; }
        public string State { get; set; }
        public string Country { get; set; }
        public string PostalCode { get; set; }
        /// <summary>
        /// Coordinates are held as strings, so any numeric use must parse them first.
        /// </summary>
        public string CoordinateX { get; set; }
        public string CoordinateY { get; set; }
        public string ContactName { get; set; }
        public string Email { get; set; }
        public string Name { get; set; }
        public string Phone { get; set; }
        public string Fax { get; set; }
        public string ZENBERELMembershipNo { get; set; }
        public int ZENBERELCertifiedStatus { get; set; }
        public string GroupName { get; set; }
        public string GroupManager { get; set; }
        public int UpdatedUserId { get; set; }
        /// <summary>
        /// This DateTime is not nullable, so an unset value reads as DateTime.MinValue.
        /// </summary>
        public DateTime LastModifiedAt { get; set; }
        public int IsMill { get; set; }
        public int MillAssessmentID { get; set; }
        public int AssessmentID { get; set; }
        public int AssessmentStatus { get; set; }
        /// <summary>
        /// Value is a double here, while MillAssessmentModel.Value is an int, so copying from this
        /// class into that one needs an explicit cast.
        /// </summary>
        public double Value { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// The nine emission figures below are strings, grouped as Own, Group and Outgrower, each
        /// with a plain, a per-ha and a per-ffb form; arithmetic on any of them needs parsing
        /// first.
        /// </summary>
        public string OwntCO2e { get; set; }
        public string OwntCO2eha { get; set; }
        public string OwntCO2effb { get; set; }
        public string GrouptCO2e { get; set; }
        public string GrouptCO2eha { get; set; }
        public string GrouptCO2effb { get; set; }
        public string OutgrowertCO2e { get; set; }
        public string OutgrowertCO2eha { get; set; }
        public string OutgrowertCO2effb { get; set; }
        public int GroupSummary { get; set; }
        public int SummaryID { get; set; }
        public int selected { get; set; }

        /// <summary>
        /// The members from ID down hold file-posting details: a file name, a DB file name, a
        /// posting date and an assessment year.
        /// </summary>
        public int ID { get; set; }
        public string FileName { get; set; }
        public DateTime PostingDate { get; set; }
        public string DBFileName { get; set; }
        public int AssessmentYear { get; set; }
    }
}
