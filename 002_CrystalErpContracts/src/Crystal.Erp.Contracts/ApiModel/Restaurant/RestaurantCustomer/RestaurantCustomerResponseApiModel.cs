/*
 * Customer record returned by the API. It mirrors the create request's profile fields, using
 * PrimaryMobile in place of MobileNumber and CustomerCategoryId in place of a group id, and adds
 * the customer id. It also adds CurrentBalance and CurrentBalanceType beside the opening pair,
 * with each amount carrying its debit or credit side as a separate string.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.RestaurantCustomer;

public class RestaurantCustomerResponseApiModel
{
    public long CustomerId { get; set; }
    public string Name { get; set; }
    public string PrimaryMobile { get; set; }
    public long BranchId { get; set; }
    public long CustomerCategoryId { get; set; }
    public string NpDob { get; set; }
    public string NpAnniversaryDate { get; set; }
    public string Email { get; set; }
    public string AddressLine1 { get; set; }
    public string AddressLine2 { get; set; }
    public string GooglePlusCode { get; set; }
    public string PostalCode { get; set; }
    public string Gender { get; set; }
    public string CustomerCode { get; set; }
    public string PanNumber { get; set; }
    public string Phone { get; set; }
    public string SecondaryMobile { get; set; }
    public long? CountryId { get; set; }
    public long? StateId { get; set; }
    public string MaritalStatus { get; set; }
    public string Occupation { get; set; }
    public decimal OpeningBalance { get; set; }
    public string OpeningBalanceType { get; set; }
    public decimal DueLimit { get; set; }
    public decimal CurrentBalance { get; set; }
    public string CurrentBalanceType { get; set; }
}
