/*
 * Holds the app's runtime state for one session: one object per business area (stock, inventory,
 * units, serial numbers, shipping, receive and release notes and their items, orders received,
 * business partners, item prices), plus web service settings, service version, company info and QR
 * code data, each behind a read/write property. The constructor stores the engine and then calls
 * Clear, which builds fresh instances and hands most of them that engine. Screens tell each other
 * what to refresh through the DataChanges event, which OnDataChanges raises with a value naming
 * the change. Dispose runs once and drops the engine reference.
 */
using IXVOTRO.AppEngine.AppConfiguration;
using IXVOTRO.AppEngine.AppEngineClasses.RunTimeDataClasses;
using System;
using System.Diagnostics;

namespace IXVOTRO.AppEngine.AppEngineClasses
{
    public class RunTimeData : IDisposable
    {
        #region Variables
        /// <summary>
        /// Used as the prefix of log messages written by this class.
        /// </summary>
        private const string CONST_ClassName = "RunTimeData";
        private AppEngine prp_AppEngine;
        /// <summary>
        /// Read-only from outside the class. Clear resets it to false.
        /// </summary>
        private bool prp_IsBusy;
        private WebServiceSettings prp_WebServiceInfo;
        private ServiceVersionInfo prp_ServiceVersionInfo;
        private CompanyInfo prp_CompanyInfo;
        private StockFeatures prp_StockFeatures;
        private InventoryFeatures prp_InventoryFeatures;
        private StockCardsFeatures prp_StockCardsFeatures;
        private UnitsFeatures prp_UnitsFeatures;
        private SerialNumberFeatures prp_SerialNumberFeatures;
        private ShippingFeatures prp_ShippingFeatures;
        private StockCardsInventoryFeatures prp_StockCardsInventoryFeatures;
        private ReceiveNoteFeatures prp_ReceiveNoteFeatures;
        private ReceiveNoteItemFeatures prp_ReceiveNoteItemFeatures;
        private ReleaseNoteFeatures prp_ReleaseNoteFeatures;
        private ReleaseNoteItemFeatures prp_ReleaseNoteItemFeatures;
        private BusinessPartnerFeatures prp_BusinessPartnerFeatures;
        private Solletia.OBERON.Devices.QRCode.QRCodeData prp_QRCodeData;
        private DocumentItemPriceFeatures prp_DocumentItemPriceFeatures;
        private OrderReceivedFeatures prp_OrderReceivedFeatures;
        private OrderReceivedItemFeatures prp_OrderReceivedItemFeatures;
        private bool disposedValue;
        #endregion

        #region Base Constructor | Destructor
        public RunTimeData(AppEngine u_AppEngine)
        {
            // Clear catches its own exceptions, so this handler logs only failures that happen
            // outside that call.
            try
            {
                prp_AppEngine = u_AppEngine;

                // Clear must run after the engine is stored. Each feature constructor receives the
                // AppEngine property, which reads prp_AppEngine, so the reverse order would pass
                // null.
                Clear();
            }
            catch (Exception _Ex)
            {
                AppEngine.TrackError(_Ex, TraceEventType.Error, (int)AppEngine.enm_LogListBudgets.ApplicationBusiness, string.Format("{0} - Constructor error: {1}.", CONST_ClassName, _Ex.Message));
            }
        }
        #endregion

