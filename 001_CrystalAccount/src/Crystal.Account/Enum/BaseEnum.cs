/*
 * Base for class-based enumerations. Each subclass exposes its values as public static instances
 * that carry an id and a name. Values are ordered and compared by id and turned into strings by
 * name.
 */
using System.Reflection;

namespace Crystal.Account.Enum;

public abstract class BaseEnum : IComparable
{
    protected BaseEnum(int id, string name)
    {
        Id = id;
        Name = name;
    }

    public string Name { get; }

    public int Id { get; }

    /// <summary>
    /// Casts directly, so a null argument or a value that is not a BaseEnum throws.
    /// </summary>
    public int CompareTo(object other) => Id.CompareTo(((BaseEnum)other).Id);

    public override string ToString() => Name;

    /// <summary>
    /// Reads every public static field declared on T itself, so all such fields must hold T
    /// instances. Private name constants are left out by the Public flag.
    /// </summary>
    public static IEnumerable<T> GetAll<T>() where T : BaseEnum =>
        typeof(T)
            .GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly)
            .Select(f => f.GetValue(null))
            .Cast<T>();

    /// <summary>
    /// Equal only when both the runtime types and the ids match; names are ignored.
    /// </summary>
    public override bool Equals(object obj)
    {
        if (!(obj is BaseEnum otherValue))
        {
            return false;
        }

        var typeMatches = GetType() == obj.GetType();
        var valueMatches = Id.Equals(otherValue.Id);

        return typeMatches && valueMatches;
    }

    public static implicit operator string(BaseEnum name)
    {
        return name.ToString();
    }
}
