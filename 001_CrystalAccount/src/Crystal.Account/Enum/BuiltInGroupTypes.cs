/*
 * Enumerates the sixteen built-in account groups, each with an id and a lowercase underscore code
 * as its name. No lookup by code is declared here. Finding a group by code therefore means
 * scanning BaseEnum.GetAll<BuiltInGroupTypes>(), which returns these public static instances and
 * skips the private code constants.
 */
namespace Crystal.Account.Enum;

public class BuiltInGroupTypes : BaseEnum
{
    private BuiltInGroupTypes(int id, string name)
        : base(id, name) { }

    /// <summary>
    /// These codes become each instance's Name, which is also what ToString and the implicit string
    /// conversion return.
    /// </summary>
    private const string GroupCodeTypeCashAccount = "cash_in_hand";
    private const string GroupCodeTypeBankAccount = "bank_accounts";
    private const string GroupCodeTypePurchaseAccount = "purchase_accounts";
    private const string GroupCodeTypeSalesAccount = "sales_accounts";
    private const string GroupCodeTypePurchaseReturnAccount = "purchase_return";
    private const string GroupCodeTypeSalesReturnAccount = "sales_return";
    private const string GroupCodeTypeDiscountReceivedAccount = "discount_received";
    private const string GroupCodeTypeDiscountAllowedAccount = "discount_allowed";
    private const string GroupCodeTypeDirectExpensesAccount = "direct_expenses";
    private const string GroupCodeTypeIndirectExpensesAccount = "indirect_expenses";
    private const string GroupCodeTypeDirectIncomeAccount = "direct_income";
    private const string GroupCodeTypeIndirectIncomeAccount = "indirect_income";
    private const string GroupCodeTypeTaxes = "taxes";
    private const string GroupCodeTypeCreditors = "creditors";
    private const string GroupCodeTypeDebtors = "debtors";
    private const string GroupCodeTypeStockInHand = "stock_in_hand";


    /// <summary>
    /// Ids run 1 to 16 but not in the order of the constants above: DirectIncome is 10 ahead of
    /// IndirectExpenses at 11, and Creditors is 13 ahead of Taxes at 14 and Debtors at 15. Equality
    /// and ordering both use the id, so renumbering changes which values compare equal and which
    /// sort first.
    /// </summary>
    public static BuiltInGroupTypes Cash = new(1, GroupCodeTypeCashAccount);
    public static BuiltInGroupTypes Bank = new(2, GroupCodeTypeBankAccount);
    public static BuiltInGroupTypes Purchase = new(3, GroupCodeTypePurchaseAccount);
    public static BuiltInGroupTypes Sales = new(4, GroupCodeTypeSalesAccount);
    public static BuiltInGroupTypes PurchaseReturn = new(5, GroupCodeTypePurchaseReturnAccount);
    public static BuiltInGroupTypes SalesReturn = new(6, GroupCodeTypeSalesReturnAccount);
    public static BuiltInGroupTypes DiscountReceived = new(7, GroupCodeTypeDiscountReceivedAccount);
    public static BuiltInGroupTypes DiscountAllowed = new(8, GroupCodeTypeDiscountAllowedAccount);
    public static BuiltInGroupTypes DirectExpenses = new(9, GroupCodeTypeDirectExpensesAccount);
    public static BuiltInGroupTypes DirectIncome = new(10, GroupCodeTypeDirectIncomeAccount);
    public static BuiltInGroupTypes IndirectExpenses = new(11, GroupCodeTypeIndirectExpensesAccount);
    public static BuiltInGroupTypes IndirectIncome = new(12, GroupCodeTypeIndirectIncomeAccount);
    public static BuiltInGroupTypes Creditors = new(13, GroupCodeTypeCreditors);
    public static BuiltInGroupTypes Taxes = new(14, GroupCodeTypeTaxes);
    public static BuiltInGroupTypes Debtors = new(15, GroupCodeTypeDebtors);
    public static BuiltInGroupTypes StockInHand = new(16, GroupCodeTypeStockInHand);
}
