/*
 * Result of a login: user id, full name, access token and user type, plus an optional branch id,
 * image, return URL and exception name. BranchId is nullable, so a user with no branch gets null
 * rather than 0.
 */
namespace Crystal.Erp.Contracts.ApiModel.Common.Auth;

public class LoginResponseApiModel
{
    public long Id { get; set; }
    public string Fullname { get; set; } = null!;
    public string AccessToken { get; set; } = null!;
    public long? BranchId { get; set; }
    public string UserType { get; set; } = null!;
    public string? Image { get; set; }
    public string? ReturnUrl { get; set; }
    public string? ExceptionName { get; set; }
}
