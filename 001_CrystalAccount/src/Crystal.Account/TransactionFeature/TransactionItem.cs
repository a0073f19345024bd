/*
 * One debit or credit line of a Transaction, holding both amounts and links to its account and
 * parent transaction.
 */
using Crystal.Account.AccountFeature;

namespace Crystal.Account.TransactionFeature;

public class TransactionItem
{
    protected TransactionItem()
    {
    }

    /// <summary>
    /// Stores both amounts with no check that one is zero and links the transaction, but does not
    /// add itself to Transaction.TransactionItems, so call AddTransactionItem too. The id
    /// properties are not set here.
    /// </summary>
    public TransactionItem(decimal drAmount, decimal crAmount, AccountFeature.Account account, Transaction transaction)
    {
        DrAmount = drAmount;
        CrAmount = crAmount;
        SetTransaction(transaction);
        Account = account;
    }


    /// <summary>
    ///     Primary Key
    /// </summary>
    public long TransactionItemId { get; protected set; }

    /// <summary>
    ///     Foreign key of <see cref="Transaction" />
    /// </summary>
    public long TransactionId { get; protected set; }
    /// <summary>
    ///     Foreign key of <see cref="AccountFeature.Account" />
    /// </summary>
    public long AccountId { get; protected set; }

    public decimal DrAmount { get; protected set; }
    public decimal CrAmount { get; protected set; }
    public AccountFeature.Account Account { get; protected set; }
    public Transaction Transaction { get; protected set; }

    public void SetTransaction(Transaction transaction)
    {
        Transaction = transaction;
    }
}
