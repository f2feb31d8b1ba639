/*
 * Holds one card's fields as passed between the data access code and the forms; every text field
 * starts as an empty string rather than null, so callers can trim, join or compare them without
 * null checks.
 */
using System;

namespace RendaLio.DATA
{
    /// <summary>
    /// One business card of T_Card.
    /// </summary>
    public class CardEntity
    {
        /// <summary>
        /// Null means the card has no row yet; the tests read a null Id from GetCardById as a sign
        /// that the row is gone.
        /// </summary>
        public int? Id { get; set; }
        public string CName { get; set; } = "";
        public string EName { get; set; } = "";
        public string Mobile { get; set; } = "";
        public string Tel { get; set; } = "";
        public string Fax { get; set; } = "";
        public string PostCode { get; set; } = "";
        public string Email { get; set; } = "";
        public string Position { get; set; } = "";
        public string Department { get; set; } = "";
        public string Company { get; set; } = "";
        public string WebSite { get; set; } = "";
        public string Address1 { get; set; } = "";
        public string Address2 { get; set; } = "";
        public string Comment { get; set; } = "";
        public string ImageName1 { get; set; } = "";
        public string ImageName2 { get; set; } = "";
        public string AllText { get; set; } = "";
        public string ABCIndex { get; set; } = "";
        /// <summary>
        /// Not initialised here, so it is DateTime.MinValue until a caller sets it.
        /// </summary>
        public DateTime EditDate { get; set; }
    }
}
