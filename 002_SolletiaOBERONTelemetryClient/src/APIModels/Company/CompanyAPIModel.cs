using System;
using System.Collections.Generic;

namespace Solletia.OBERON.TelemetryClient.APIModels.Company
{
    /// <summary>
    /// Model profilu spoločnosti.
    /// </summary>
    public class CompanyAPIModel
    {
        /// <summary>
        /// Dátum najstarších dát telemetrie.
        /// </summary>
        public System.DateTime MinDate { get; set; }
        /// <summary>
        /// Dátum najnovších dát telemetrie.
        /// </summary>
        public System.DateTime LastDate { get; set; }
        /// <summary>
        /// Počet odoslaní.
        /// </summary>
        public System.Int32 SendCount { get; set; }
        /// <summary>
        /// Kept as a string here, so an unparsable identifier reaches the caller unchanged.
        /// </summary>
        public string CompanyDBGUID { get; set; }
        public string IdentificationNumber { get; set; }
        public string Name { get; set; }
        public string City { get; set; }
        public string BranchName { get; set; }
        public string ActivationCode { get; set; }

    }
    /// <summary>
    /// API model v počte počítačov podľa IČO.
    /// </summary>
    public class CompanyComputersAPIModel
    {
        /// <summary>
        /// Number of computers reported for one identification number.
        /// </summary>
        public int ComputerCount { get; set; }
        public string IdentificationNumber { get; set; }

        public string CompanyName { get; set; }

        /// <summary>
        /// Count of distinct database identifiers under the same identification number.
        /// </summary>
        public int DBGUIDCount { get; set; }
    }
    /// <summary>
    /// API model v počte spoločností/dátum hlavičky pre dashboard.
    /// </summary>
    public class CompanyCountByDaysAPIModel
    {
        /// <summary>
        /// Počet.
        /// </summary>
        public int CompanyCount { get; set; }
        /// <summary>
        /// Dátum hlavičky.
        /// </summary>
        public System.DateTime HeaderDate { get; set; }
    }
    /// <summary>
    /// API model v počte spoločností/dátum hlavičky pre dashboard.
    /// </summary>
    public class CompanyCountByDaysRequestAPIModel
    {
        /// <summary>
        /// Unlike the caller's model, this has no default and so is 0 unless set.
        /// </summary>
        public int DaysCount { get; set; }
    }
    /// <summary>
    /// Detail of one company as a flat list of its recorded properties.
    /// </summary>
    public class CompanyDetailAPIModel
    {
        public List<CompanyPropertyAPIModel> CompanyProperties { get; set; }
    }
    public class CompanyDetailRequestAPIModel
    {
        /// <summary>
        /// Company identifier as a string, matching the other request models.
        /// </summary>
        public string CompanyDBGUID { get; set; }
    }
    /// <summary>
    /// Model vlastností spoločnosti.
    /// </summary>
    public class CompanyPropertyAPIModel
    {
        public System.DateTime TelemetryDate { get; set; }
        public int TelemetryType { get; set; }
        public string ValueStr { get; set; }
        public decimal ValueNum { get; set; }
        public string ValueGroupBy { get; set; }
    }
    /// <summary>
    /// Model žiadosti pre získanie zoznamu spoločností.
    /// </summary>
    public class FindCompanyRequestAPIModel
    {
        /// <summary>
        /// Search fields for the company list; IdentificationNumber is an int here, though other
        /// models hold it as a string.
        /// </summary>
        public string GUID { get; set; }
        public int IdentificationNumber { get; set; }
        public string Name { get; set; }
    }
}
