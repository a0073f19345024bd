/*
 * Declares access to a SQLite connection, a size query and cache deletion.
 */
using SQLite;

namespace crystal.erp.desktop.Helpers.Database
{
    public interface ISQLite
    {
        SQLiteConnection GetConnection();

        long GetSize();

        bool DeleteCache();
    }
}
