/*
 * Company details returned by the server; every field is a string, including the bill-receipt
 * display switch.
 */
namespace Crystal.Erp.Contracts.ApiModel.Common;

public class CompanyResponseApiModel
{
    public string Name { get; set; }
    public string Address { get; set; }
    public string PhoneNumber { get; set; }
    public string PanNumber { get; set; }
    public string ShowCompanyInfoInBillReceipt { get; set; }
    public string Slogan { get; set; }
    public string Website { get; set; }
}
