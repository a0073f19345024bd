namespace Crystal.Erp.Contracts.ApiModel.Hotel.GuestType;

public class GuestTypeCreateRequestApiModel
{
    /// <summary>
    /// As the only constructor, it removes the parameterless one, so a Name must always be
    /// supplied.
    /// </summary>
    public GuestTypeCreateRequestApiModel(string name)
    {
        Name = name;
    }
    public string Name { get; set; }
}
