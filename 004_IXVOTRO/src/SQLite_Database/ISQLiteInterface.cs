namespace IXVOTRO.SQLite_Database
{
    /// <summary>
    /// Spojenie na lokálnu databázu IXVOTRO.db3. Implementuje ho Android hlavička
    /// (GetSQLiteConnnection).
    /// </summary>
    public interface ISQLiteInterface
    {
        SQLite.SQLiteConnection GetSQLiteConnection();
    }
}
