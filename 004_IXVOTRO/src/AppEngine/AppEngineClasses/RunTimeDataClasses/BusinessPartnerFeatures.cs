/*
 * Looks up business partners and their credit limits through the engine's web service client, and
 * converts the service's partner, branch and credit-limit objects into the shared model types, or
 * a document partner back into the service type. A lookup by text refills the observable partner
 * list and, when exactly one partner comes back, sets the selected partner. A lookup by IDNum
 * writes the first returned partner into the caller's object instead. The lookup methods report
 * failure through the returned ZalvonoException and its Result flag rather than by throwing. The
 * converters log their own exceptions and return normally.
 */
using Solletia.OBERON.Shared.BusinessPartners;
using Solletia.OBERON.Shared.Common.Document;
using OBERONServiceGen2;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using ZalvonoException = Solletia.Basic.Exceptions.ZalvonoException;
using BusinessPartner = Solletia.OBERON.Shared.BusinessPartners.BusinessPartner;
using BusinessPartnerCreditLimit = Solletia.OBERON.Shared.BusinessPartners.BusinessPartnerCreditLimit;
using DocumentBusinessPartner = Solletia.OBERON.Shared.Common.Document.DocumentBusinessPartner;

namespace IXVOTRO.AppEngine.AppEngineClasses.RunTimeDataClasses
{
    /// <summary>
    /// Podpora informácií o obchodných partneroch.
    /// </summary>
    public class BusinessPartnerFeatures : BaseFeatures, IDisposable
    {
        /// <summary>
        /// The integer value of each member is cast and sent as the find method of the request, so
        /// renumbering a member changes what the service receives. Values 3 to 7 have no member
        /// here.
        /// </summary>
        public enum enm_BusinessPartnerFindMethod
        {
            Identificator = 0,
            IdentificationNumber = 1,
            BarCode = 2,
            NameContains = 8,
            Name = 9,
        }

        #region Constants
        private const string CONST_ClassName = "BusinessPartnerFeatures";
        #endregion

        /// <summary>
        /// Set by the document list converter only when a refill leaves exactly one partner.
        /// Otherwise it keeps whatever it held before.
        /// </summary>
        public DocumentBusinessPartner Document_BusinessPartner_Selected { get; set; }
        /// <summary>
        /// Set by the partner list converter only when a text lookup leaves exactly one partner, so
        /// after a lookup with 0 or several results it still points at an earlier selection.
        /// </summary>
        public BusinessPartner BusinessPartner_Selected { get; set; }

        /// <summary>
        /// Obsahuje prehľadovej obchodných partnerov. 
        /// </summary>
        public ObservableCollection<DocumentBusinessPartner> Document_BusinessPartner_List { get; set; }
        /// <summary>
        /// Filled by the text lookup. The same instance is cleared and refilled on each lookup
        /// instead of being replaced, so bound observers keep seeing one collection.
        /// </summary>
        public ObservableCollection<BusinessPartner> BusinessPartner_List { get; set; }

        #region Private members
        /// <summary>
        /// Set to true on the first Dispose call, so later calls change nothing.
        /// </summary>
        private bool disposedValue;
        #endregion

