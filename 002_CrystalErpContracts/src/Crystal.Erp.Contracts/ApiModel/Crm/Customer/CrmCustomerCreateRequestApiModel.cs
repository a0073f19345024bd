/*
 * Carries what a client sends to create a CRM customer: identity, contact, address, login, credit
 * and opening-balance data, with the category, country, state and branch given by id.
 */
namespace Crystal.Erp.Contracts.ApiModel.Crm.Customer;

public class CrmCustomerCreateRequestApiModel
{
    public string Name { get; set; }
    public string MobileNumber { get; set; }
    public string AddressLine1 { get; set; }
    public string AddressLine2 { get; set; }
    public string GooglePlusCode { get; set; }
    public string PostalCode { get; set; }
    public string Gender { get; set; }

    /// <summary>
    /// The `?` marks only guide the compiler, so a non-nullable string such as Name still reads
    /// null if it is never set.
    /// </summary>
    public string? CustomerPhoto { get; set; }

    public string? CustomerCode { get; set; }
    public string PanNumber { get; set; }
    public string? Phone { get; set; }
    public string? SecondaryMobile { get; set; }
    public string? Email { get; set; }
    /// <summary>
    /// Password and ConfirmPassword are two separate values, and nothing in this type checks that
    /// they match.
    /// </summary>
    public string? Password { get; set; }
    public string? ConfirmPassword { get; set; }
    /// <summary>
    /// Numeric fields read 0 when unset, so a missing CategoryId or BranchId looks like the id 0.
    /// </summary>
    public decimal DueLimit { get; set; }
    public long CategoryId { get; set; }
    public long CountryId { get; set; }
    public long StateId { get; set; }
    public string? MaritalStatus { get; set; }
    public string NpDob { get; set; }
    public string NpAniversaryDate { get; set; }
    public string Occupation { get; set; }
    public decimal OpeningBalance { get; set; }
    public string OpeningBalanceType { get; set; }
    public long BranchId { get; set; }
}
