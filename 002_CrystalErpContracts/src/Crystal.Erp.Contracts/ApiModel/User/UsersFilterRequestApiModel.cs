/*
 * Optional filters made of a Status and an array of long role values, where null means not given.
 */
namespace Crystal.Erp.Contracts.ApiModel.User
{
    public class UsersFilterRequestApiModel
    {
        public string? Status { get; set; }
        public long[]? Roles { get; set; }
    }
}
