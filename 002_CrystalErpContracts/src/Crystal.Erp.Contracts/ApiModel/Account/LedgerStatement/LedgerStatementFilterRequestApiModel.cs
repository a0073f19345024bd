/*
 * Filter for a ledger statement. The ledger id is a non-nullable long, while voucher type,
 * creation type and both date pairs are optional. The cancelled-transaction switch is a plain
 * string.
 */
using System;

namespace Crystal.Erp.Contracts.ApiModel.Account.LedgerStatement
{
    public class LedgerStatementFilterRequestApiModel
    {
        public long LedgerId { get; set; }
        public string? VoucherType { get; set; }
        public string? CreationType { get; set; }
        public string IncludeCancelledTransaction { get; set; }
        public string AdOrBsChooser { get; set; } = null;
        public DateTime? FromDateAd { get; set; } = null;
        public DateTime? ToDateAd { get; set; } = null;
        public string? FromDateBs { get; set; } = null;
        public string? ToDateBs { get; set; } = null;
    }
}
