/*
 * A voucher item sent for update: the create fields plus an optional Id and a status string.
 */
using Crystal.Erp.Contracts.ApiModel.Inventory.Voucher;

namespace Crystal.Erp.Contracts.ApiModel.Inventory.ReceiptNote
{
    public class VoucherItemUpdateApiModel : VoucherItemCreateRequestApiModel
    {
        public long? Id { get; set; }
        public string Status { get; set; }
    }
}