        #region Constructors
        /// <summary>
        /// Only hands the engine to the base class. Both lists stay null until the first conversion
        /// creates them.
        /// </summary>
        public BusinessPartnerFeatures(AppEngine u_AppEngine)
            : base(u_AppEngine)
        {

        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Hľadanie obchidného partnera.
        /// </summary>
        public ZalvonoException BusinessPartner_Find(string u_FindValue, enm_BusinessPartnerFindMethod u_FindMethod)
        {
            ZalvonoException l_Exception = ZalvonoException.GetDefault();

            // Null or empty input is rejected with key 9200 before any request is built. A
            // whitespace-only value such as " " passes and is sent to the service.
            if (string.IsNullOrEmpty(u_FindValue))
            {
                l_Exception.Result = false;

                return l_Exception = ZalvonoException.Get(
                    u_Text: "Políčko pre vyhľadanie partnera je prázdne.",
                    u_Key: 9200,
                    u_ExType: ZalvonoException.enm_ExceptionTypes.Automatic);
            }

            BusinessPartnerFindArg l_BusinessPartnerFindArg = new BusinessPartnerFindArg();

            try
            {
                // For example NameContains is sent as 8 and Name as 9. FindValue carries the text
                // unchanged.
                l_BusinessPartnerFindArg.FindMethod = (int)u_FindMethod;
                l_BusinessPartnerFindArg.FindValue = u_FindValue;
                // Branches are requested so the per-partner converter can fill the Branches list
                // of each result.
                l_BusinessPartnerFindArg.GetBranches = true;

                ResultValueOfBusinessPartnersFindDataWqcPyoq7 l_ResultValueOfArrayOfBusinessPartner = null;

                // The client fills the result through the ref argument and reports its own
                // failures through the returned object, which is passed straight back when its
                // Result is false.
                l_Exception = _AppEngine.WebServiceClient.BusinessPartner_Find(
                    l_BusinessPartnerFindArg,
                    ref l_ResultValueOfArrayOfBusinessPartner);

                if (!l_Exception.Result)
                {
                    return l_Exception;
                }

                // A missing response and a response without data get different messages but the
                // same key 1, so callers can only tell them apart by text.
                if (l_ResultValueOfArrayOfBusinessPartner == null)
                {
                    return l_Exception = ZalvonoException.Get(
                        u_Text: "Pri komunikácii s webovou službou došlo ku chybe.",
                        u_Key: 1,
                        u_ExType: ZalvonoException.enm_ExceptionTypes.Automatic);
                }

                if (l_ResultValueOfArrayOfBusinessPartner?.data == null)
                {
                    return l_Exception = ZalvonoException.Get(
                        u_Text: "Nenašiel sa žiadny obchodný partner.",
                        u_Key: 1,
                        u_ExType: ZalvonoException.enm_ExceptionTypes.Automatic);
                }

                // Replaces the contents of BusinessPartner_List. For example, 3 returned items
                // clear the list and add 3 partners while the selection stays as it was, and 1
                // returned item also sets BusinessPartner_Selected.
                l_Exception = z_FromWSBusinessPartnerToBusinessPartner_List(l_ResultValueOfArrayOfBusinessPartner);

                if (!l_Exception.Result)
                {
                    return l_Exception;
                }

                // Reached only after the list converter reported success, so the returned object
                // marks the whole lookup as successful.
                l_Exception.Result = true;
            }
            catch (Exception l_Ex)
            {
                // Any unexpected exception is logged with error id 2 and returned as a key 1
                // ZalvonoException with the raw exception message.
                _AppEngine.TrackError(
                    u_Ex: l_Ex,
                    u_TraceEventType: TraceEventType.Error,
                    u_ErrID: 2,
                    u_Message: "BusinessPartnerFeatures - BusinessPartner_Find error: " + l_Ex.Message + ".");

                l_Exception = ZalvonoException.Get(
                    u_Text: l_Ex.Message,
                    u_Key: 1,
                    u_ExType: ZalvonoException.enm_ExceptionTypes.Automatic);
            }

            return l_Exception;
        }

        /// <summary>
        /// Hľadanie obchidného partnera.
        /// </summary>
        public ZalvonoException BusinessPartner_Find(long u_IDNum, ref BusinessPartner urf_BusinessPartner)
        {
            ZalvonoException l_Exception = ZalvonoException.GetDefault();

            // The caller's null reference is replaced before validation, so even a rejected IDNum
            // leaves the caller holding a new empty partner.
            if (urf_BusinessPartner == null)
                urf_BusinessPartner = new BusinessPartner();

            // Only -1 counts as "not given". Zero and other negative numbers are sent to the
            // service as they are.
            if (u_IDNum == -1)
            {
                l_Exception.Result = false;

                return l_Exception = ZalvonoException.Get(
                    u_Text: "IDNum obchodného partnera nie je zadané.",
                    u_Key: 9200,
                    u_ExType: ZalvonoException.enm_ExceptionTypes.Automatic);
            }

            BusinessPartnerFindArg l_BusinessPartnerFindArg = new BusinessPartnerFindArg();

            try
            {
                // The numeric ID travels as text under the Identificator method, for example 42
                // becomes "42".
                l_BusinessPartnerFindArg.FindMethod = (int)enm_BusinessPartnerFindMethod.Identificator;
                l_BusinessPartnerFindArg.FindValue = u_IDNum.ToString();
                l_BusinessPartnerFindArg.GetBranches = true;

                // Unlike the text lookup, the result starts as an empty object before the client
                // call may replace it.
                ResultValueOfBusinessPartnersFindDataWqcPyoq7 l_ResultValueOfArrayOfBusinessPartner
                    = new ResultValueOfBusinessPartnersFindDataWqcPyoq7();

                l_Exception = _AppEngine.WebServiceClient.BusinessPartner_Find(
                    l_BusinessPartnerFindArg,
                    ref l_ResultValueOfArrayOfBusinessPartner);

                if (!l_Exception.Result)
                {
                    return l_Exception;
                }

                if (l_ResultValueOfArrayOfBusinessPartner == null)
                {
                    return l_Exception = ZalvonoException.Get(
                        u_Text: "Pri komunikácii s webovou službou došlo ku chybe.",
                        u_Key: 1,
                        u_ExType: ZalvonoException.enm_ExceptionTypes.Automatic);
                }

                if (l_ResultValueOfArrayOfBusinessPartner?.data == null)
                {
                    return l_Exception = ZalvonoException.Get(
                        u_Text: "Nenašiel sa žiadny obchodný partner.",
                        u_Key: 1,
                        u_ExType: ZalvonoException.enm_ExceptionTypes.Automatic);
                }

                // Only the first item is converted. For example, if two partners come back,
                // Items[1] is ignored. A null Items array makes Count() throw, which ends in the
                // catch block below with key 1.
                if (l_ResultValueOfArrayOfBusinessPartner.data.Items.Count() != 0)
                {
                    // The converter catches its own exceptions, so a partner that fails halfway is
                    // still returned partly filled, and this method still reports success.
                    z_FromWSBusinessPartnerToBusinessPartner(l_ResultValueOfArrayOfBusinessPartner.data.Items[0], ref urf_BusinessPartner);
                }
                else
                {
                    // An empty item array is reported with the same communication message and key
                    // as a missing response.
                    return l_Exception = ZalvonoException.Get(
                        u_Text: "Pri komunikácii s webovou službou došlo ku chybe.",
                        u_Key: 1,
                        u_ExType: ZalvonoException.enm_ExceptionTypes.Automatic);
                }

                // Unlike the text lookup, this leaves BusinessPartner_List and
                // BusinessPartner_Selected untouched. The result exists only in the caller's
                // reference.
                l_Exception.Result = true;
            }
            catch (Exception l_Ex)
            {
                _AppEngine.TrackError(
                    u_Ex: l_Ex,
                    u_TraceEventType: TraceEventType.Error,
                    u_ErrID: 2,
                    u_Message: "BusinessPartnerFeatures - BusinessPartner_Find error: " + l_Ex.Message + ".");

                l_Exception = ZalvonoException.Get(
                    u_Text: l_Ex.Message,
                    u_Key: 1,
                    u_ExType: ZalvonoException.enm_ExceptionTypes.Automatic);
            }

            return l_Exception;
        }

        /// <summary>
        /// Informácie o kreditnom limite.
        /// </summary>
        public ZalvonoException BusinessPartner_CreditLimitInfo(
            string u_ico,
            ref BusinessPartnerCreditLimit urf_BusinessPartnerCreditLimit)
        {
            ZalvonoException l_Exception = ZalvonoException.GetDefault();

            // Null or empty identification numbers are rejected with key 9200 before any call, and
            // the caller's credit-limit reference is not touched.
            if (string.IsNullOrEmpty(u_ico))
            {
                return l_Exception = ZalvonoException.Get(
                    u_Text: "IČO obchodného partnera nie je zadané.",
                    u_Key: 9200,
                    u_ExType: ZalvonoException.enm_ExceptionTypes.Automatic);
            }

            BusinessPartnerCreditLimitArg l_BusinessPartnerCreditLimitArg = new BusinessPartnerCreditLimitArg();

            try
            {
                // The partner is identified for the credit query only by its identification
                // number, not by IDNum.
                l_BusinessPartnerCreditLimitArg.IdentificationNumber = u_ico;

                ResultValueOfBusinessPartnerCreditLimitWqcPyoq7 l_ResultValueOfBusinessPartnerCreditLimitWqcPyoq7 = null;

                l_Exception = _AppEngine.WebServiceClient.BusinessPartner_CreditLimitInfo(
                    l_BusinessPartnerCreditLimitArg,
                    ref l_ResultValueOfBusinessPartnerCreditLimitWqcPyoq7);

                // Failures from the service client are returned unchanged, and the caller's
                // reference keeps its old value.
                if (!l_Exception.Result)
                {
                    return l_Exception;
                }

                if (l_ResultValueOfBusinessPartnerCreditLimitWqcPyoq7 == null)
                {
                    return l_Exception = ZalvonoException.Get(
                        u_Text: "Pri komunikácii s webovou službou došlo ku chybe.",
                        u_Key: 1,
                        u_ExType: ZalvonoException.enm_ExceptionTypes.Automatic);
                }

                // A response that arrives without data is reported as "no credit-limit information
                // found", separately from a missing response.
                if (l_ResultValueOfBusinessPartnerCreditLimitWqcPyoq7?.data == null)
                {
                    return l_Exception = ZalvonoException.Get(
                        u_Text: "Nenašli sa žiadne informácie o kredit limite.",
                        u_Key: 1,
                        u_ExType: ZalvonoException.enm_ExceptionTypes.Automatic);
                }

                // The result is built in a fresh local object, so the caller's existing object is
                // never modified. The caller's reference is reassigned only after conversion.
                BusinessPartnerCreditLimit l_BusinessPartnerCreditLimit = new BusinessPartnerCreditLimit();

                // The converter logs and swallows its own exceptions, so a conversion that stops
                // partway still yields a partly filled object here, with Result true.
                z_FromWsBusinessPartnerCreditLimit(l_ResultValueOfBusinessPartnerCreditLimitWqcPyoq7.data, ref l_BusinessPartnerCreditLimit);

                urf_BusinessPartnerCreditLimit = l_BusinessPartnerCreditLimit;

                l_Exception.Result = true;

                return l_Exception;
            }
            catch (Exception l_Ex)
            {
                _AppEngine.TrackError(
                    u_Ex: l_Ex,
                    u_TraceEventType: TraceEventType.Error,
                    u_ErrID: 2,
                    u_Message: "BusinessPartnerFeatures - BusinessPartner_CreditLimitInfo error: " + l_Ex.Message + ".");

                // The raw exception message becomes the returned text, after the exception is
                // logged with error id 2.
                l_Exception = ZalvonoException.Get(
                    u_Text: l_Ex.Message,
                    u_Key: 1,
                    u_ExType: ZalvonoException.enm_ExceptionTypes.Automatic);
            }

            return l_Exception;
        }

        /// <summary>
        /// Sparsovanie z DocumentBusinessPartner do objektu WSDocumentBusinessPartner.
        /// </summary>
        public void To_WsDocumentBusinessPartner(DocumentBusinessPartner u_DocumentPriceValues, ref OBERONServiceGen2.DocumentBusinessPartner urf_WSDocumentBusinessPartner)
        {
            try
            {
                // A null source does nothing, and the ref target keeps its previous value, which
                // may be null.
                if (u_DocumentPriceValues != null)
                {
                    if (urf_WSDocumentBusinessPartner == null)
                        urf_WSDocumentBusinessPartner = new OBERONServiceGen2.DocumentBusinessPartner();

                    // The service type spells several fields differently, such as
                    // IdentificationNumberTax for IdentificationNumber_Tax and PhoneNumber for
                    // Phone_Number. The mapping pairs them by meaning, not by name.
                    urf_WSDocumentBusinessPartner.IDNum = u_DocumentPriceValues.IDNum;
                    urf_WSDocumentBusinessPartner.IdentificationNumber = u_DocumentPriceValues.IdentificationNumber;
                    urf_WSDocumentBusinessPartner.IdentificationNumberTax = u_DocumentPriceValues.IdentificationNumber_Tax;
                    urf_WSDocumentBusinessPartner.IdentificationNumberVat = u_DocumentPriceValues.IdentificationNumber_VAT;
                    urf_WSDocumentBusinessPartner.Name = u_DocumentPriceValues.Name;
                    urf_WSDocumentBusinessPartner.Email = u_DocumentPriceValues.Email;
                    urf_WSDocumentBusinessPartner.PhoneNumber = u_DocumentPriceValues.Phone_Number;
                    urf_WSDocumentBusinessPartner.Person = u_DocumentPriceValues.Person;
                    urf_WSDocumentBusinessPartner.BranchName = u_DocumentPriceValues.Branch;

                    // The service address is always replaced by a new object holding only postal
                    // code, street and city. If Address_Residence is null, the dereference throws
                    // after this line and the catch leaves the target with an empty address.
                    urf_WSDocumentBusinessPartner.Address = new OBERONServiceGen2.Address();
                    urf_WSDocumentBusinessPartner.Address.Postal_Code = u_DocumentPriceValues.Address_Residence.PostalCode;
                    urf_WSDocumentBusinessPartner.Address.Street = u_DocumentPriceValues.Address_Residence.Street;
                    urf_WSDocumentBusinessPartner.Address.City = u_DocumentPriceValues.Address_Residence.City;
                }
            }
            catch (Exception l_Ex)
            {
                // Unlike the other converters, this one logs with error id 1 and takes the class
                // name from getClassName().
                _AppEngine.TrackError(u_Ex: l_Ex, u_TraceEventType: TraceEventType.Error, u_ErrID: 1, u_Message: string.Format("{0} - To_WsDocumentBusinessPartner: {1}.", getClassName(), l_Ex.Message));
            }
        }

        /// <summary>
        /// Konverzia informácie o obchodnom partneri z WS na DocumentBusinessPartner.
        /// </summary>
        public void z_FromWsBusinessPartnerToDocumentBusinessPartner(OBERONServiceGen2.BusinessPartner u_WsBusinessPartner, ref DocumentBusinessPartner urf_DocumentBusinessPartner)
        {
            try
            {
                // Reuses the caller's object when it is given, so any property not assigned below
                // keeps its earlier value.
                if (urf_DocumentBusinessPartner == null)
                    urf_DocumentBusinessPartner = new DocumentBusinessPartner();

                // A service partner without Address throws on the next line. The catch logs it and
                // returns, leaving only the new empty address and none of the later fields filled.
                urf_DocumentBusinessPartner.Address_Residence = new Solletia.OBERON.Basic.Common.Info.Address();
                urf_DocumentBusinessPartner.Address_Residence.City = u_WsBusinessPartner.Address.City;
                urf_DocumentBusinessPartner.Address_Residence.Street = u_WsBusinessPartner.Address.Street;
                urf_DocumentBusinessPartner.Address_Residence.PostalCode = u_WsBusinessPartner.Address.PostalCode;
                urf_DocumentBusinessPartner.Contact = u_WsBusinessPartner.Contact;
                urf_DocumentBusinessPartner.Web_Page = u_WsBusinessPartner.WebPage;
                urf_DocumentBusinessPartner.CreditLimit_Value = u_WsBusinessPartner.CreditLimit;
                urf_DocumentBusinessPartner.CustomsOffice_Number_SBL = u_WsBusinessPartner.CustomsOfficeNumberSBL;
                // The enum cast does not check that the value is a defined member, so an unknown
                // number passes through unchanged.
                urf_DocumentBusinessPartner.CustomsOffice_Vendor_Type = (BusinessPartner.enm_BussinesPartner_Vendor_Type)u_WsBusinessPartner.CustomsOfficeVendorType;
                urf_DocumentBusinessPartner.Email = u_WsBusinessPartner.Email;
                urf_DocumentBusinessPartner.IdentificationNumber = u_WsBusinessPartner.IdentificationNumber;
                urf_DocumentBusinessPartner.IdentificationNumber_Tax = u_WsBusinessPartner.IdentificationNumberTax;
                urf_DocumentBusinessPartner.IdentificationNumber_VAT = u_WsBusinessPartner.IdentificationNumberVat;
                urf_DocumentBusinessPartner.IDNum = u_WsBusinessPartner.IDNum;
                urf_DocumentBusinessPartner.LS_CardNumber = u_WsBusinessPartner.LSCardNumber;
                urf_DocumentBusinessPartner.LS_Pricing_Discount_Percent = u_WsBusinessPartner.LSDiscountPercent;
                // Convert.ToDateTime may throw on a value it cannot convert. Fields assigned above
                // stay filled, and the fields below keep their previous values.
                urf_DocumentBusinessPartner.LS_ExpirationDate = Convert.ToDateTime(u_WsBusinessPartner.LSExpirationDate);
                urf_DocumentBusinessPartner.LS_Pricing_PriceLevel = u_WsBusinessPartner.LSPriceLevel;
                urf_DocumentBusinessPartner.LS_TotalPoints = u_WsBusinessPartner.LSTotalPoints;
                urf_DocumentBusinessPartner.Name = u_WsBusinessPartner.Name;
                urf_DocumentBusinessPartner.Partner_Groups = u_WsBusinessPartner.PartnerGroups;
                urf_DocumentBusinessPartner.Phone_Number = u_WsBusinessPartner.PhoneNumber;
            }
            catch (Exception l_Ex)
            {
                _AppEngine.TrackError(u_Ex: l_Ex, u_TraceEventType: TraceEventType.Error, u_ErrID: 2, u_Message: "BusinessPartnerFeatures - z_FromWsBusinessPartnerToDocumentBusinessPartner error: " + l_Ex.Message + ".");
            }
        }

        /// <summary>
        /// Maps the same fields as the document converter, and also copies the partner's branches.
        /// Exceptions are logged with error id 2 and not rethrown, so the target may be left partly
        /// filled.
        /// </summary>
        public void z_FromWSBusinessPartnerToBusinessPartner(OBERONServiceGen2.BusinessPartner u_WsBusinessPartner, ref BusinessPartner urf_BusinessPartner)
        {
            try
            {
                if (urf_BusinessPartner == null)
                    urf_BusinessPartner = new BusinessPartner();

                urf_BusinessPartner.Address_Residence = new Solletia.OBERON.Basic.Common.Info.Address();
                urf_BusinessPartner.Address_Residence.City = u_WsBusinessPartner.Address.City;
                urf_BusinessPartner.Address_Residence.Street = u_WsBusinessPartner.Address.Street;
                urf_BusinessPartner.Address_Residence.PostalCode = u_WsBusinessPartner.Address.PostalCode;
                urf_BusinessPartner.Contact = u_WsBusinessPartner.Contact;
                urf_BusinessPartner.Web_Page = u_WsBusinessPartner.WebPage;
                urf_BusinessPartner.CreditLimit_Value = u_WsBusinessPartner.CreditLimit;
                urf_BusinessPartner.CustomsOffice_Number_SBL = u_WsBusinessPartner.CustomsOfficeNumberSBL;
                urf_BusinessPartner.CustomsOffice_Vendor_Type = (BusinessPartner.enm_BussinesPartner_Vendor_Type)u_WsBusinessPartner.CustomsOfficeVendorType;
                urf_BusinessPartner.Email = u_WsBusinessPartner.Email;
                urf_BusinessPartner.IdentificationNumber = u_WsBusinessPartner.IdentificationNumber;
                urf_BusinessPartner.IdentificationNumber_Tax = u_WsBusinessPartner.IdentificationNumberTax;
                urf_BusinessPartner.IdentificationNumber_VAT = u_WsBusinessPartner.IdentificationNumberVat;
                urf_BusinessPartner.IDNum = u_WsBusinessPartner.IDNum;
                urf_BusinessPartner.LS_CardNumber = u_WsBusinessPartner.LSCardNumber;
                urf_BusinessPartner.LS_Pricing_Discount_Percent = u_WsBusinessPartner.LSDiscountPercent;
                urf_BusinessPartner.LS_ExpirationDate = Convert.ToDateTime(u_WsBusinessPartner.LSExpirationDate);
                urf_BusinessPartner.LS_Pricing_PriceLevel = u_WsBusinessPartner.LSPriceLevel;
                urf_BusinessPartner.LS_TotalPoints = u_WsBusinessPartner.LSTotalPoints;
                urf_BusinessPartner.Name = u_WsBusinessPartner.Name;
                urf_BusinessPartner.Partner_Groups = u_WsBusinessPartner.PartnerGroups;
                urf_BusinessPartner.Phone_Number = u_WsBusinessPartner.PhoneNumber;

                // When the service sends no branches, the target's Branches is left as it was
                // rather than being cleared.
                if (u_WsBusinessPartner.Branches != null)
                {
                    // A new list replaces any earlier branches, so repeated conversion into the
                    // same partner does not duplicate them.
                    urf_BusinessPartner.Branches = new List<Solletia.OBERON.Shared.BusinessPartners.BusinessPartnerBranch>();

                    foreach (OBERONServiceGen2.BusinessPartnerBranch l_BusinessPartnerBranch in u_WsBusinessPartner.Branches)
                    {
                        Solletia.OBERON.Shared.BusinessPartners.BusinessPartnerBranch l_Branch = new Solletia.OBERON.Shared.BusinessPartners.BusinessPartnerBranch();
                        l_Branch.Address_Residence = new Solletia.OBERON.Basic.Common.Info.Address();
                        // A branch without Address throws here. Branches added before it stay in
                        // the list and the rest are skipped.
                        l_Branch.Address_Residence.City = l_BusinessPartnerBranch.Address.City;
                        l_Branch.Address_Residence.Street = l_BusinessPartnerBranch.Address.Street;
                        l_Branch.Address_Residence.PostalCode = l_BusinessPartnerBranch.Address.PostalCode;
                        // Branch fields are renamed on the way, such as BranchName to Name and
                        // PhoneNo to Tel. IDNumBusinessPartner links the branch to its partner.
                        l_Branch.IDNumPartner = l_BusinessPartnerBranch.IDNumBusinessPartner;
                        l_Branch.Name = l_BusinessPartnerBranch.BranchName;
                        l_Branch.Default_Branch = l_BusinessPartnerBranch.DefaultBranch;
                        l_Branch.Caption = l_BusinessPartnerBranch.Caption;
                        l_Branch.Send_Documents = l_BusinessPartnerBranch.SendDocuments;
                        l_Branch.Email = l_BusinessPartnerBranch.Email;
                        l_Branch.Tel = l_BusinessPartnerBranch.PhoneNo;
                        l_Branch.IsDisabled = l_BusinessPartnerBranch.IsDisabled;

                        urf_BusinessPartner.Branches.Add(l_Branch);
                    }
                }
            }
            catch (Exception l_Ex)
            {
                _AppEngine.TrackError(u_Ex: l_Ex, u_TraceEventType: TraceEventType.Error, u_ErrID: 2, u_Message: "BusinessPartnerFeatures - z_FromWsBusinessPartnerToBusinessPartner error: " + l_Ex.Message + ".");
            }
        }

        /// <summary>
        /// Copies a shared-model partner into a document partner field by field, with no service
        /// call. Branches are not carried over.
        /// </summary>
        public void FromBusinessPartnerToDocumentBusinessPartner(BusinessPartner u_BusinessPartner, ref DocumentBusinessPartner urf_DocumentBusinessPartner)
        {
            try
            {
                if (urf_DocumentBusinessPartner == null)
                    urf_DocumentBusinessPartner = new DocumentBusinessPartner();

                // Always a new address, so the document partner never shares the source's address
                // object. A null source address throws on the next line and is only logged.
                urf_DocumentBusinessPartner.Address_Residence = new Solletia.OBERON.Basic.Common.Info.Address();
                urf_DocumentBusinessPartner.Address_Residence.City = u_BusinessPartner.Address_Residence.City;
                urf_DocumentBusinessPartner.Address_Residence.Street = u_BusinessPartner.Address_Residence.Street;
                urf_DocumentBusinessPartner.Address_Residence.PostalCode = u_BusinessPartner.Address_Residence.PostalCode;
                urf_DocumentBusinessPartner.Contact = u_BusinessPartner.Contact;
                urf_DocumentBusinessPartner.Web_Page = u_BusinessPartner.Web_Page;
                urf_DocumentBusinessPartner.CreditLimit_Value = u_BusinessPartner.CreditLimit_Value;
                urf_DocumentBusinessPartner.CustomsOffice_Number_SBL = u_BusinessPartner.CustomsOffice_Number_SBL;
                urf_DocumentBusinessPartner.CustomsOffice_Vendor_Type = u_BusinessPartner.CustomsOffice_Vendor_Type;
                urf_DocumentBusinessPartner.Email = u_BusinessPartner.Email;
                urf_DocumentBusinessPartner.IdentificationNumber = u_BusinessPartner.IdentificationNumber;
                urf_DocumentBusinessPartner.IdentificationNumber_Tax = u_BusinessPartner.IdentificationNumber_Tax;
                urf_DocumentBusinessPartner.IdentificationNumber_VAT = u_BusinessPartner.IdentificationNumber_VAT;
                urf_DocumentBusinessPartner.IDNum = u_BusinessPartner.IDNum;
                urf_DocumentBusinessPartner.LS_CardNumber = u_BusinessPartner.LS_CardNumber;
                urf_DocumentBusinessPartner.LS_Pricing_Discount_Percent = u_BusinessPartner.LS_Pricing_Discount_Percent;
                // Passes the value through Convert.ToDateTime like the service converters do, so a
                // failure here skips the remaining fields.
                urf_DocumentBusinessPartner.LS_ExpirationDate = Convert.ToDateTime(u_BusinessPartner.LS_ExpirationDate);
                urf_DocumentBusinessPartner.LS_Pricing_PriceLevel = u_BusinessPartner.LS_Pricing_PriceLevel;
                urf_DocumentBusinessPartner.LS_TotalPoints = u_BusinessPartner.LS_TotalPoints;
                urf_DocumentBusinessPartner.Name = u_BusinessPartner.Name;
                urf_DocumentBusinessPartner.Partner_Groups = u_BusinessPartner.Partner_Groups;
                urf_DocumentBusinessPartner.Phone_Number = u_BusinessPartner.Phone_Number;
            }
            catch (Exception l_Ex)
            {
                // The logged text names z_FromBusinessPartnerToDocumentBusinessPartner rather than
                // the method's own name, so searching logs needs that spelling.
                _AppEngine.TrackError(u_Ex: l_Ex, u_TraceEventType: TraceEventType.Error, u_ErrID: 2, u_Message: "BusinessPartnerFeatures - z_FromBusinessPartnerToDocumentBusinessPartner error: " + l_Ex.Message + ".");
            }
        }

        /// <summary>
        /// Copies the service credit-limit values one to one into the shared type. If the source is
        /// null, the first read throws, and that exception is only logged.
        /// </summary>
        public void z_FromWsBusinessPartnerCreditLimit(OBERONServiceGen2.BusinessPartnerCreditLimit u_BusinessPartnerCreditLimit, ref BusinessPartnerCreditLimit urf_BusinessPartnerCreditLimit)
        {
            try
            {
                // A null target is replaced, but callers in this class always pass a new object.
                if (urf_BusinessPartnerCreditLimit == null)
                    urf_BusinessPartnerCreditLimit = new BusinessPartnerCreditLimit();

                urf_BusinessPartnerCreditLimit.BusinessPartnerName = u_BusinessPartnerCreditLimit.BusinessPartnerName;
                urf_BusinessPartnerCreditLimit.AllowedValue = u_BusinessPartnerCreditLimit.AllowedValue;
                // IsExceeded is taken from the service as it arrives. No limit comparison against
                // AllowedValue is done here.
                urf_BusinessPartnerCreditLimit.IsExceeded = u_BusinessPartnerCreditLimit.IsExceeded;
                urf_BusinessPartnerCreditLimit.Turnover_InvoiceIssued_Unpaid = u_BusinessPartnerCreditLimit.Turnover_InvoiceIssued_Unpaid;
                urf_BusinessPartnerCreditLimit.Turnover_InvoiceIssued_ExpirationPaid = u_BusinessPartnerCreditLimit.Turnover_InvoiceIssued_ExpirationPaid;
                urf_BusinessPartnerCreditLimit.InvoiceIssued_ExpirationDays = u_BusinessPartnerCreditLimit.InvoiceIssued_ExpirationDays;
                urf_BusinessPartnerCreditLimit.Turnover_InvoiceIssued_Expiration_Total = u_BusinessPartnerCreditLimit.Turnover_InvoiceIssued_Expiration_Total;
                urf_BusinessPartnerCreditLimit.Turnover_InvoiceIssued_ExpirationUnpaidTotal = u_BusinessPartnerCreditLimit.Turnover_InvoiceIssued_ExpirationUnpaidTotal;
                urf_BusinessPartnerCreditLimit.Turnover_InvoiceIssued_Total = u_BusinessPartnerCreditLimit.Turnover_InvoiceIssued_Total;
                urf_BusinessPartnerCreditLimit.Turnover_StockReleaseNotes = u_BusinessPartnerCreditLimit.Turnover_StockReleaseNotes;
            }
            catch (Exception l_Ex)
            {
                _AppEngine.TrackError(u_Ex: l_Ex, u_TraceEventType: TraceEventType.Error, u_ErrID: 2, u_Message: "BusinessPartnerFeatures - z_FromWsBusinessPartnerCreditLimit error: " + l_Ex.Message + ".");
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Metóda pre konvertovanie BusinessPartnerov z WSka na BusinessPartnerov z OBERONShared
        /// </summary>
        private ZalvonoException z_FromWSBusinessPartnerToDocumentBusinessPartner_List(ResultValueOfBusinessPartnersFindDataWqcPyoq7 u_ResultValueOfArrayOfBusinessPartner)
        {
            // Builds the returned object once. Success sets its Result, and failure replaces it
            // with a key 0 exception carrying the formatted message.
            ZalvonoException l_Exception = ZalvonoException.GetDefault();

            try
            {
                // Clear is skipped on an already empty list because ObservableCollection raises a
                // reset notification even when nothing is removed.
                if (Document_BusinessPartner_List == null)
                {
                    Document_BusinessPartner_List = new ObservableCollection<DocumentBusinessPartner>();
                }
                else if (Document_BusinessPartner_List.Count != 0)
                {
                    Document_BusinessPartner_List.Clear();
                }

                // A null Items array is treated as no results, which empties the list without
                // throwing.
                foreach (var l_businessPartner in u_ResultValueOfArrayOfBusinessPartner.data.Items ?? Enumerable.Empty<OBERONServiceGen2.BusinessPartner>())
                {
                    DocumentBusinessPartner l_DocumentBusinessPartner = new DocumentBusinessPartner();

                    // The conversion goes through the engine's RunTimeData.BusinessPartnerFeatures
                    // instance rather than calling on this object directly.
                    _AppEngine.RunTimeData.BusinessPartnerFeatures.z_FromWsBusinessPartnerToDocumentBusinessPartner(l_businessPartner, ref l_DocumentBusinessPartner);

                    Document_BusinessPartner_List.Add(l_DocumentBusinessPartner);
                }

                // With 0 or more than 1 result, Document_BusinessPartner_Selected keeps its
                // earlier value.
                if (Document_BusinessPartner_List.Count == 1)
                {
                    Document_BusinessPartner_Selected = Document_BusinessPartner_List[0];                   
                }

                l_Exception.Result = true;

                return l_Exception;
            }
            catch (Exception l_Ex)
            {
                // The wrapped message quotes the original exception text, for example a null
                // dereference during conversion. The key is 0, unlike the lookup failures.
                l_Exception = ZalvonoException.Get(
                    u_Text: string.Format("Chyba pri konverzii obchodných partnerov. '{0}'",
                        l_Ex.Message),
                    u_Key: 0);

                // The log entry uses the Message of the newly built exception, not the raw one.
                _AppEngine.TrackError(u_Ex: l_Ex, u_TraceEventType: TraceEventType.Error, u_ErrID: 2, u_Message: "BusinessPartnerFeatures - z_FromWSBusinessPartnerToDocumentBusinessPartner error: " + l_Exception.Message + ".");

                return l_Exception;
            }
        }

        /// <summary>
        /// Works like the document list converter but fills BusinessPartner_List, and each partner
        /// also gets its branches. The per-item converter swallows its own errors, so a bad item is
        /// still added partly filled.
        /// </summary>
        private ZalvonoException z_FromWSBusinessPartnerToBusinessPartner_List(ResultValueOfBusinessPartnersFindDataWqcPyoq7 u_ResultValueOfArrayOfBusinessPartner)
        {
            ZalvonoException l_Exception = ZalvonoException.GetDefault();

            try
            {
                // Keeps the existing collection when there is one, so UI bindings stay attached
                // across lookups.
                if (BusinessPartner_List == null)
                {
                    BusinessPartner_List = new ObservableCollection<BusinessPartner>();
                }
                else if (BusinessPartner_List.Count != 0)
                {
                    BusinessPartner_List.Clear();
                }

                // Each service partner becomes a new shared partner. For example, 2 items produce
                // 2 list entries in the service's order.
                foreach (var l_businessPartner in u_ResultValueOfArrayOfBusinessPartner.data.Items ?? Enumerable.Empty<OBERONServiceGen2.BusinessPartner>())
                {
                    BusinessPartner l_BusinessPartner = new BusinessPartner();

                    // Conversion goes through the engine's shared BusinessPartnerFeatures
                    // instance, as in the document list converter.
                    _AppEngine.RunTimeData.BusinessPartnerFeatures.z_FromWSBusinessPartnerToBusinessPartner(l_businessPartner, ref l_BusinessPartner);

                    BusinessPartner_List.Add(l_BusinessPartner);
                }

                // Exactly one result selects it automatically. Otherwise the user's earlier
                // selection stays in place.
                if (BusinessPartner_List.Count == 1)
                {
                    BusinessPartner_Selected = BusinessPartner_List[0];
                }

                l_Exception.Result = true;

                return l_Exception;
            }
            catch (Exception l_Ex)
            {
                // This failure reaches BusinessPartner_Find, which returns it unchanged because
                // its Result is not true.
                l_Exception = ZalvonoException.Get(
                    u_Text: string.Format("Chyba pri konverzii obchodných partnerov. '{0}'",
                        l_Ex.Message),
                    u_Key: 0);

                _AppEngine.TrackError(u_Ex: l_Ex, u_TraceEventType: TraceEventType.Error, u_ErrID: 2, u_Message: "BusinessPartnerFeatures - z_FromWSBusinessPartnerToBusinessPartner error: " + l_Exception.Message + ".");

                return l_Exception;
            }
        }

        #region IDisposable Support
        /// <summary>
        /// The disposing argument is not consulted. The only effect is flipping disposedValue once.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        /// <summary>
        /// Runs the shared dispose logic, then tells the runtime not to finalize this object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        #endregion
    }
}
