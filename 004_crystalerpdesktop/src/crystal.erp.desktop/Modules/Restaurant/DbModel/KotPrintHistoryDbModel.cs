using SQLite;

namespace crystal.erp.desktop.Modules.Restaurant.Models.Database
{
    public class KotPrintHistoryModel
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        [Indexed]
        public long KotNo { get; set; }

        [Indexed]
        public string KotSignature { get; set; }

        public bool IsPrinted { get; set; }
    }
}
