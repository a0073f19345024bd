/*
 * One line of a journal entry, with the account id, its credit and debit amounts, and an optional
 * cheque number and cheque date as strings.
 */
namespace Crystal.Erp.Contracts.ApiModel.Account.Journal
{
    public class JournalLineParticularsApiModel
    {
        public long AccountId { get; set; }
        public decimal CrAmount { get; set; }
        public decimal DrAmount { get; set; }
        public string? ChequeNo { get; set; }
        public string? ChequeDate { get; set; }
    }
}
