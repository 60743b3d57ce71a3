using System;
using System.Collections.Generic;

namespace Solletia.OBERON.TelemetryClient.Models.Companies
{
    /// <summary>
    /// Model profilu spoločnosti.
    /// </summary>
    public class CompanyModel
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
        /// Company identifier kept as a string.
        /// </summary>
        public string CompanyDBGUID { get; set; }
        public string IdentificationNumber { get; set; }
        public string Name { get; set; }
        public string City { get; set; }
        public string BranchName { get; set; }
        public string ActivationCode { get; set; }

    }
    /// <summary>
    /// Model v počte počítačov podľa IČO.
    /// </summary>
    public class CompanyComputersModel
    {
        /// <summary>
        /// Caller-side count of computers per identification number.
        /// </summary>
        public int ComputerCount { get; set; }
        public string IdentificationNumber { get; set; }
        
        public string CompanyName { get; set; }

        public int DBGUIDCount { get; set; }
    }
    /// <summary>
    /// Model v počte spoločností/dátum hlavičky pre dashboard.
    /// </summary>
    public class CompanyCountByDaysModel
    {
        /// <summary>
        /// Počet.
        /// </summary>
        public int CompanyCount { get; set; }
        /// <summary>
        /// Dátum hlavičky.
        /// </summary>
        public System.DateTime HeaderDate { get; set; }

        /// <summary>
        /// Copies each entry in order; a null input throws, and an empty input gives an empty list.
        /// </summary>
        public static IEnumerable<CompanyCountByDaysModel> FromAPIModels(IEnumerable<APIModels.Company.CompanyCountByDaysAPIModel> u_CompanyCountByDaysAPIModel)
        {
            List<CompanyCountByDaysModel> list = new List<CompanyCountByDaysModel>();

            foreach (var companyCountByDaysAPIModel in u_CompanyCountByDaysAPIModel)
            {
                CompanyCountByDaysModel companyCountByDaysModel = new()
                {
                    CompanyCount = companyCountByDaysAPIModel.CompanyCount,
                    HeaderDate = companyCountByDaysAPIModel.HeaderDate
                };

                list.Add(companyCountByDaysModel);
            }
            return list;
        }
    }
    /// <summary>
    /// Model v počte spoločností/dátum hlavičky pre dashboard.
    /// </summary>
    public class CompanyCountByDaysRequestModel
    {
        /// <summary>
        /// Defaults to 90 days when the caller does not set it.
        /// </summary>
        public int DaysCount { get; set; } = 90;
    }
    /// <summary>
    /// Company detail as a list of its properties; the list may be null if never set.
    /// </summary>
    public class CompanyDetailModel
    {
        public List<CompanyPropertyModel> CompanyProperties { get; set; }
    }
    public class CompanyDetailRequestModel
    {
        /// <summary>
        /// Identifier of the company whose detail is requested.
        /// </summary>
        public string CompanyDBGUID { get; set; }
    }
    /// <summary>
    /// Model vlastností spoločnosti.
    /// </summary>
    public class CompanyPropertyModel
    {
        /// <summary>
        /// One recorded property with its date, type code and value.
        /// </summary>
        public System.DateTime TelemetryDate { get; set; }
        public int TelemetryType { get; set; }
        public string ValueStr { get; set; }
        public decimal ValueNum { get; set; }
        public string ValueGroupBy { get; set; }
    }
    /// <summary>
    /// Model žiadosti pre získanie zoznamu spoločností.
    /// </summary>
    public class FindCompanyRequestModel
    {
        /// <summary>
        /// Search fields; IdentificationNumber is an int, so a value with leading zeros loses them.
        /// </summary>
        public string GUID { get; set; }
        public int IdentificationNumber { get; set; }
        public string Name { get; set; }
    }
}
