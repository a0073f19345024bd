/*
 * One restaurant transaction row. TransactionDate is a DateOnly, so it carries no time of day.
 * Debit and credit are separate amounts, and the customer and branch links are optional.
 */
using System;

namespace Crystal.Erp.Contracts.ApiModel.Restaurant.RestaurantTransactions;

public class RestaurantTransactionResponseApiModel
{
    public long TransactionId { get; set; }
    public long? InvoiceId { get; set; }
    public string VoucherType { get; set; }
    public DateOnly TransactionDate { get; set; }

    public decimal DebitAmount { get; set; }
    public decimal CreditAmount { get; set; }

    public long? CustomerId { get; set; }
    public string CustomerName { get; set; }

    public long? BranchId { get; set; }
    public string BranchName { get; set; }
}
