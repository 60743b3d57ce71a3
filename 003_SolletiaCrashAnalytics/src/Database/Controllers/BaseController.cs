/*
 * Base for database controllers: it keeps the LogEngine passed in, and getClassName returns the
 * runtime subclass name, such as CrashAnalyticsController.
 */
using Solletia.CrashAnalytics.AppEngine;

namespace Solletia.CrashAnalytics.Database.Controllers
{
    public class BaseController
    {       
        public LogEngine _AppEngine = null;

        public BaseController(LogEngine u_AppEngine)
        {
            _AppEngine = u_AppEngine;
        }

        protected string getClassName()
        {
            return GetType().UnderlyingSystemType.Name;
        }
    }
}
