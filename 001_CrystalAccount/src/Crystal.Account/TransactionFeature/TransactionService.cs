/*
 * Posts double-entry vouchers. Each Create* method for purchases, returns, sales, payments and
 * receipts turns its DTO into a JournalCreateDto holding one header line plus one line per
 * particular. CreateJournal converts that into a TransactionDto split into debit and credit items.
 * CreateTransaction then checks the user, the current open fiscal year and the balance, draws
 * voucher and transaction numbers, loads each account and saves through the unit of work. Each
 * public step opens a repeatable-read scope and completes it only after its own work finishes.
 */
using Crystal.Account.Dto.Journal;
using Crystal.Account.Dto.Payment;
using Crystal.Account.Dto.Purchase;
using Crystal.Account.Dto.PurchaseReturn;
using Crystal.Account.Dto.Receipt;
using Crystal.Account.Dto.Sales;
using Crystal.Account.Dto.SalesReturn;
using Crystal.Account.Enum;
using Crystal.Account.UserFeature;
using Crystal.DateConverter.Services;

namespace Crystal.Account.TransactionFeature;

public class TransactionService(
    TransactionRepositoryInterface transactionRepository,
    AccountFeature.AccountRepositoryInterface accountRepository,
    AccountSequenceServiceInterface accountSequenceGeneratorService,
    UserFeature.AccountUserRepositoryInterface accountUserRepo,
    FiscalYearFeature.AccountFiscalYearRepositoryInterface accountFiscalYearRepository,
    Uow.AccountUnitOfWorkInterface uow)
    : TransactionServiceInterface
{
    private readonly FiscalYearFeature.AccountFiscalYearRepositoryInterface _accountFiscalYearRepository =
        accountFiscalYearRepository;

    private readonly AccountFeature.AccountRepositoryInterface _accountRepository = accountRepository;

    private readonly AccountSequenceServiceInterface _accountSequenceGeneratorService =
        accountSequenceGeneratorService;

    private readonly AccountUserRepositoryInterface _accountUserRepo = accountUserRepo;

    private readonly TransactionRepositoryInterface _transactionRepository = transactionRepository;

    private readonly Uow.AccountUnitOfWorkInterface _uow = uow;

    /// <summary>
    /// Checks run in this order: the user exists; a current fiscal year exists and is open; then
    /// ledger count, amounts and duplicates. Any failure throws before a sequence number is drawn.
    /// </summary>
    public async Task<long> CreateTransaction(TransactionDto transactionDto)
    {
        using var tx = TransactionScopeHelper.StartWithRepeatableRead();

        var currentUser = await _accountUserRepo.GetByIdAsync(transactionDto.CreatedById);

        if (currentUser == null)
        {
            throw new AccountUserNotFoundException(transactionDto.CreatedById);
        }

        var currentFiscalYear = await _accountFiscalYearRepository.GetCurrentFiscalYear();
        if (currentFiscalYear == null)
        {
            throw new FiscalYearFeature.CurrentFiscalYearNotFoundException();
        }

        if (!currentFiscalYear.IsOpen)
        {
            throw new FiscalYearAlreadyClosedException(currentFiscalYear.FiscalYearId, currentFiscalYear.Name);
        }

        ValidateTransaction(transactionDto);

        // Voucher numbers come from a sequence keyed by the current fiscal year's name under group
        // ACCOUNT. Transaction ids use the single key and group defined on Transaction.
        var voucherNo =
            await _accountSequenceGeneratorService.GenerateSequenceId($"Voucher{currentFiscalYear.Name}", "ACCOUNT", 1);

        var transactionId =
            await _accountSequenceGeneratorService.GenerateSequenceId(Transaction.TransactionKey, Transaction.TransactionGroup, 1)
                .ConfigureAwait(false);

        var transaction = new Transaction(
            transactionDto.TransactionAmount,
            transactionDto.Narration,
            transactionId,
            transactionDto.TransactionDate,
            currentFiscalYear,
            voucherNo,
            currentUser,
            transactionDto.CreationType,
            transactionDto.VoucherType);

        transaction.SetReferenceNumber(transactionDto.ReferenceNo);

        // Each debit item needs an existing, active account and becomes a TransactionItem with its
        // amount on the debit side and zero credit; the credit loop below mirrors this with the
        // sides swapped. These account lookups run after the sequence numbers have been drawn.
        foreach (var transactionItemDto in transactionDto.GetDebitItems())
        {
            var account =
                await _accountRepository.GetByIdAsync(transactionItemDto.AccountId);

            if (account == null)
            {
                throw new AccountFeature.AccountNotFoundException(transactionItemDto.AccountId);
            }

            if (!account.IsActive())
            {
                throw new AccountFeature.AccountNotActiveException(account.AccountId);
            }

            var transactionItem = new TransactionItem(
                transactionItemDto.Amount,
                0,
                account,
                transaction);

            transaction.AddTransactionItem(transactionItem);
        }

        foreach (var transactionItemDto in transactionDto.GetCreditItems())
        {
            var account =
                await _accountRepository.GetByIdAsync(transactionItemDto.AccountId);

            if (account == null)
            {
                throw new AccountFeature.AccountNotFoundException(transactionItemDto.AccountId);
            }

            if (!account.IsActive())
            {
                throw new AccountFeature.AccountNotActiveException(account.AccountId);
            }

            var transactionItem = new TransactionItem(
                0,
                transactionItemDto.Amount,
                account,
                transaction);

            transaction.AddTransactionItem(transactionItem);
        }

        // Nothing is saved until every item has been built. tx.Complete follows SaveChangesAsync,
        // so a failure anywhere leaves the scope uncompleted.
        await _transactionRepository.InsertAsync(transaction);

        await _uow.SaveChangesAsync();
        tx.Complete();
        return transaction.TransactionId;
    }

    /// <summary>
    /// Loads every transaction and picks the one with the given id; First throws
    /// InvalidOperationException when none matches. The cancelling user is then looked up and
    /// recorded on the transaction.
    /// </summary>
    public async Task CancelTransaction(long transactionId, long cancelledByUserId)
    {
        using var tx = TransactionScopeHelper.StartWithRepeatableRead();

        var result = await _transactionRepository.GetAllAsync();

        var transaction = result.First(x => x.TransactionId == transactionId);

        transaction.MarkStatusCancelled();

        var user = await _accountUserRepo.GetByIdAsync(cancelledByUserId);

        transaction.SetCancelledBy(user);

        await _uow.SaveChangesAsync();

        tx.Complete();
    }

    /// <summary>
    /// Flags the built dto as manual before posting. CreateTransaction opens its own scope inside
    /// this one, and this outer scope completes only after that call returns the new id.
    /// </summary>
    public async Task<long> CreateJournal(JournalCreateDto journalDto)
    {
        using var tx = TransactionScopeHelper.StartWithRepeatableRead();

        var transactionDto = BuildTransactionDtoFromJournalDto(journalDto);

        transactionDto.MarkAsManual();

        var journalId = await CreateTransaction(transactionDto).ConfigureAwait(false);

        tx.Complete();

        return journalId;
    }

    /// <summary>
    /// The header line puts the full Amount against PurchaseFrom in the third amount argument. Each
    /// particular puts its PaidAmount against PurchaseTo in the second argument, along with its
    /// cheque details. CreateTransaction's validation then requires both sides to match the
    /// transaction amount.
    /// </summary>
    public async Task<long> CreatePurchase(PurchaseDto purchaseDto)
    {
        var journalDto = new JournalCreateDto(
            VoucherType.Purchase,
            purchaseDto.NepTransactionDate,
            purchaseDto.Narration,
            purchaseDto.CreatedBy);

        journalDto.AddJournalItem(new JournalParticularDto(
            purchaseDto.PurchaseFrom,
            0,
            purchaseDto.Amount));

        foreach (var purchaseParticularDto in purchaseDto.PurchaseParticularDtos)
        {
            journalDto.AddJournalItem(new JournalParticularDto(
                purchaseParticularDto.PurchaseTo,
                purchaseParticularDto.PaidAmount,
                0,
                purchaseParticularDto.ChequeNo,
                purchaseParticularDto.ChequeDate));
        }

        return await CreateJournal(journalDto);
    }

    /// <summary>
    /// Mirror of CreatePurchase: the header amount goes to PurchaseReturnTo in the second argument,
    /// and each particular's PaidAmount goes to PurchaseReturnFrom in the third.
    /// </summary>
    public async Task<long> CreatePurchaseReturn(PurchaseReturnDto purchaseReturnDto)
    {
        var journalDto = new JournalCreateDto(
            VoucherType.PurchaseReturn,
            purchaseReturnDto.NepTransactionDate,
            purchaseReturnDto.Narration,
            purchaseReturnDto.CreatedBy);

        journalDto.AddJournalItem(new JournalParticularDto(
            purchaseReturnDto.PurchaseReturnTo,
            purchaseReturnDto.Amount,
            0));

        foreach (var purchaseReturnParticularDto in purchaseReturnDto.PurchaseReturnParticularDtos)
        {
            journalDto.AddJournalItem(new JournalParticularDto(
                purchaseReturnParticularDto.PurchaseReturnFrom,
                0,
                purchaseReturnParticularDto.PaidAmount,
                purchaseReturnParticularDto.ChequeNo,
                purchaseReturnParticularDto.ChequeDate));
        }

        return await CreateJournal(journalDto);
    }

    /// <summary>
    /// Same shape as CreatePurchaseReturn: SalesTo takes the header amount in the second argument,
    /// and each SalesFrom takes its PaidAmount in the third.
    /// </summary>
    public async Task<long> CreateSales(SalesDto salesDto)
    {
        var journalDto = new JournalCreateDto(
            VoucherType.Sales,
            salesDto.NepTransactionDate,
            salesDto.Narration,
            salesDto.CreatedBy);
        journalDto.AddJournalItem(new JournalParticularDto(salesDto.SalesTo, salesDto.Amount, 0));

        foreach (var salesParticularDto in salesDto.SalesParticularDtos)
        {
            journalDto.AddJournalItem(new JournalParticularDto(
                salesParticularDto.SalesFrom,
                0,
                salesParticularDto.PaidAmount,
                salesParticularDto.ChequeNo,
                salesParticularDto.ChequeDate));
        }

        return await CreateJournal(journalDto);
    }

    /// <summary>
    /// Same shape as CreatePurchase: SalesReturnFrom takes the header amount in the third argument,
    /// and each SalesReturnTo takes its PaidAmount in the second.
    /// </summary>
    public async Task<long> CreateSalesReturn(SalesReturnDto salesReturnDto)
    {
        var journalDto = new JournalCreateDto(
            VoucherType.SalesReturn,
            salesReturnDto.NepTransactionDate,
            salesReturnDto.Narration,
            salesReturnDto.CreatedBy);

        journalDto.AddJournalItem(new JournalParticularDto(
            salesReturnDto.SalesReturnFrom,
            0,
            salesReturnDto.Amount));

        foreach (var salesReturnParticularDto in salesReturnDto.SalesReturnParticularDtos)
        {
            journalDto.AddJournalItem(new JournalParticularDto(
                salesReturnParticularDto.SalesReturnTo,
                salesReturnParticularDto.PaidAmount,
                0,
                salesReturnParticularDto.ChequeNo,
                salesReturnParticularDto.ChequeDate));
        }

        return await CreateJournal(journalDto);
    }

    /// <summary>
    /// PaymentFrom takes the header amount in the second argument, and each PaymentTo takes its
    /// PaidAmount in the third.
    /// </summary>
    public async Task<long> CreatePayment(PaymentDto paymentDto)
    {
        var journalDto = new JournalCreateDto(
            VoucherType.Payment,
            paymentDto.NepTransactionDate,
            paymentDto.Narration,
            paymentDto.CreatedBy);

        journalDto.AddJournalItem(new JournalParticularDto(
            paymentDto.PaymentFrom,
            paymentDto.Amount,
            0));

        foreach (var paymentParticularDto in paymentDto.PaymentParticularDtos)
        {
            journalDto.AddJournalItem(new JournalParticularDto(
                paymentParticularDto.PaymentTo,
                0,
                paymentParticularDto.PaidAmount,
                paymentParticularDto.ChequeNo,
                paymentParticularDto.ChequeDate));
        }

        return await CreateJournal(journalDto);
    }

    /// <summary>
    /// ReceiptTo takes the header amount in the third argument, and each ReceiptFrom takes its
    /// PaidAmount in the second.
    /// </summary>
    public async Task<long> CreateReceipt(ReceiptDto receiptDto)
    {
        var journalDto = new JournalCreateDto(
            VoucherType.Receipt,
            receiptDto.NepTransactionDate,
            receiptDto.Narration,
            receiptDto.CreatedBy);

        journalDto.AddJournalItem(new JournalParticularDto(
            receiptDto.ReceiptTo,
            0,
            receiptDto.Amount));

        foreach (var receiptParticularDto in receiptDto.ReceiptParticularDtos)
        {
            journalDto.AddJournalItem(new JournalParticularDto(
                receiptParticularDto.ReceiptFrom,
                receiptParticularDto.PaidAmount,
                0,
                receiptParticularDto.ChequeNo,
                receiptParticularDto.ChequeDate));
        }

        return await CreateJournal(journalDto);
    }

    /// <summary>
    /// Order matters: an empty side is reported before any amount mismatch, and an amount mismatch
    /// before duplicate accounts.
    /// </summary>
    private void ValidateTransaction(TransactionDto transactionDto)
    {
        ValidateTransactionLedgerCount(transactionDto);
        ValidateTransactionAmount(transactionDto);
        ValidateTransactionLedgerDuplication(transactionDto);
    }

    private void ValidateTransactionAmount(TransactionDto transactionDto)
    {
        // DrAmount and CrAmount are compared first. With 100 against 90 this throws
        // DebitAndCreditAmountDoNotMatchException, while 100 and 100 against a transaction amount
        // of 90 reaches the second check instead.
        if (transactionDto.DrAmount != transactionDto.CrAmount)
        {
            throw new DebitAndCreditAmountDoNotMatchException(transactionDto.DrAmount, transactionDto.CrAmount);
        }

        if (transactionDto.TransactionAmount != transactionDto.DrAmount ||
            transactionDto.TransactionAmount != transactionDto.CrAmount)
        {
            throw new TransactionAmountAndLedgerEntryAmountDonotMatch(transactionDto.TransactionAmount,
                transactionDto.DrAmount, transactionDto.CrAmount);
        }
    }

    private void ValidateTransactionLedgerCount(TransactionDto transactionDto)
    {
        var debitItemCount = transactionDto.GetDebitItems().Count();

        var creditItemCount = transactionDto.GetCreditItems().Count();

        // Both sides empty and one side empty raise different exceptions, so the both-empty test
        // has to come first.
        if (debitItemCount == 0 && creditItemCount == 0)
        {
            throw new NoAccountsInEitherSideException();
        }

        if (debitItemCount == 0 || creditItemCount == 0)
        {
            throw new NoAccountsInOneSideException();
        }
    }

    private void ValidateTransactionLedgerDuplication(TransactionDto transactionDto)
    {
        var list = transactionDto.GetDebitItems().Concat(transactionDto.GetCreditItems()).ToList();
        if (AreLedgersDuplicated(list))
        {
            throw new MultipleUsageOfLedgerInTransaction();
        }
    }

    /// <summary>
    /// Compares the count of distinct account ids with the item count. An account used twice on one
    /// side, or once on each side, is therefore a duplicate: ids 3, 5, 3 give 2 distinct against 3
    /// items.
    /// </summary>
    private bool AreLedgersDuplicated(IList<TransactionItemDto> transactionItemDtoList)
    {
        return transactionItemDtoList.Select(x => x.AccountId).Distinct().Count() !=
               transactionItemDtoList.Count();
    }

    private TransactionDto BuildTransactionDtoFromJournalDto(JournalCreateDto journalDto)
    {
        // The NepTransactionDate text has its dashes replaced by slashes before DateConverter
        // turns it into a DateOnly.
        var transactionDto = new TransactionDto
        {
            TransactionDate = DateConverter.Services.DateConverter.ConvertToDateOnly(
                journalDto.NepTransactionDate.Replace('-', '/')),
            Narration = journalDto.Narration,
            VoucherType = journalDto.Type,
            TransactionAmount = journalDto.Amount,
            CreatedById = journalDto.CreatedBy,
            ReferenceNo = journalDto.ReferenceNo
        };

        AddTransactionItemDto(transactionDto, journalDto);

        return transactionDto;
    }


    /// <summary>
    /// A particular with zero debit becomes a credit item, and one with zero credit becomes a debit
    /// item, with all credits added first. For example, ledger 5 with debit 0 and credit 100 yields
    /// a credit item of 100 on account 5. A line with both amounts zero lands on both sides, which
    /// the duplicate check then rejects. A line with both amounts non-zero is skipped.
    /// </summary>
    private static void AddTransactionItemDto(TransactionDto transactionDto, JournalCreateDto journalDto)
    {
        foreach (var journalParticularDto in journalDto.JournalParticularDtos.Where(x => x.DrAmount == 0))
        {
            transactionDto.AddCreditItem(new TransactionItemDto
            {
                AccountId = journalParticularDto.LedgerId,
                Amount = journalParticularDto.CrAmount
            });
        }

        foreach (var journalParticularDto in journalDto.JournalParticularDtos.Where(x => x.CrAmount == 0))
        {
            transactionDto.AddDebitItem(new TransactionItemDto {
                AccountId = journalParticularDto.LedgerId, Amount = journalParticularDto.DrAmount
            });
        }
    }
}
