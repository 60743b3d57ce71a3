/*
 * Tracks when each periodic background job (ping, tables, stock cards, active bill open) last ran
 * and tells the worker which jobs are due. Each *_IsTimeOut property compares the seconds elapsed
 * since its last-execute stamp with that job's interval. DelayLastExecute restamps jobs to
 * postpone them. The constructor stamps all four jobs with the current time, so none is due right
 * after creation.
 */
using System;


namespace IXVOTRO.AppEngine.BackgroundWorker
{
    class BackgroundWorkerData
    {
        #region enm_DoWorkType
        public enum enm_DoWorkType : byte
        {
            None = 0,
            Ping = 1,
            Tables = 2,
            StockCards = 3,
            ActiveBillOpen = 5
        }
        #endregion

        #region Properties
        /// <summary>
        /// The intervals are in seconds and are compared with TimeSpan.TotalSeconds against local
        /// DateTime.Now stamps.
        /// </summary>
        public const int CONST_PingInterval = 6;
        public const int CONST_TablesInterval = 10;
        public const int CONST_StockCardsInterval = 30;
        public const int CONST_AciveBillRefreshAfterResume = 900;
        public const int CONST_ActiveBillOpenInterval = 20;

        public enm_DoWorkType DoWorkType { get; set; }

        public DateTime Ping_LastExecute { get; set; }
        public DateTime Tables_LastExecute { get; set; }
        public DateTime StockCards_LastExecute { get; set; }
        public DateTime ActiveBillOpen_LastExecute { get; set; }

        /// <summary>
        /// An unset stamp (default DateTime) is first set to now, so it reads as just run. Example:
        /// stamp 10:00:00, read at 10:00:06 gives 6, which is not greater than 6, so false; at
        /// 10:00:06.5 it is true. The getter never restamps a set value, so a due job keeps
        /// reporting true until its stamp is updated.
        /// </summary>
        public bool Ping_IsTimeOut
        {
            get
            {
                if (Ping_LastExecute == new DateTime()) Ping_LastExecute = DateTime.Now;

                TimeSpan _TimeSpan = new TimeSpan();
                _TimeSpan = DateTime.Now.Subtract(Ping_LastExecute);
                if (_TimeSpan.TotalSeconds > CONST_PingInterval)
                {
                    return true;
                }

                return false;
            }
        }
        /// <summary>
        /// Same rule as Ping_IsTimeOut, with a 10-second interval.
        /// </summary>
        public bool Tables_IsTimeOut
        {
            get
            {
                if (Tables_LastExecute == new DateTime()) Tables_LastExecute = DateTime.Now;

                TimeSpan _TimeSpan = new TimeSpan();
                _TimeSpan = DateTime.Now.Subtract(Tables_LastExecute);
                if (_TimeSpan.TotalSeconds > CONST_TablesInterval)
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Same rule, with a 30-second interval.
        /// </summary>
        public bool StockCards_IsTimeOut
        {
            get
            {
                if (StockCards_LastExecute == new DateTime()) StockCards_LastExecute = DateTime.Now;

                TimeSpan _TimeSpan = new TimeSpan();
                _TimeSpan = DateTime.Now.Subtract(StockCards_LastExecute);

                if (_TimeSpan.TotalSeconds > CONST_StockCardsInterval)
                {
                    return true;
                }

                return false;
            }
        }
        /// <summary>
        /// Same rule, with a 20-second interval.
        /// </summary>
        public bool ActiveBillOpen_IsTimeOut
        {
            get
            {
                if (ActiveBillOpen_LastExecute == new DateTime()) ActiveBillOpen_LastExecute = DateTime.Now;

                TimeSpan _TimeSpan = new TimeSpan();
                _TimeSpan = DateTime.Now.Subtract(ActiveBillOpen_LastExecute);
                if (_TimeSpan.TotalSeconds > CONST_ActiveBillOpenInterval)
                {
                    return true;
                }

                return false;
            }
        }
        #endregion

        #region Constructor
        public BackgroundWorkerData()
        {
            try
            {
                DelayLastExecute(true, true, true);
            }
            catch (Exception) { }
        }
        #endregion

        #region Functions
        /// <summary>
        /// Ping is always restamped; each other job is restamped only when its flag is true.
        /// Example: (false, true, false) postpones ping and stock cards, while tables and active
        /// bill keep their old stamps.
        /// </summary>
        public void DelayLastExecute(bool u_Tables, bool u_StockCards, bool u_ActiveBillOpen)
        {
            try
            {
                Ping_LastExecute = DateTime.Now;

                if (u_Tables) Tables_LastExecute = DateTime.Now;
                if (u_StockCards) StockCards_LastExecute = DateTime.Now;
                if (u_ActiveBillOpen) ActiveBillOpen_LastExecute = DateTime.Now;
            }
            catch (Exception) { }
        }
        #endregion
    }
}
