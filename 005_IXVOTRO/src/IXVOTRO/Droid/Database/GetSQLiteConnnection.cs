/*
 * Android implementation of ISQLiteInterface that opens a SQLite connection on the local database
 * file, which is first copied from the app assets when absent.
 */
using IXVOTRO.SQLite_Database;
using SQLite;
using System;

[assembly: Xamarin.Forms.Dependency(typeof(IXVOTRO.Droid.Database.GetSQLiteConnnection))]

namespace IXVOTRO.Droid.Database
{
    public class GetSQLiteConnnection : ISQLiteInterface
    {
        public SQLiteConnection GetSQLiteConnection()
        {
            SQLiteConnection dbConnection = null;
            try
            {
                var fileName = "IXVOTRO.db3";
                var documentPath = FileAccessHelper.GetLocalFilePath(fileName);
                // In sqlite-net the true flag stores DateTime values as ticks.
                dbConnection = new SQLiteConnection(documentPath, true);
            }
            catch (Exception u_Exception)
            {
                // On any failure only the exception source is logged and null is returned, so
                // callers must handle a null connection.
                System.Console.WriteLine(u_Exception.Source);
            }

            return dbConnection;
        }
    }
}
