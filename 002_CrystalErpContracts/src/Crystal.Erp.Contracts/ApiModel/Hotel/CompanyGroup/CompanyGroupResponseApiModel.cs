/*
 * An id and name pair for a company group.
 */
namespace Crystal.Erp.Contracts.ApiModel.Hotel.CompanyGroup;

public class CompanyGroupResponseApiModel
{
    public long Id { get; set; }
    public string Name { get; set; }
}
