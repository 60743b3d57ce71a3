/*
 * Holds the app engine's shipping state and converts shipping data between the OBERONServiceGen2
 * web-service types and the local shared types. Stock_GetPackageTypesList fetches package types
 * and z_ConvertPackageTypesData turns them into PackageTypeList, which ValidatePackages then
 * checks. ShippingDocumentType must be set before SetSelectedPackage or DeletePackage is called,
 * because it decides whether they work on the selected release note or the selected order
 * received, both reached through _AppEngine.RunTimeData. From_WsDocumentShipping and
 * From_WsPackage fill local documents from service replies, and To_Ws_DocumentShipping builds the
 * service form in the other direction. Exceptions inside these operations are caught and logged
 * through TrackError instead of being thrown.
 */
using Solletia.Basic.Exceptions;
using Solletia.OBERON.Shared.Common.Document;
using Solletia.OBERON.Shared.Common.Shipping;
using Solletia.OBERON.Shared.Stock;
using Solletia.OBERON.Stock.OrderReceived;
using Solletia.OBERON.Stock.ReleaseNotes;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace IXVOTRO.AppEngine.AppEngineClasses.RunTimeDataClasses
{
    /// <summary>
    /// Shipping part of the run-time data; _AppEngine and getClassName come from BaseFeatures, and
    /// Dispose releases nothing.
    /// </summary>
    public class ShippingFeatures : BaseFeatures,IDisposable
    {
        /// <summary>
        /// While this is None, SetSelectedPackage and DeletePackage change nothing and still report
        /// success.
        /// </summary>
        public ShippingFeatures.enm_ShippingDocumentType ShippingDocumentType = ShippingFeatures.enm_ShippingDocumentType.None;
        /// <summary>
        /// Stays null until package types are first converted; ValidatePackages gives the same
        /// failure for null as for an empty list.
        /// </summary>
        private List<PackageType> prp_PackageTypeList = null;

        /// <summary>
        /// Set by the first Dispose call, so later calls do nothing more.
        /// </summary>
        private bool disposedValue;

        /// <summary>
        /// Needs an AppEngine, because every service call, lookup and log entry here goes through
        /// it.
        /// </summary>
        public ShippingFeatures(AppEngine u_AppEngine) : base(u_AppEngine) 
        {
         
        }

        /// <summary>
        /// The setter replaces the whole list, but z_ConvertPackageTypesData clears and refills an
        /// existing list, so a caller holding the old reference sees the new contents.
        /// </summary>
        public List<PackageType> PackageTypeList
        {
            get { return this.prp_PackageTypeList; }
            set { this.prp_PackageTypeList = value; }
        }

        /// <summary>
        /// Set by SetSelectedPackage to the package with the given GUID, or to null when no package
        /// in the list has it.
        /// </summary>
        public Package Package_Selected { get; set; }

        public MovementDocument_Type.enm_MovementTypes MovementType { get; set; }



        //..
        #region Functions
        //..
        public ZalvonoException Stock_GetPackageTypesList()
        {
            ZalvonoException oZalvonoEx = ZalvonoException.GetDefault();
            try
            {
                OBERONServiceGen2.ResultValueOfArrayOfPackageType6h9ASQ1M oWsResultValue = new OBERONServiceGen2.ResultValueOfArrayOfPackageType6h9ASQ1M();

                // The service client fills oWsResultValue through the ref argument; a failed
                // call's result object is handed straight back to the caller.
                oZalvonoEx = _AppEngine.WebServiceClient.Stock_ShippingPackageType_List(ref oWsResultValue);
                if (oZalvonoEx.Result == false) { return oZalvonoEx; }
                //..
                if (oWsResultValue == null)
                {
                    oZalvonoEx = ZalvonoException.Get("Pri komunikácii s webovou službou došlo ku chybe, neboli načítané druhy balíčkov.");
                    return oZalvonoEx;
                }
                //..
                if (oWsResultValue?.data?.Length == 0)
                {
                    // An empty array ends here with success and leaves PackageTypeList as it was.
                    // A null data array does not match, since null == 0 is false, so it goes on to
                    // the conversion, which clears the list.
                    oZalvonoEx.Result = true;
                    return oZalvonoEx;
                }
                //..
                oZalvonoEx = z_ConvertPackageTypesData(oWsResultValue);
                // A failed conversion is passed on as it is; the list may already be cleared or
                // partly filled by then.
                if (oZalvonoEx.Result == false) { return oZalvonoEx; }
                //..
                oZalvonoEx.Result = true;
                return oZalvonoEx;
            }
            catch (Exception ex)
            {
                // The exception is logged, then its message becomes the returned failure.
                this._AppEngine.TrackError(ex, TraceEventType.Error, 2, getClassName() + " - Stock_GetPackageTypesList error: " +
                    ex.Message + ".");
                oZalvonoEx = ZalvonoException.Get(ex.Message);
            }
            //..
            return oZalvonoEx;
        }
        //..
        //..Control Packages
        public ZalvonoException ValidatePackages()
        {
            ZalvonoException oZalvonoEx = ZalvonoException.GetDefault();
            try
            {
                // Only checks that Stock_GetPackageTypesList has loaded at least one package type;
                // the individual entries are not checked.
                if (this.PackageTypeList == null)
                {
                    oZalvonoEx = ZalvonoException.Get("Nie sú k dispozícii žiadne typy balíkov. Vytvorte aspoň jeden typ balíka v číselníku a reštartujte webovú službu.");
                    return oZalvonoEx;
                }
                //..
                if (this.PackageTypeList.Count == 0)
                {
                    oZalvonoEx = ZalvonoException.Get("Nie sú k dispozícii žiadne typy balíkov. Vytvorte aspoň jeden typ balíka v číselníku a reštartujte webovú službu.");
                    return oZalvonoEx;
                }
                //..
                oZalvonoEx.Result = true;
            }
            catch (Exception ex)
            {
                 // The exception is only logged; the object from GetDefault is returned without
                 // Result being set to true here.
                 _AppEngine.TrackError(ex, TraceEventType.Error, 1, string.Format("{0} - ValidatePackages error: {1}.", getClassName(), ex.Message));
            }
            //..
            return oZalvonoEx;
        }

        public ZalvonoException SetSelectedPackage(string u_PackageGUID)
        {
            var oZalvonoEx = ZalvonoException.GetDefault();
            try
            {
                // No case handles None, so for None the method skips the lookup and still reports
                // success.
                switch (this.ShippingDocumentType)
                {
                    case enm_ShippingDocumentType.ReleaseNote:
                        // The null-conditional chain skips the search when the selected document,
                        // its shipping, its packaging or its package list is missing, and
                        // Package_Selected keeps its old value.
                        if (_AppEngine.RunTimeData.ReleaseNoteFeatures.ReleaseNote_Selected?.DocumentShipping?.DocumentPackaging?.Packages != null)
                        {
                            ReleaseNote oReleaseNote = _AppEngine.RunTimeData.ReleaseNoteFeatures.ReleaseNote_Selected;
                            // FirstOrDefault gives the first package whose GUID matches, or null,
                            // so an unknown GUID clears the selection while Result still becomes
                            // true.
                            Package_Selected = oReleaseNote?.DocumentShipping?.DocumentPackaging?.Packages.FirstOrDefault(x => x.GUID == u_PackageGUID);
                        }
                        break;
                    case enm_ShippingDocumentType.OrderReceived:
                        if (_AppEngine.RunTimeData.OrderReceivedFeatures.OrderReceived_Selected?.DocumentShipping?.DocumentPackaging?.Packages != null)
                        {
                            OrderReceived oOrderReceived = _AppEngine.RunTimeData.OrderReceivedFeatures.OrderReceived_Selected;
                            // Same lookup as the release-note branch, on the selected order
                            // received.
                            Package_Selected = oOrderReceived?.DocumentShipping?.DocumentPackaging?.Packages.FirstOrDefault(x => x.GUID == u_PackageGUID);
                        }
                        break;
                }
                //..
                oZalvonoEx.Result = true;
            }
            catch (Exception ex)
            {
                 _AppEngine.TrackError(ex, TraceEventType.Error, 1, string.Format("{0} - SetSelectedPackage error: {1}.", getClassName(), ex.Message));
            }
            //..
            return oZalvonoEx;
        }

        /// <summary>
        /// Removes one package by GUID from the selected document picked by ShippingDocumentType
        /// and fails only when the package list exists but holds no such GUID.
        /// </summary>
        public ZalvonoException DeletePackage(string u_PackageGUID)
        {
            ZalvonoException oZalvonoEx = ZalvonoException.GetDefault();
            try
            {
                int iIndex = -1;
                switch (this.ShippingDocumentType)
                {
                    case enm_ShippingDocumentType.ReleaseNote:
                        if (_AppEngine.RunTimeData.ReleaseNoteFeatures.ReleaseNote_Selected?.DocumentShipping?.DocumentPackaging?.Packages != null)
                        {
                            // IndexOf is given the first package with that GUID, so only one of
                            // several packages sharing a GUID is removed per call. When none
                            // matches, FirstOrDefault yields null and IndexOf of null returns -1
                            // unless the list itself holds a null entry.
                            iIndex = _AppEngine.RunTimeData.ReleaseNoteFeatures.ReleaseNote_Selected.DocumentShipping.DocumentPackaging.Packages.IndexOf(
                                            _AppEngine.RunTimeData.ReleaseNoteFeatures.ReleaseNote_Selected?.DocumentShipping?
                                            .DocumentPackaging?.Packages.Where(x => x.GUID == u_PackageGUID).FirstOrDefault());

                            if (iIndex != -1)
                            {
                                _AppEngine.RunTimeData.ReleaseNoteFeatures.ReleaseNote_Selected?.DocumentShipping?.DocumentPackaging?.Packages.RemoveAt(iIndex);
                            }
                            else
                            {
                                // A GUID not in the list is the only failure; a missing document
                                // or package list falls through to success.
                                oZalvonoEx = ZalvonoException.Get("Balík sa nenašiel.");
                                return oZalvonoEx;
                            }
                        } 
                        break;
                    case enm_ShippingDocumentType.OrderReceived:
                        if (_AppEngine.RunTimeData.OrderReceivedFeatures.OrderReceived_Selected?.DocumentShipping?.DocumentPackaging?.Packages != null)
                        {
                            // Same search and removal as the release-note branch, on the selected
                            // order received.
                            iIndex = _AppEngine.RunTimeData.OrderReceivedFeatures.OrderReceived_Selected.DocumentShipping.DocumentPackaging.Packages.IndexOf(
                                            _AppEngine.RunTimeData.OrderReceivedFeatures.OrderReceived_Selected?.DocumentShipping?
                                            .DocumentPackaging?.Packages.Where(x => x.GUID == u_PackageGUID).FirstOrDefault());

                            if (iIndex != -1)
                            {
                                _AppEngine.RunTimeData.OrderReceivedFeatures.OrderReceived_Selected?.DocumentShipping?.DocumentPackaging?.Packages.RemoveAt(iIndex);
                            }
                            else
                            {
                                oZalvonoEx = ZalvonoException.Get("Balík sa nenašiel.");
                                return oZalvonoEx;
                            }
                        }
                        break;
                }
                //..
                oZalvonoEx.Result = true;
            }
            catch (Exception ex)
            {
                 _AppEngine.TrackError(ex, TraceEventType.Error, 1, string.Format("{0} - DeletePackage error: {1}.", getClassName(), ex.Message));
            }
            //..
            return oZalvonoEx;
        }
        //..
        #endregion
        //..
        #region OBERONWebService - Conversions
        //..
        private ZalvonoException z_ConvertPackageTypesData(OBERONServiceGen2.ResultValueOfArrayOfPackageType6h9ASQ1M u_PackageTypesData)
        {
            ZalvonoException oZalvonoEx = ZalvonoException.GetDefault();
            try
            {
                // Whatever was loaded earlier is discarded first, so after a full pass the list
                // holds only this reply's types, or none when data is null.
                if (this.PackageTypeList == null)
                {
                    this.PackageTypeList = new List<PackageType>();
                }
                else
                {
                    if (this.PackageTypeList.Count != 0)
                    {
                        this.PackageTypeList.Clear();
                    }
                }
                //..
                foreach (OBERONServiceGen2.PackageType u_WsPackageType in u_PackageTypesData?.data ?? Enumerable.Empty<OBERONServiceGen2.PackageType>())
                {
                    Solletia.OBERON.Shared.Common.Shipping.PackageType oPackageType = new Solletia.OBERON.Shared.Common.Shipping.PackageType();
                    // Conversion runs through the instance in RunTimeData.ShippingFeatures, while
                    // the result is added to this instance's list.
                    this._AppEngine.RunTimeData.ShippingFeatures.From_Ws_PackageType(u_WsPackageType, ref oPackageType);
                    this.PackageTypeList.Add(oPackageType);
                }
                //..
                oZalvonoEx.Result = true;
                return oZalvonoEx;
            }
            catch (Exception ex)
            {
                this._AppEngine.TrackError(ex, TraceEventType.Error, 2, getClassName() + " - z_ConvertPackageTypesData error: " +
                    ex.Message + ".");
                // The exception message is wrapped into a conversion failure for the caller.
                oZalvonoEx = ZalvonoException.Get(string.Format("Chyba pri konverzii typov balíčkov '{0}'", ex.Message));
            }
            return oZalvonoEx;
        }

        /// <summary>
        /// Merges a service DocumentShipping into a local one and creates the target when it is
        /// null. A null source leaves the target as passed, even a null one. Packages are appended
        /// rather than replaced, so existing packages stay and the converted ones follow; after an
        /// exception the ones already added also stay.
        /// </summary>
        internal void From_WsDocumentShipping(OBERONServiceGen2.DocumentShipping u_WSDocumentShipping, ref DocumentShipping urf_DocumentShipping)
        {
            try
            {
                if (u_WSDocumentShipping != null)
                {
                    if (urf_DocumentShipping == null)
                        urf_DocumentShipping = new DocumentShipping();
                    //..
                    if (!string.IsNullOrEmpty(u_WSDocumentShipping.TransportationTechnique))
                    {
                        // A null or empty technique from the service keeps the value already on
                        // the target.
                        urf_DocumentShipping.TransportationTechnique = u_WSDocumentShipping.TransportationTechnique;
                    }

                    //..
                    foreach (OBERONServiceGen2.Package u_WSPackage in u_WSDocumentShipping.Packaging ?? Enumerable.Empty<OBERONServiceGen2.Package>())
                    {
                        Package oPackage = new Package();
                        this.From_WsPackage(u_WSPackage, ref oPackage);

                        // DocumentPackaging is used as the DocumentShipping supplies it; only its
                        // Packages list is created here, and only when a package arrives, so a
                        // reply without packaging leaves Packages null.
                        if(urf_DocumentShipping.DocumentPackaging.Packages == null)
                        {
                            urf_DocumentShipping.DocumentPackaging.Packages = new List<Package>();
                        }

                        urf_DocumentShipping.DocumentPackaging.Packages.Add(oPackage);
                    }
                }
            }
            catch (Exception ex)
            {
                 _AppEngine.TrackError(ex, TraceEventType.Error, 1, string.Format("{0} - From_WsDocumentShipping: {1}.", getClassName(), ex.Message));
            }
        }

        /// <summary>
        /// Copies five package fields onto urf_Package and creates it when null; a null source
        /// leaves urf_Package as passed. GUID is not among the copied fields.
        /// </summary>
        internal void From_WsPackage(OBERONServiceGen2.Package u_WSPackage, ref Package urf_Package)
        {
            try
            {
                if (u_WSPackage != null)
                {
                    if (urf_Package == null)
                        urf_Package = new Package();
                    //..
                    urf_Package.PackageType = u_WSPackage.PackageType;
                    urf_Package.Notice = u_WSPackage.Notice;
                    urf_Package.Quantity = u_WSPackage.Quantity;
                    urf_Package.Dimensions = u_WSPackage.Dimensions;
                    urf_Package.WeightTotal = u_WSPackage.WeightTotal;
                }
            }
            catch (Exception ex)
            {
                 _AppEngine.TrackError(ex, TraceEventType.Error, 1, string.Format("{0} - From_WsPackage: {1}.", getClassName(), ex.Message));
            }
        }

        /// <summary>
        /// Copies only Name onto a package type the caller has already created; its other fields
        /// keep their defaults.
        /// </summary>
        private void From_Ws_PackageType(OBERONServiceGen2.PackageType u_WsPackageType, ref Solletia.OBERON.Shared.Common.Shipping.PackageType urf_PackageType)
        {
            try
            {
                urf_PackageType.Name = u_WsPackageType.Name;
            }
            catch (Exception ex)
            {
                 _AppEngine.TrackError(ex, TraceEventType.Error, 1, string.Format("{0} - From_Ws_PackageType: {1}.", getClassName(), ex.Message));
            }
        }


        /// <summary>
        /// Fills a service DocumentShipping from a local one and creates the target when null. If
        /// u_DocumentShipping or its DocumentPackaging is null, the exception is caught and logged,
        /// and the target keeps whatever was set up to that point.
        /// </summary>
        internal void To_Ws_DocumentShipping(DocumentShipping u_DocumentShipping, ref OBERONServiceGen2.DocumentShipping urf_DocumentShipping)
        {
            try
            {
                if (urf_DocumentShipping == null)
                    urf_DocumentShipping = new OBERONServiceGen2.DocumentShipping();
                //..
                urf_DocumentShipping.TransportationTechnique = u_DocumentShipping.TransportationTechnique;

                //Packaging
                if (u_DocumentShipping.DocumentPackaging.Packages == null)
                {
                    // With no local package list the method stops after the technique, and
                    // Packaging keeps its earlier value, which is null for a newly created target.
                    return;
                }
                else
                {
                    // The array is sized to the package count, one service entry per local
                    // package. Three packages give an array of length 3.
                    urf_DocumentShipping.Packaging = new OBERONServiceGen2.Package[u_DocumentShipping.DocumentPackaging.Packages.Count()];
                    for (int i = 0; i < u_DocumentShipping.DocumentPackaging.Packages.Count(); i++)
                    {
                        // Each call builds fresh entries, so nothing from an earlier Packaging
                        // array is kept, and local package i becomes service entry i. In the
                        // quantity rule below, 0 or a negative value becomes 1, and the int cast
                        // drops any fraction, so 3.9 is sent as 3.
                        urf_DocumentShipping.Packaging[i] = new OBERONServiceGen2.Package();
                        // Each local package is sent with the quantity it holds. A package made
                        // in the app holds none and is sent as a single unit.
                        urf_DocumentShipping.Packaging[i].Quantity = u_DocumentShipping.DocumentPackaging.Packages[i].Quantity > 0 ? (int)u_DocumentShipping.DocumentPackaging.Packages[i].Quantity : 1;
                        urf_DocumentShipping.Packaging[i].PackageType = u_DocumentShipping.DocumentPackaging.Packages[i].PackageType;
                        urf_DocumentShipping.Packaging[i].WeightTotal = u_DocumentShipping.DocumentPackaging.Packages[i].WeightTotal;
                        urf_DocumentShipping.Packaging[i].Dimensions = u_DocumentShipping.DocumentPackaging.Packages[i].Dimensions;
                        urf_DocumentShipping.Packaging[i].Notice = u_DocumentShipping.DocumentPackaging.Packages[i].Notice;
                    }
                }

            }
            catch (Exception ex)
            {
                 _AppEngine.TrackError(ex, TraceEventType.Error, 1, string.Format("{0} - To_Ws_DocumentShipping: {1}.", getClassName(), ex.Message));
            }
        }
        //..
        #endregion
        //..
        #region IDisposable Implementation
        protected virtual void Dispose(bool disposing)
        {
            // The flag makes repeated calls harmless; there are no resources to release whichever
            // way disposing is set.
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            // Do not change this code. Put cleanup code in 'Dispose(bool disposing)' method
            Dispose(disposing: true);
            // Tells the runtime that no finalizer needs to run for this object once Dispose has
            // run.
            GC.SuppressFinalize(this);
        }
        #endregion
        //..
        //..
        public enum enm_ShippingDocumentType
        {
            /// <summary>
            /// None is the default held by ShippingDocumentType; ReleaseNote and OrderReceived pick
            /// which selected document the package methods use.
            /// </summary>
            None
            , ReleaseNote
            , OrderReceived
        }
    }
    //..
}
