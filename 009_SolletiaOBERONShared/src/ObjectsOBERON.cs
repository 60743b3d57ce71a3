using Solletia.OBERON.ApplicationEnvironment;
using Solletia.OBERON.Shared.Common.Company;
using Solletia.OBERON.Shared.Common.Currency;
using Solletia.OBERON.Shared.Common.Units;
using Solletia.OBERON.Shared.Stock;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Solletia.OBERON.Shared
{
    /// <summary>
    /// Číselníky OBERON-u načítané z webovej služby (druhy pohybov, meny, jednotky, pobočky) spolu
    /// s konfiguráciou aplikácie, nad ktorou doklady pracujú.
    /// </summary>
    public class ObjectsOBERON : IDisposable
    {
        private AppConfiguration prp_AppConfiguration;

        public ObjectsOBERON(AppConfiguration u_AppConfiguration)
        {
            prp_AppConfiguration = u_AppConfiguration;
        }

        public AppConfiguration _AppConfiguration { get { return prp_AppConfiguration; } }

        /// <summary>
        /// Všetky druhy pohybov skladových dokladov.
        /// </summary>
        public List<MovementDocument_Type> MovementDocument_Type_List { get; set; }

        /// <summary>
        /// Druhy pohybov pre príjemky: príjem a prevod medzi skladmi.
        /// </summary>
        public List<MovementDocument_Type> MovementDocument_ReceiveType_List
        {
            get
            {
                return (MovementDocument_Type_List ?? Enumerable.Empty<MovementDocument_Type>())
                    .Where(x => x.MovementType == MovementDocument_Type.enm_MovementTypes.Communicate || x.MovementType == MovementDocument_Type.enm_MovementTypes.Outgo_Incoming).ToList();
            }
        }

        /// <summary>
        /// Druhy pohybov pre výdajky: výdaj a prevod medzi skladmi.
        /// </summary>
        public List<MovementDocument_Type> MovementDocument_ReleaseType_List
        {
            get
            {
                return (MovementDocument_Type_List ?? Enumerable.Empty<MovementDocument_Type>())
                    .Where(x => x.MovementType == MovementDocument_Type.enm_MovementTypes.Expenditure || x.MovementType == MovementDocument_Type.enm_MovementTypes.Outgo_Incoming).ToList();
            }
        }

        public List<cls_ForeignCurrencyInfo> Currency_List { get; set; }

        public List<Unit> Unit_List { get; set; }

        public List<Branch> CompanyBranchList { get; set; }

        #region "IDisposable Support"
        private bool disposedValue = false;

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
