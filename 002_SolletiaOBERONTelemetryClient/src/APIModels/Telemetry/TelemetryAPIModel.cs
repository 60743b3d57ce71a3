using System;
using System.Collections.Generic;

namespace Solletia.OBERON.TelemetryClient.APIModels.Telemetry
{
    /// <summary>
    /// Wire header of a telemetry send; CompanyDBGUID is a Guid here, unlike the string in the
    /// caller's model.
    /// </summary>
    public class TelemetryHeaderAPIModel
    {
        public System.Guid CompanyDBGUID { get; set; }
        public System.DateTime DateTimeCreate { get; set; }
        public string IdentificationNumber { get; set; }
        public string Name { get; set; }
        public string City { get; set; }
        public string BranchName { get; set; }
        public string ActivationCode { get; set; }

    }
    public class TelemetryItemAPIModel
    {
        /// <summary>
        /// One usage record: a type code with either a numeric or a text value, or both.
        /// </summary>
        public System.DateTime TelemetryDate { get; set; }
        public int TelemetryType { get; set; }
        public string ValueStr { get; set; }
        public decimal ValueNum { get; set; }

    }
    /// <summary>
    /// Celkový počet podľa typu telemetrie.
    /// </summary>
    public class TelemetryItemsSumAPIModel
    {
        /// <summary>
        /// Kľúč grupovania.
        /// </summary>
        public string ValueGroupBy { get; set; }
        /// <summary>
        /// Názov v prípade grupovania, v prípade bez grupovania názov telemetrie.
        /// </summary>
        public string ValueStr { get; set; }
        /// <summary>
        /// Počet.
        /// </summary>
        public int Summary { get; set; }
    }

    /// <summary>
    /// API model pre odoslanie Telemetry dát na server.
    /// </summary>
    public class TelemetrySendRequestAPIModel
    {
        /// <summary>
        /// Telemetry hlavička.
        /// </summary>
        public TelemetryHeaderAPIModel telemetryHeader { get; set; }
        /// <summary>
        /// Telemetry položky.
        /// </summary>
        public List<TelemetryItemAPIModel> telemetryItemList { get; set; }
    }
    /// <summary>
    /// Model počtu spustení aplikácie telemetrie za deň.
    /// </summary>
    public class UsageByDaysAPIModel
    {
        /// <summary>
        /// Dátum.
        /// </summary>
        public DateTime TelemetryDate { get; set; }

        /// <summary>
        /// Počet.
        /// </summary>
        public int Count { get; set; }
    }
    /// <summary>
    /// Model pre získanie počtu spustení aplikácie telemetrie za deň.
    /// </summary>
    public class UsageByDaysRequestAPIModel
    {
        /// <summary>
        /// Typ telemetrie.
        /// </summary>
        public int TelemetryType { get; set; }
        /// <summary>
        /// Počet dní.
        /// </summary>
        public int DaysCount { get; set; }
    }

}
