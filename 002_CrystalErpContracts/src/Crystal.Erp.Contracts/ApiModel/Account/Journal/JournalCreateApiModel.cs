/*
 * Request shape for creating a journal: header fields plus account lines carrying credit and debit
 * amounts and optional cheque details.
 */
namespace Crystal.Erp.Contracts.ApiModel.Account.Journal;

public class JournalCreateApiModel
{
    public string? TransactionDateNep { get; set; }
    public string JournalType { get; set; }
    public string? Narration { get; set; }
    public string? ReferenceNumber { get; set; }
    /// <summary>
    /// Defaults to an empty list, not null.
    /// </summary>
    public List<Particular> Particulars { get; set; } = [];
}

public class Particular
{
    public long AccountId { get; set; }
    public decimal CrAmount { get; set; }
    public decimal DrAmount { get; set; }
    public string? ChequeNo { get; set; }
    public string? ChequeDate { get; set; }
}
