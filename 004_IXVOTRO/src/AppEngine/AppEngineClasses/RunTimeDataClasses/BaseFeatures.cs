/*
 * Common base for the runtime feature classes: it stores the AppEngine given at construction in a
 * protected property that derived classes use.
 */
using System;
using System.Diagnostics;

namespace IXVOTRO.AppEngine.AppEngineClasses.RunTimeDataClasses
{
    public abstract class BaseFeatures
    {
        protected AppEngine _AppEngine { get; set; }
        #region Base Constructor
        public BaseFeatures(AppEngine u_AppEngine)
        {
            try
            {
                _AppEngine = u_AppEngine;
            }
            catch (Exception _Ex)
            {
                _AppEngine.TrackError(_Ex, TraceEventType.Error, (int)AppEngine.enm_LogListBudgets.ApplicationBusiness, string.Format("{0} - BaseFeatures - Constructor: {1}.", getClassName(), _Ex.Message));
            }
        }
        #endregion

        /// <summary>
        /// Returns the runtime type's name, so log messages show the derived class rather than
        /// BaseFeatures.
        /// </summary>
        protected string getClassName()
        {
            return this.GetType().UnderlyingSystemType.Name;
        }
    }
}
