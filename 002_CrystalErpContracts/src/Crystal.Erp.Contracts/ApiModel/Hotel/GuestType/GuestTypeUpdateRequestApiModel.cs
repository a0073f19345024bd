namespace Crystal.Erp.Contracts.ApiModel.Hotel.GuestType;
/// <summary>
/// Adds the target Id. The constructor passes name on to the base constructor, which requires it.
/// </summary>
public class GuestTypeUpdateRequestApiModel : GuestTypeCreateRequestApiModel
{
    public GuestTypeUpdateRequestApiModel(string name): base(name)
    {
    }

    public long Id { get; set; }
}
