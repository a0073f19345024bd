/*
 * Fixed set of four account-group base types, each an instance carrying an id and a display name.
 * FromName maps an exact display name back to its instance, and BaseEnum supplies ordering,
 * equality by type and id, and string conversion.
 */
namespace Crystal.Account.Enum;

public class AccountGroupBaseTypesEnum : BaseEnum
{
    private AccountGroupBaseTypesEnum(int id, string name)
        : base(id, name) { }

    private const string TypeAsset = "Assets";
    private const string TypeLiability = "Liabilities";
    private const string TypeIncome = "Income";
    private const string TypeExpense = "Expenses";

    /// <summary>
    /// Matching is exact and case-sensitive. "Assets" resolves to Asset, but "assets" or " Assets"
    /// falls through to the throwing default arm.
    /// </summary>
    public static AccountGroupBaseTypesEnum FromName(string name)
    {
        if (string.IsNullOrWhiteSpace(name))
        {
            throw new ArgumentException("Account group base type name cannot be null or empty", nameof(name));
        }

        return name switch
        {
            TypeAsset => Asset,
            TypeLiability => Liability,
            TypeIncome => Income,
            TypeExpense => Expense,
            _ => throw new ArgumentException($"Invalid AccountGroupBaseTypesEnum name: {name}")
        };
    }

    /// <summary>
    /// Ids follow this declaration order, not the order of the name constants: Asset 1, Expense 2,
    /// Income 3, Liability 4.
    /// </summary>
    public static readonly AccountGroupBaseTypesEnum Asset = new AccountGroupBaseTypesEnum(1, TypeAsset);
    public static readonly AccountGroupBaseTypesEnum Expense = new AccountGroupBaseTypesEnum(2, TypeExpense);
    public static readonly AccountGroupBaseTypesEnum Income = new AccountGroupBaseTypesEnum(3, TypeIncome);
    public static readonly AccountGroupBaseTypesEnum Liability = new AccountGroupBaseTypesEnum(4, TypeLiability);
}
