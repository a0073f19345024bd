/*
 * A company id, its remarks and its status as a string, for a block result.
 */
namespace Crystal.Erp.Contracts.ApiModel.Hotel.Company;

public class CompanyBlockResponseApiModel
{
    public long Id { get; set; }
    public string Remarks { get; set; }
    public string Status { get; set; }
}
