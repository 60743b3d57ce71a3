/*
 * Holds one branch of a business partner as plain settable properties, and its IDNumPartner is a
 * long, the same type as BusinessPartner.IDNum.
 */
using Solletia.OBERON.Basic.Common.Info;

namespace Solletia.OBERON.Shared.BusinessPartners
{
    public class BusinessPartnerBranch
    {
        /// <summary>
        /// The empty constructor leaves Address_Residence and GPS_Coordinates null, unlike
        /// BusinessPartner, so callers must create them before setting their members.
        /// </summary>
        public BusinessPartnerBranch()
        {
        }

        public long IDNumPartner { get; set; }
        public string Caption { get; set; }
        public string Name { get; set; }
        public Address Address_Residence { get; set; }
        public Coordinates GPS_Coordinates { get; set; }
        public bool Default_Branch { get; set; }
        public bool Send_Documents { get; set; }
        public string Tel { get; set; }
        public string Email { get; set; }
        public string ExternalIndetificationNumber { get; set; }
        public bool HasExternalBranch { get; set; }
        public string ExternalSystemID { get; set; }
        public string Notice { get; set; }
        public bool IsDisabled { get; set; }
    }
}
