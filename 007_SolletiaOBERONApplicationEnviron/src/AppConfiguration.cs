/*
 * Builds and holds one each of the common settings, stock settings, company data and user info
 * objects for the application. The constructor creates them in a fixed order and passes itself to
 * the common settings as their owner. If any constructor throws, the message is written to the
 * console and the exception is swallowed, so that field and every later one stay null. Only
 * Company can be replaced after construction; the other three are read-only references to the
 * objects created here.
 */
using Solletia.OBERON.Basic.Common.Info;
using System;
using Solletia.OBERON.ApplicationEnvironment.UserInfoPrivileges;

namespace Solletia.OBERON.ApplicationEnvironment
{
    public class AppConfiguration : IDisposable
    {
        private AppConfiguration_Common prp_Common;
        private AppConfiguration_Stock prp_Stock;
        private UserInfo prp_UserInfo;
        private Company prp_Company;


        public AppConfiguration()
        {
            try
            {
                // The owner reference is handed over while this object is still being built, so
                // Stock, Company and UserInfo are still null at that moment.
                prp_Common = new AppConfiguration_Common(this);
                prp_Stock = new AppConfiguration_Stock();
                prp_Company = new Company();
                prp_UserInfo = new UserInfo();
            }
            catch (Exception ex)
            {
                // Construction never fails outward; callers can get null from any getter whose
                // object was not reached before the exception.
                Console.WriteLine("AppConfiguration constructor Error " + ex.Message);
            }
        }

        public AppConfiguration_Common Common
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return prp_Common;
            }

        }

        public AppConfiguration_Stock Stock
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return prp_Stock;
            }

        }

        public UserInfo UserInfo
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return prp_UserInfo;
            }
        }

        public Company Company
        {
            get
            {
                return prp_Company;
            }
            set
            {
                prp_Company = value;
            }
        }




        #region "IDisposable Support"
        private bool disposedValue = false; // To detect redundant calls

        /// <summary>
        /// Releases nothing; it only records that disposal ran, so repeated calls have no further
        /// effect.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                }
            }
            disposedValue = true;
        }

        public void Dispose()
        {
            Dispose(true);
        }
        #endregion
    }
}
