/*
 * Describes a business partner as a mutable data object: identity numbers, address, contacts, up
 * to three bank accounts, credit and invoice settings, fields with the LS_ prefix, and a list of
 * BusinessPartnerBranch entries. The nested enums give fixed integer codes for partner type,
 * lookup option, vendor type and validation errors. The class has no behavior beyond its
 * constructor, which creates the nested objects so a new instance can be filled field by field
 * without null checks on them.
 */
using Solletia.Basic;
using Solletia.OBERON.ApplicationEnvironment;
using Solletia.OBERON.Basic.Common.Info;
using System;
using System.ComponentModel;
using System.Collections.Generic;

namespace Solletia.OBERON.Shared.BusinessPartners
{
    public class BusinessPartner
    {
        public enum enm_Business_Partner_Type { Supplier = 1, Customer = 2 }
        /// <summary>
        /// Each member has an explicit value and the sequence has gaps, so the integer codes stay
        /// the same if members are reordered, and integers such as 2 or 6 cast to this enum match
        /// no named member.
        /// </summary>
        public enum enm_Load_Option : int
        {
            IdentificationNumber = 0,
            IdentificationNumberTAX = 1,
            IdentificationNumberVAT = 3,
            VariableSymbol = 4,
            BarCode = 5,
            LoayltyCardNumber = 8,
            ExteralSystem_ID = 12,
        }

        /// <summary>
        /// Retailer is 0, so an unassigned CustomsOffice_Vendor_Type defaults to Retailer, not
        /// Not_Set. The Description attributes attach display text to each member.
        /// </summary>
        public enum enm_BussinesPartner_Vendor_Type
        {
            [Description("Neuvedené")] Not_Set = 99,
            [Description("Veľkoobchod")] Wholesaler = 1,
            [Description("Maloobchod")] Retailer = 0
        }

        /// <summary>
        /// None is 0, which is the default value of an unassigned field of this type.
        /// </summary>
        public enum enm_Validation_ErrNumbers
        {
            None = 0,
            Err = 1,
            Name = 11,
            IdentificationNumber = 12,
            BarCode = 14,
            AddressResidence_City = 21,
        }

        /// <summary>
        /// Only the nested objects and the Branches list are created here. Strings, Partner_Groups
        /// and the other reference properties stay null, and the public setters can still set any
        /// of them to null.
        /// </summary>
        public BusinessPartner()
        {
            Address_Residence = new Solletia.OBERON.Basic.Common.Info.Address();
            Bank_Account_1 = new Solletia.OBERON.Basic.Common.Info.Bank_Account();
            Bank_Account_2 = new Solletia.OBERON.Basic.Common.Info.Bank_Account();
            Bank_Account_3 = new Solletia.OBERON.Basic.Common.Info.Bank_Account();
            GPS_Coordinates = new Solletia.OBERON.Basic.Common.Info.Coordinates();
            Branches = new List<BusinessPartnerBranch>();
        }

        public Int64 IDNum { get; set; }
        public Address Address_Residence { get; set; }
        public String Name { get; set; }
        public String IdentificationNumber { get; set; }
        public String IdentificationNumber_Tax { get; set; }
        public String IdentificationNumber_VAT { get; set; }
        public String BusinessRegister_1 { get; set; }
        public String BusinessRegister_2 { get; set; }
        public String Partner_Language { get; set; }
        public List<BusinessPartnerBranch> Branches { get; set; }
        public string CustomsOffice_Number_SBL { get; set; }
        public bool Disabled { get; set; }
        public bool PotentialBusinessPartner { get; set; }
        public String CertificateDigitalSignature { get; set; }
        public String Phone_Number { get; set; }
        public String Email { get; set; }
        public String Contact { get; set; }
        public Coordinates GPS_Coordinates { get; set; }
        public String Notice { get; set; }
        public String Notice_Warning { get; set; }
        public Bank_Account Bank_Account_1 { get; set; }
        public Bank_Account Bank_Account_2 { get; set; }
        public Bank_Account Bank_Account_3 { get; set; }
        public Int32 Invoice_Expiration_Term { get; set; }
        public String Invoice_Variable_Symbol { get; set; }
        public decimal CreditLimit_Value { get; set; }
        public double CreditLimit_Test_FreeValue { get; set; }
        public enm_BussinesPartner_Vendor_Type CustomsOffice_Vendor_Type { get; set; }
        public String AssignedReferent { get; set; }
        public string Tax_Authority { get; set; }
        public string Other_Records { get; set; }
        public string Web_Page { get; set; }
        public string[] Partner_Groups { get; set; }

        public String LS_CardNumber { get; set; }
        public decimal LS_Pricing_Discount_Percent { get; set; }
        public byte LS_Pricing_PriceLevel { get; set; }
        public decimal LS_TotalPoints { get; set; }
        /// <summary>
        /// These DateTime properties hold DateTime.MinValue until they are assigned.
        /// </summary>
        public DateTime LS_ExpirationDate { get; set; }
        public DateTime LS_DateLastTransaction { get; set; }
    }
}
