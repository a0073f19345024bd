using crystal.erp.desktop.Modules.Restaurant.DbModel;
using SQLite;
using System.IO;
using System.Linq.Expressions;

namespace crystal.erp.desktop.Helpers.Database
{
  // The local SQLite database: printer settings and the KOT print history.
  public class CrystalDatabase
  {
    private static readonly string DatabasePath = Path.Combine(AppContext.BaseDirectory, "crystal.erp.desktop.db");

    private static readonly Type[] Tables = { typeof(InvoicePrinterDbModel), typeof(KotPrintHistoryDbModel), typeof(RestaurantSectionPrinterDbModel) };

    private static readonly Type[] PrinterSettingTables = { typeof(InvoicePrinterDbModel), typeof(RestaurantSectionPrinterDbModel) };

    public static CrystalDatabase Instance { get; } = new CrystalDatabase();

    private CrystalDatabase()
    {
      Connection = new SQLiteConnection(DatabasePath);
    }

    public SQLiteConnection Connection { get; private set; }

    public void GenerateTables()
    {
      Connection.CreateTables(CreateFlags.None, Tables);
    }

    public List<T> GetData<T>(Expression<Func<T, bool>> predicate = null) where T : new()
    {
      var table = Connection.Table<T>();
      return (predicate == null ? table : table.Where(predicate)).ToList();
    }

    public bool HasData<T>() where T : new()
    {
      return Connection.Table<T>().Count() > 0;
    }

    public void InsertData(object data)
    {
      Connection.Insert(data);
    }

    public void UpdateData(object data)
    {
      Connection.Update(data);
    }

    // Empties the table; its rows only, so callers may fill it again at once.
    public void DeleteTable<T>()
    {
      Connection.DeleteAll<T>();
    }

    // Deletes the database file and starts an empty one; GenerateTables() creates the tables again.
    public bool DeleteDatabase()
    {
      try
      {
        Connection.Close();
        File.Delete(DatabasePath);
        Connection = new SQLiteConnection(DatabasePath);
        return true;
      }
      catch (Exception ex)
      {
        App.LogError(ex);
        Connection = new SQLiteConnection(DatabasePath);
        return false;
      }
    }

    public void ClearCacheExceptPrinterSettings()
    {
      foreach (var table in Tables.Except(PrinterSettingTables))
        Connection.DeleteAll(Connection.GetMapping(table));
    }

    // Size of the database file in bytes.
    public long GetDatabaseSize()
    {
      return new FileInfo(DatabasePath).Length;
    }
  }
}
