/*
 * Login request: user name, password and the platform the client reports.
 */
namespace Crystal.Erp.Contracts.ApiModel.Common.Auth;

public class LoginRequestApiModel
{
    public string Username { get; set; }
    public string Password { get; set; }
    public string Platform { get; set; }
}
