/*
 * One user in a shared list: user id and display name.
 */
namespace Crystal.Erp.Contracts.ApiModel.Common;

public class SharedUserListResponseApiModel
{
    public long UserId { get; set; }
    public string Name { get; set; }
}
