/*
 * Input for FiscalYearService.Create: the new year's name and an existing user's id.
 */
namespace Crystal.Account.FiscalYearFeature;

public class FiscalYearCreateDto
{
    public FiscalYearCreateDto(string name)
    {
        Name = name;
    }

    public string Name { get; set; }

    public long UserId { get; set; }
}
