/*
 * Nationality option holding an id and a display name.
 */
namespace Crystal.Erp.Contracts.ApiModel.Common;

public class NationalityResponseApiModel
{
    public long Id { get; set; }

    public string Name { get; set; } = null!;
}
