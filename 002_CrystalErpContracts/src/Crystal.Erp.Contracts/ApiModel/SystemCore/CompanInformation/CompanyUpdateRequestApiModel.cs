/*
 * Updates company details: contact fields, PAN, slogan, web and map links, and a text flag for
 * showing this information on bill receipts.
 */
namespace Crystal.Erp.Contracts.ApiModel.SystemCore.CompanInformation;

public class CompanyUpdateRequestApiModel
{
    public string Name { get; set; }
    public string Address { get; set; }

    public string PhoneNumber { get; set; }
    public string PanNumber { get; set; }
    public string ShowCompanyInfoInBillReceipt { get; set; }
    public string Slogan { get; set; }
    public string Email { get; set; }
    public string GoogleMapUrl { get; set; }
    public string Website { get; set; }
}
