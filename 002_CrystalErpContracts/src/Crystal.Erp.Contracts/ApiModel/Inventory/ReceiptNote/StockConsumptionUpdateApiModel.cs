/*
 * Carries an edit to an existing stock consumption record: its id, branch, store, date text,
 * remark and item lines.
 */
namespace Crystal.Erp.Contracts.ApiModel.Inventory.ReceiptNote
{
    public class StockConsumptionUpdateApiModel
    {
        public long Id { get; set; }
        public long BranchId { get; set; }
        public long StoreId { get; set; }
        public string TransactionDate { get; set; }
        public string Remark { get; set; }
        /// <summary>
        /// Items begins as an empty list rather than null.
        /// </summary>
        public List<StockConsumptionItemUpdateApiModel> Items { get; set; } = new List<StockConsumptionItemUpdateApiModel>();
    }
}
