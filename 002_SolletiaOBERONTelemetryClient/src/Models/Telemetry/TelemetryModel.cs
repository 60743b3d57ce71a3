using Solletia.OBERON.TelemetryClient.APIModels;
using Solletia.OBERON.TelemetryClient.Models.Companies;
using System;
using System.Collections.Generic;

namespace Solletia.OBERON.TelemetryClient.Models.Telemetry
{
    /// <summary>
    /// Telemetry hlavička.
    /// </summary>
    public class TelemetryHeaderModel
    {
        /// <summary>
        /// String form; TelemetrySend parses it into a Guid and sends Guid.Empty if parsing fails.
        /// </summary>
        public string CompanyDBGUID { get; set; }
        /// <summary>
        /// Not sent; TelemetrySend replaces it with the current UTC time.
        /// </summary>
        public System.DateTime DateTimeCreate { get; set; }
        public string IdentificationNumber { get; set; }
        public string Name { get; set; }
        public string BranchName { get; set; }
        public string City { get; set; }
        public string ActivationCode { get; set; }
        /// <summary>
        /// Not copied by TelemetrySend, so it never reaches the server through that call.
        /// </summary>
        public int TelemetryTypeFilter { get; set; }

    }
    /// <summary>
    /// Model aktivácie aplikácie.
    /// </summary>
    public class TelemetryItemActivationModel : TelemetryItemModel
    {
        /// <summary>
        /// Adds a device identifier to an item; TelemetrySend copies only the base item fields, so
        /// this is dropped there.
        /// </summary>
        public string DeviceID { get; set; }
    }
    /// <summary>
    /// Model aktivácie aplikácie.
    /// </summary>
    public class TelemetryItemActivationSelectModel
    {
        /// <summary>
        /// Read-side shape of an activation record.
        /// </summary>
        public System.DateTime TelemetryDate { get; set; }
        public string ValueStr { get; set; }
        public string ValueGroupBy { get; set; }
    }
    /// <summary>
    /// Telemetry položka.
    /// </summary>
    public class TelemetryItemModel
    {
        /// <summary>
        /// Caller-side usage record, copied field for field into the wire item.
        /// </summary>
        public System.DateTime TelemetryDate { get; set; }
        public int TelemetryType { get; set; }
        public string ValueStr { get; set; }
        public decimal ValueNum { get; set; }
    }
    /// <summary>
    /// Celkový počet podľa typu telemetrie.
    /// </summary>
    public class TelemetryItemsSumModel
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
    /// Model pre odoslanie Telemetry dát na server.
    /// </summary>
    public class TelemetrySendRequestModel
    {
        /// <summary>
        /// Telemetry hlavička.
        /// </summary>
        public TelemetryHeaderModel telemetryHeader { get; set; }
        /// <summary>
        /// Telemetry položky.
        /// </summary>
        public IEnumerable<TelemetryItemModel> telemetryItems { get; set; }
    }

    /// <summary>
    /// Model počtu spustení aplikácie telemetrie za deň.
    /// </summary>
    public class UsageByDaysModel
    {
        /// <summary>
        /// Dátum.
        /// </summary>
        public DateTime TelemetryDate { get; set; }

        /// <summary>
        /// Počet.
        /// </summary>
        public int Count { get; set; }

        /// <summary>
        /// Copies each entry in order; a null input throws, and an empty input gives an empty list.
        /// </summary>
        public static IEnumerable<UsageByDaysModel> FromAPIModels(IEnumerable<APIModels.Telemetry.UsageByDaysAPIModel> u_UsageByDaysAPIModels)
        {
            List<UsageByDaysModel> list = new List<UsageByDaysModel>();
            foreach (APIModels.Telemetry.UsageByDaysAPIModel usageByDaysAPIModel in u_UsageByDaysAPIModels)
            {
                UsageByDaysModel usageByDaysModel = new UsageByDaysModel()
                {
                    Count = usageByDaysAPIModel.Count,
                    TelemetryDate = usageByDaysAPIModel.TelemetryDate
                };
                list.Add(usageByDaysModel);
            }
            return list;
        }
    }

    /// <summary>
    /// Caller-side request for daily usage counts of one telemetry type.
    /// </summary>
    public class UsageByDaysRequestModel
    {
        public int TelemetryType { get; set; }
        public int DaysCount { get; set; }
    }
}
