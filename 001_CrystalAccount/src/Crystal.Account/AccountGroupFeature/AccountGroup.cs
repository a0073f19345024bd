/*
 * Models a named, coded group of accounts classed as asset, liability, income or expense, holding
 * the accounts that belong to it and a lock flag. The type is set through the constructor, Update
 * or the MarkAs methods, and each Is check reads that same single AccountGroupType value.
 * Well-known group codes are kept as string constants so callers can match a group by its Code, as
 * IsCashInHandGroup does.
 */
using System.Collections.Generic;
using Crystal.Account.AccountFeature;
using Crystal.Account.Enum;

namespace Crystal.Account.AccountGroupFeature;

public class AccountGroup
{
    public AccountGroup(string name, string code, AccountGroupBaseTypesEnum accountGroupType)
    {
        Name = name;
        Code = code;
        this.AccountGroupType = accountGroupType;
    }

    /// <summary>
    /// Starts as an empty list, so HasLedger and Accounts.Count work on a fresh group without a
    /// null check.
    /// </summary>
    public ICollection<AccountFeature.Account> Accounts { get; protected set; } = new List<AccountFeature.Account>();

    /// <summary>
    /// Leaves Name and Code null, the type at its enum default and IsLocked false; only subclasses
    /// can call it.
    /// </summary>
    protected AccountGroup()
    {
    }

    public const string TypeAsset = "Assets";
    public const string TypeLiability = "Liabilities";
    public const string TypeIncome = "Income";
    public const string TypeExpense = "Expenses";
    /// <summary>
    /// Holds the same value as GroupCodeTypeCashAccount, so IsCashInHandGroup matches a group
    /// created with either constant as its code.
    /// </summary>
    public const string CashInHandGroupCode = "cash_in_hand";
    public const string GroupCodeTypeCashAccount = "cash_in_hand";
    public const string GroupCodeTypeBankAccount = "bank_accounts";
    public const string GroupCodeTypePurchaseAccount = "purchase_accounts";
    public const string GroupCodeTypeSalesAccount = "sales_accounts";
    public const string GroupCodeTypePurchaseReturnAccount = "purchase_return";
    public const string GroupCodeTypeSalesReturnAccount = "sales_return";
    public const string GroupCodeTypeDiscountReceivedAccount = "discount_received";
    public const string GroupCodeTypeDiscountAllowedAccount = "discount_allowed";
    public const string GroupCodeTypeDirectExpensesAccount = "direct_expenses";
    public const string GroupCodeTypeIndirectExpensesAccount = "indirect_expenses";
    public const string GroupCodeTypeDirectIncomeAccount = "direct_income";
    public const string GroupCodeTypeIndirectIncomeAccount = "indirect_income";
    public const string GroupCodeTypeTaxes = "taxes";
    public const string GroupCodeTypeCreditors = "creditors";
    public const string GroupCodeTypeDebtors = "debtors";
    public const string GroupCodeTypeStockInHand = "stock_in_hand";

    public long AccountGroupId { get; protected set; }
    public string Name { get; set; }
    public AccountGroupBaseTypesEnum AccountGroupType { get; set; }
    public string Code { get; set; }
    /// <summary>
    /// Starts false and changes only through Lock and Unlock; Update does not look at it, so
    /// callers that must refuse edits to locked groups, as AccountGroupService.Update does, have to
    /// test it first.
    /// </summary>
    public bool IsLocked { get; protected set; }

    public void Update(string groupName, string groupCode, AccountGroupBaseTypesEnum ledgerGroupType)
    {
        // Overwrites name, code and type together with no checks of its own; name uniqueness is
        // enforced by AccountGroupService before this runs.
        Copy(groupName, groupCode, ledgerGroupType);
    }

    protected void Copy(string name, string code, AccountGroupBaseTypesEnum ledgerGroupType)
    {
        Name = name;
        Code = code;
        AccountGroupType = ledgerGroupType;
    }

    public void Unlock()
    {
        IsLocked = false;
    }

    public void Lock()
    {
        IsLocked = true;
    }

    public void MarkAsAsset()
    {
        AccountGroupType = AccountGroupBaseTypesEnum.Asset;
    }

    public void MarkAsLiability()
    {
        AccountGroupType = AccountGroupBaseTypesEnum.Liability;
    }

    public virtual void MarkAsIncome()
    {
        AccountGroupType = AccountGroupBaseTypesEnum.Income;
    }

    public void MarkAsExpense()
    {
        AccountGroupType = AccountGroupBaseTypesEnum.Expense;
    }

    public bool HasLedger()
    {
        // True once at least one account is in the collection: 0 accounts gives false, 1 gives
        // true.
        return Accounts.Count > 0;
    }

    public bool IsAsset()
    {
        return AccountGroupType == AccountGroupBaseTypesEnum.Asset;
    }

    public bool IsLiability()
    {
        return AccountGroupType == AccountGroupBaseTypesEnum.Liability;
    }

    public bool IsIncome()
    {
        return AccountGroupType == AccountGroupBaseTypesEnum.Income;
    }

    public bool IsExpense()
    {
        return AccountGroupType == AccountGroupBaseTypesEnum.Expense;
    }

    public bool IsCashInHandGroup()
    {
        // String equality here is ordinal and case-sensitive, so a Code of "Cash_In_Hand" does not
        // match.
        return this.Code == AccountGroup.CashInHandGroupCode;
    }
}