        #region Properties
        public AppEngine AppEngine
        {
            get { return prp_AppEngine; }
        }
        public bool IsBusy
        {
            get { return prp_IsBusy; }
        }
        public WebServiceSettings WebServiceInfo
        {
            get { return prp_WebServiceInfo; }
            set { prp_WebServiceInfo = value; }
        }
        public ServiceVersionInfo ServiceVersionInfo
        {
            get { return prp_ServiceVersionInfo; }
            set { prp_ServiceVersionInfo = value; }
        }
        public CompanyInfo CompanyInfo
        {
            get { return prp_CompanyInfo; }
            set { prp_CompanyInfo = value; }
        }
        public StockFeatures StockFeatures
        {
            get { return prp_StockFeatures; }
            set { prp_StockFeatures = value; }
        }
        public InventoryFeatures InventoryFeatures
        {
            get { return prp_InventoryFeatures; }
            set { prp_InventoryFeatures = value; }
        }
        public StockCardsFeatures StockCardsFeatures
        {
            get { return prp_StockCardsFeatures; }
            set { prp_StockCardsFeatures = value; }
        }
        public UnitsFeatures UnitsFeatures
        {
            get { return prp_UnitsFeatures; }
            set { prp_UnitsFeatures = value; }
        }
        public SerialNumberFeatures SerialNumberFeatures
        {
            get { return prp_SerialNumberFeatures; }
            set { prp_SerialNumberFeatures = value; }
        }
        public ShippingFeatures ShippingFeatures
        {
            get { return prp_ShippingFeatures; }
            set { prp_ShippingFeatures = value; }
        }
        public StockCardsInventoryFeatures StockCardsInventoryFeatures
        {
            get { return prp_StockCardsInventoryFeatures; }
            set { prp_StockCardsInventoryFeatures = value; }
        }
        public ReceiveNoteFeatures ReceiveNoteFeatures
        {
            get { return prp_ReceiveNoteFeatures; }
            set { prp_ReceiveNoteFeatures = value; }
        }
        public ReceiveNoteItemFeatures ReceiveNoteItemFeatures
        {
            get { return prp_ReceiveNoteItemFeatures; }
            set { prp_ReceiveNoteItemFeatures = value; }
        }
        public ReleaseNoteFeatures ReleaseNoteFeatures
        {
            get { return prp_ReleaseNoteFeatures; }
            set { prp_ReleaseNoteFeatures = value; }
        }
        public ReleaseNoteItemFeatures ReleaseNoteItemFeatures
        {
            get { return prp_ReleaseNoteItemFeatures; }
            set { prp_ReleaseNoteItemFeatures = value; }
        }
        public BusinessPartnerFeatures BusinessPartnerFeatures
        {
            get { return prp_BusinessPartnerFeatures; }
            set { prp_BusinessPartnerFeatures = value; }
        }
        public Solletia.OBERON.Devices.QRCode.QRCodeData QRCodeData
        {
            get { return prp_QRCodeData; }
            set { prp_QRCodeData = value; }
        }
        public DocumentItemPriceFeatures DocumentItemPriceFeatures
        {
            get { return prp_DocumentItemPriceFeatures; }
            set { prp_DocumentItemPriceFeatures = value; }
        }
        public OrderReceivedFeatures OrderReceivedFeatures
        {
            get { return prp_OrderReceivedFeatures; }
            set { prp_OrderReceivedFeatures = value; }
        }
        public OrderReceivedItemFeatures OrderReceivedItemFeatures
        {
            get { return prp_OrderReceivedItemFeatures; }
            set { prp_OrderReceivedItemFeatures = value; }
        }
        #endregion

