// Posts one journal voucher with the accounting library, kept in memory.
// Usage: --year 2083.84 --group "Cash in Hand,cash_in_hand,Assets" --ledger "Cash=Cash in Hand"
//        --dr Cash=1500 --cr Sales=1500 [--date 2083/08/24] [--narration "Cash sales"]
// --group is name,code,type (Assets, Liabilities, Income or Expenses); --ledger is name=group name;
// --dr and --cr are ledger=amount; --group, --ledger, --dr and --cr may be given more than once.
// The date is in BS (today when left out).

using System.Globalization;
using Crystal.Account.AccountFeature;
using Crystal.Account.AccountGroupFeature;
using Crystal.Account.Dto.Journal;
using Crystal.Account.Enum;
using Crystal.Account.Example;
using Crystal.Account.FiscalYearFeature;
using Crystal.DateConverter.Services;

var options = args.Chunk(2).Where(o => o.Length == 2).Select(o => (Key: o[0], Value: o[1])).ToList();
IEnumerable<string> Values(string key) => options.Where(o => o.Key == key).Select(o => o.Value);
string[] Pair(string value) => value.Split('=', 2);

var host = new InMemoryAccountHost();
var user = host.AddUser(1, "admin");

try
{
    var year = Values("--year").Single();
    await host.FiscalYearService.Create(new FiscalYearCreateDto(year) { UserId = user.Id });
    await host.FiscalYearService.MarkAsCurrent(host.FiscalYears.Single(f => f.Name == year).FiscalYearId);

    foreach (var group in Values("--group").Select(g => g.Split(',')))
    {
        await host.AccountGroupService.Create(new AccountGroupCreateDto
        {
            GroupName = group[0], GroupCode = group[1], Type = AccountGroupBaseTypesEnum.FromName(group[2])
        });
    }

    foreach (var ledger in Values("--ledger").Select(Pair))
    {
        var group = await host.AccountGroupRepository.GetByName(ledger[1]);
        await host.AccountService.Create(new AccountCreateDto
        {
            Name = ledger[0], AccountGroupId = group?.AccountGroupId ?? 0, UserId = user.Id
        });
    }

    var date = Values("--date").SingleOrDefault() ?? DateConverter.ConvertToBs(DateTime.Today);
    var journal = new JournalCreateDto(VoucherType.Journal, date, Values("--narration").SingleOrDefault(), user.Id);

    foreach (var (side, line) in options.Where(o => o.Key is "--dr" or "--cr").Select(o => (o.Key, Pair(o.Value))))
    {
        var ledger = await host.AccountRepository.GetByNameAsync(line[0]);
        var amount = decimal.Parse(line[1], CultureInfo.InvariantCulture);
        journal.AddJournalItem(side == "--dr"
            ? new JournalParticularDto(ledger?.AccountId ?? 0, 0, amount)
            : new JournalParticularDto(ledger?.AccountId ?? 0, amount, 0));
    }

    var id = await host.TransactionService.CreateJournal(journal);
    var voucher = host.Transactions.Single(t => t.TransactionId == id);

    Console.WriteLine($"Voucher No. {voucher.VoucherNo} ({voucher.VoucherType}), fiscal year {voucher.FiscalYear.Name}");
    Console.WriteLine($"Date: {voucher.NepTransactionDate} BS, {voucher.TransactionDate:yyyy-MM-dd} AD");
    foreach (var item in voucher.TransactionItems)
    {
        Console.WriteLine($"  {item.Account.Name,-20} Dr {item.DrAmount,10:0.00}  Cr {item.CrAmount,10:0.00}");
    }

    Console.WriteLine("Balances:");
    foreach (var ledger in host.Accounts)
    {
        var balance = await host.AccountRepository.GetBalance(ledger.AccountId);
        Console.WriteLine($"  {ledger.Name,-20} {Math.Abs(balance),10:0.00} {(balance < 0 ? "Cr" : "Dr")}");
    }

    return 0;
}
catch (Exception e)
{
    Console.Error.WriteLine(e.Message);
    return 1;
}
