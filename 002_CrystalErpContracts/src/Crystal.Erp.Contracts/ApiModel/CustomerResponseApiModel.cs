/*
 * Describes a customer as the API returns it: identity, contact, location and category fields,
 * plus opening and current balances whose type is the text "Debit" or "Credit". Two members derive
 * values from those type strings.
 */
namespace Crystal.Erp.Contracts.ApiModel
{
    public class CustomerResponseApiModel
    {
        /// <summary>
        /// The Due and Advance pair hold the same text as the Debit and Credit constants, so
        /// comparing against either pair gives the same result.
        /// </summary>
        public static readonly string OpeningBalanceTypeDue = "Debit";
        public static readonly string OpeningBalanceTypeAdvance = "Credit";

        public const string OpeningBalanceTypeDebit = "Debit";
        public const string OpeningBalanceTypeCredit = "Credit";

        public long CustomerId { get; set; }
        public string FullName { get; set; } = null!;



        public string CategoryName { get; set; }
        public string? Address { get; set; }
        public string? AddressLine2 { get; set; }

        public string Gender { get; set; }

        public string? PostalAddress { get; set; }

        public string GooglePlusCode { get; set; }

        public string CustomerPhoto { get; set; }

        public string MobileNumber { get; set; }
        public string SecondaryMobile { get; set; }
        public string? Phone { get; set; }

        public string? Email { get; set; }
        public string CustomerCode { get; set; }
        public string PanNumber { get; set; }

        public long? CategoryId { get; set; }

        public long? BranchId { get; set; }

        public string? Country { get; set; }
        public long? CountryId { get; set; }
        public long? StateId { get; set; }
        public string State { get; set; }




        // Opening Balance
        public decimal OpeningBalance { get; set; }
        public string OpeningBalanceType { get; set; }

        // Current Balance
        public decimal CurrentBalance { get; set; }

        public string CurrentBalanceType { get; set; }

        /// <summary>
        /// True only when CurrentBalanceType is exactly "Credit" by ordinal comparison; null,
        /// "Debit" or any other casing gives false.
        /// </summary>
        public bool CurrentBalanceIsAdvance => CurrentBalanceType == OpeningBalanceTypeAdvance;

        /// <summary>
        /// Returns "Debit" only for exactly "Debit"; any other text, including "debit", maps to
        /// "Credit". A null argument throws, because Equals is called on it.
        /// </summary>
        public static string GetReadableName(string implictName)
        {
            return implictName.Equals(OpeningBalanceTypeDebit) ? OpeningBalanceTypeDue : OpeningBalanceTypeAdvance;
        }


    }
}
