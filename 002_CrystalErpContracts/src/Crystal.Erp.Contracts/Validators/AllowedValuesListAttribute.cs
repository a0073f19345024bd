/*
 * Validation attribute that accepts a property or parameter value only when its text matches one
 * entry of a fixed list, ignoring case.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Crystal.Erp.Contracts.Validators
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Parameter, AllowMultiple = false)]
    public class AllowedValuesListAttribute : ValidationAttribute
    {
        public string[] Values { get; }

        public AllowedValuesListAttribute(params string[] values)
        {
            Values = values ?? Array.Empty<string>();
        }

        public override bool IsValid(object? value)
        {
            if (value is null) return true; // nullability handled by [Required] if needed

            if (value is string s)
                return Values.Contains(s, StringComparer.OrdinalIgnoreCase);

            // Non-string values are compared through ToString, so an enum passes when its member
            // name is listed.
            return Values.Contains(value.ToString(), StringComparer.OrdinalIgnoreCase);
        }

        public override string FormatErrorMessage(string name)
        {
            // For SourceType the message ends with "Allowed values: IN_RESTAURANT, PHONE, ONLINE."
            return $"{name} field does not equal any of the values specified in {nameof(AllowedValuesListAttribute)}. Allowed values: {string.Join(", ", Values)}.";
        }
    }
}
