/*
 * One side's line in TransactionDto: an account id and an amount.
 */
namespace Crystal.Account.TransactionFeature;

public class TransactionItemDto
{
    public long AccountId { get; set; }

    public decimal Amount { get; set; }
}
