/*
 * Keeps the price-selection state for one document item: the chosen price index, the price entry,
 * and a DocumentItem and PriceEngine that this object disposes. Clear releases both and leaves the
 * object usable for new ones, while Dispose releases them once and then does nothing on later
 * calls.
 */
using System;
using System.Diagnostics;
using Solletia.OBERON.Shared.Common.Document;
using static Solletia.OBERON.Shared.Common.Document.PriceEngine;

namespace IXVOTRO.AppEngine.AppEngineClasses.RunTimeDataClasses
{
    public class DocumentItemPriceFeatures : BaseFeatures, IDisposable
    {
        #region Variables
        /// <summary>
        /// Set by the first Dispose call so that later calls skip the release; Clear does not set
        /// it.
        /// </summary>
        bool disposedValue;
        #endregion

        #region Constructors
        public DocumentItemPriceFeatures(AppEngine u_AppEngine) : base(u_AppEngine)
        {
            try
            {
                // Starts at -1 rather than the default 0.
                PriceSelected_Index = -1;
            }
            catch (Exception ex)
            {
                // Errors are logged through the engine rather than rethrown, so construction still
                // completes.
                _AppEngine.TrackError(ex, TraceEventType.Error, 0x1, string.Format("{0} - Constructor error: {1}.", getClassName(), ex.Message));
            }
        }
        #endregion

        #region Properties
        public int PriceSelected_Index { get; set; }
        public stc_PriceItem PriceItem { get; set; }
        public DocumentItem DocumentItem { get; set; }
        public PriceEngine PriceEngine { get; set; }
        #endregion

        #region Public methods
        public void Clear()
        {
            try
            {
                // Each reference is disposed and then set to null, so a second Clear or a later
                // Dispose finds null and skips it.
                if (DocumentItem != null)
                {
                    DocumentItem.Dispose();
                    DocumentItem = null;
                }
                if (PriceEngine != null)
                {
                    PriceEngine.Dispose();
                    PriceEngine = null;
                }
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 0x1, string.Format("{0} - Clear error: {1}.", getClassName(), ex.Message));
            }
        }
        #endregion

        #region Dispose
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (DocumentItem != null)
                {
                    DocumentItem.Dispose();
                    DocumentItem = null;
                }
                if (PriceEngine != null)
                {
                    PriceEngine.Dispose();
                    PriceEngine = null;
                }
                disposedValue = true;
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
