/*
 * SQLite row recording a KOT by number and signature, both indexed, and whether it was printed.
 */
using SQLite;

namespace crystal.erp.desktop.Modules.Restaurant.DbModel
{
    public class KotPrintHistoryDbModel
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
