/*
 * Holds the full profile of one customer: contacts, codes, address, personal details, balances and
 * limit, group, branch and location ids, photo and creator name. Nearly every member is nullable,
 * so consumers must expect nulls. Only CustomerId, DueLimit, InvoiceBalance and OpeningBalance
 * always hold a value, which is 0 by default.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.Customer;

public class CustomerProfileResponseApiModel
{
    public long CustomerId { get; set; }
    public string? Name { get; set; }
    public string? PrimaryMobile { get; set; }
    public string? SecondaryMobile { get; set; }
    public string? Phone { get; set; }
    public string? Email { get; set; }
    public string? CustomerCode { get; set; }
    public string? PanNumber { get; set; }
    public string? AddressLine1 { get; set; }
    public string? AddressLine2 { get; set; }
    public string? GooglePlusCode { get; set; }
    public string? PostCode { get; set; }
    public string? Gender { get; set; }
    public string? MaritalStatus { get; set; }
    public string? Occupation { get; set; }
    /// <summary>
    /// Dates come in two forms: the Np fields are strings and the En and Eng fields are nullable
    /// DateTime values. Nothing in this class keeps a pair of them in step.
    /// </summary>
    public string? NpDob { get; set; }
    public string? NpAnniversaryDate { get; set; }
    public DateTime? EnDob { get; set; }
    public DateTime? EngAnniversaryDate { get; set; }
    public decimal DueLimit { get; set; }
    public decimal InvoiceBalance { get; set; }
    public decimal OpeningBalance { get; set; }
    public string? OpeningBalanceType { get; set; }
    public long? CustomerGroupId { get; set; }
    public string? CustomerGroupName { get; set; }
    public long? BranchId { get; set; }
    public string? BranchName { get; set; }
    public long? CountryId { get; set; }
    public long? StateId { get; set; }
    public string? CustomerPhoto { get; set; }
    public string? CreatedByName { get; set; }
}
