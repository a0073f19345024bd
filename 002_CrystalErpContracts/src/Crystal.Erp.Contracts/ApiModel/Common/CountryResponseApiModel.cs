/*
 * Response shape for a country: its id and name.
 */
namespace Crystal.Erp.Contracts.ApiModel.Common;

public class CountryResponseApiModel
{
    public long Id { get; set; }
    public string Name { get; set; }
}
