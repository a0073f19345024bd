/*
 * A company id and its status as a string, for an activate result.
 */
namespace Crystal.Erp.Contracts.ApiModel.Hotel.Company;

public class CompanyActivateResponseApiModel
{
    public long Id { get; set; }
    public string Status { get; set; }
}
