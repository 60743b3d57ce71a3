/*
 * Opens one SQLite connection at DatabasePath, makes sure the crashanalytics table exists, and
 * exposes a CrashAnalyticsController built on that same connection. The constructor runs these
 * steps in order, so the table is created before the controller that reads and writes it. Failures
 * in table or controller setup are logged through the LogEngine and swallowed, so a constructed
 * Connector may still have a null CrashAnalyticsController. Only a failure while opening the
 * connection escapes, as a generic exception.
 */
using System;
using System.IO;
using Solletia.CrashAnalytics.AppEngine;
using Solletia.CrashAnalytics.Database.Controllers;
using SQLite;

namespace Solletia.CrashAnalytics.Database
{
    public class Connector
    {
        /// <summary>
        /// Názov databázy.
        /// </summary>
        private const string CONST_DATABASE_NAME = "crashanalytics.db";

        /// <summary>
        /// Cesta k súboru databázy. Predvolená je crashanalytics.db v LocalApplicationData; program
        /// alebo test ju môže zmeniť pred vytvorením Connector-a.
        /// </summary>
        public static string DatabasePath { get; set; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), CONST_DATABASE_NAME);

        /// <summary>
        /// Objekt pripojenia na databázu.
        /// </summary>
        private readonly SQLiteConnection lc_databaseConnection;

        /// <summary>
        /// AppEngine.
        /// </summary>
        private LogEngine _AppEngine;

        /// <summary>
        /// Controller logu.
        /// </summary>
        private CrashAnalyticsController prp_CrashAnalyticsController;

        /// <summary>
        /// Konštruktor.
        /// </summary>
        /// <param name="u_AppEngine"></param>
        public Connector(LogEngine u_AppEngine)
        {
            try
            {
                // Assigned first because the catch blocks in Tables_Initialize and
                // Controllers_Initialize log through it.
                _AppEngine = u_AppEngine;
                // ReadWrite with Create opens the file or creates it if absent. FullMutex puts
                // SQLite in serialized mode, so the shared connection tolerates calls from several
                // threads. The true argument stores DateTime values as ticks, which sets how
                // TelemetryDate is persisted.
                var SQLString = new SQLiteConnectionString(DatabasePath, SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.Create | SQLiteOpenFlags.FullMutex, true);
                lc_databaseConnection = new SQLiteConnection(SQLString);
                Tables_Initialize();
                Controllers_Initialize();
            }
            catch (Exception)
            {
               // The original exception is not attached, so the caller sees only this generic
               // message.
               throw new Exception("Error in creating database connection.");
            }
        }

        /// <summary>
        /// Controller log.
        /// </summary>
        public CrashAnalyticsController CrashAnalyticsController { get => prp_CrashAnalyticsController; set => prp_CrashAnalyticsController = value; }

        /// <summary>
        /// Inicializácia databázových tabuliek.
        /// </summary>
        private void Tables_Initialize()
        {
            try
            {
                lc_databaseConnection.CreateTable<Models.CrashAnalytics>();
            }
            catch (Exception ex)
            {
                _AppEngine.LogAnalytics(ex, string.Format("{0} - Tables_Initialize: CrashAnalytics.", ex.Message), LogEngine.enm_LogTraceEventNumber.Application);
            }
        }

        /// <summary>
        /// Inicializácia controllerov.
        /// </summary>
        private void Controllers_Initialize()
        {
            try
            {
                // The controller gets the same connection the table was created on.
                prp_CrashAnalyticsController = new CrashAnalyticsController(_AppEngine, lc_databaseConnection);
            }
            catch (Exception ex)
            {
                _AppEngine.LogAnalytics(ex, string.Format("{0} - Controllers_Initialize: CrashAnalyticsController.", ex.Message), LogEngine.enm_LogTraceEventNumber.Application);
            }
        }
    }
}