        #region Clear
        /// <summary>
        /// Replaces every feature object with a new instance and discards its previous state. Code
        /// that kept a reference to an old instance still holds the stale object and sees no later
        /// changes.
        /// </summary>
        public void Clear()
        {
            try
            {
                z_Dispose();

                prp_IsBusy = false;
                // Web service settings are rebuilt on every Clear. Values assigned through the
                // WebServiceInfo setter are lost.
                prp_WebServiceInfo = new WebServiceSettings(AppEngine);
                // ServiceVersionInfo is created only when it is missing. It is the one object that
                // keeps its state across repeated Clear calls.
                if (prp_ServiceVersionInfo == null) prp_ServiceVersionInfo = new ServiceVersionInfo(AppEngine);
                // CompanyInfo and QRCodeData are built without the engine, unlike the other
                // feature objects.
                prp_CompanyInfo = new CompanyInfo();
                prp_InventoryFeatures = new InventoryFeatures(AppEngine);
                prp_StockCardsFeatures = new StockCardsFeatures(AppEngine);
                prp_UnitsFeatures = new UnitsFeatures(AppEngine);
                prp_SerialNumberFeatures = new SerialNumberFeatures(AppEngine);
                prp_StockCardsInventoryFeatures = new StockCardsInventoryFeatures(AppEngine);
                prp_ReceiveNoteFeatures = new ReceiveNoteFeatures(AppEngine);
                prp_ReceiveNoteItemFeatures = new ReceiveNoteItemFeatures(AppEngine);
                prp_ReleaseNoteFeatures = new ReleaseNoteFeatures(AppEngine);
                prp_ReleaseNoteItemFeatures = new ReleaseNoteItemFeatures(AppEngine);
                prp_OrderReceivedFeatures = new OrderReceivedFeatures(AppEngine);
                prp_OrderReceivedItemFeatures = new OrderReceivedItemFeatures(AppEngine);
                prp_StockFeatures = new StockFeatures(AppEngine);
                prp_BusinessPartnerFeatures = new BusinessPartnerFeatures(AppEngine);
                prp_QRCodeData = new Solletia.OBERON.Devices.QRCode.QRCodeData();
                prp_DocumentItemPriceFeatures = new DocumentItemPriceFeatures(AppEngine);
                prp_ShippingFeatures = new ShippingFeatures(AppEngine);
            }
            catch (Exception _Ex)
            {
                // A failure is written only to the console. Assignments after the constructor that
                // threw are skipped, so those fields keep their previous objects, or stay null on
                // the first call.
                Console.WriteLine(_Ex.Message);
            }
        }
        #endregion

        #region DataChanges
        /// <summary>
        /// Carries a single value that tells DataChanges subscribers what changed.
        /// </summary>
        public class cls_DataChangesEventArgs : EventArgs
        {
            /// <summary>
            /// Values are not unique: the ReleaseNotes_* and ReceiveNotes_* members share 1, 2 and
            /// 4. A test such as == ReleaseNotes_Load is therefore also true for ReceiveNotes_Load,
            /// and a handler must know from its own context which screen the value refers to.
            /// </summary>
            public enum enm_DataChangeEvidence
            {
                None = 0,
                ReleaseNotes_RefreshListView = 1,
                ReleaseNotes_Load = 2,
                ReleaseNotes_Item_RefreshControls = 4,

                ReceiveNotes_RefreshListView = 1,
                ReceiveNotes_Load = 2,
                ReceiveNotes_Item_RefreshControls = 4,

                ReleaseNote_BusinessPartner = 5,

                OrdersReceived_RefreshListView = 10,
                OrdersReceived_Load = 11
            }
            public enm_DataChangeEvidence DataChangeEvidence { get; set; }
            public cls_DataChangesEventArgs(enm_DataChangeEvidence DataChangeEvidence)
            {
                this.DataChangeEvidence = DataChangeEvidence;
            }

        }
        public delegate void DataChangesEventHandler(cls_DataChangesEventArgs DataChangesEventArgs);
        public event DataChangesEventHandler DataChanges;
        /// <summary>
        /// Invokes the subscribers synchronously on the caller's thread. With no subscribers it
        /// does nothing. An exception thrown by a handler is swallowed, and handlers later in the
        /// invocation list are then not called.
        /// </summary>
        public virtual void OnDataChanges(cls_DataChangesEventArgs DataChangesEventArgs)
        {
            try
            {
                DataChanges?.Invoke(DataChangesEventArgs);
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region IDisposable | ~RunTimeData()
        /// <summary>
        /// The disposedValue guard makes second and later calls do nothing. The engine reference is
        /// cleared but the engine itself is not disposed here, and afterwards the AppEngine
        /// property returns null.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                try
                {
                    z_Dispose();
                    prp_AppEngine = null;
                }
                catch (Exception)
                {
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        private void z_Dispose()
        {
        }
        #endregion
    }
}
