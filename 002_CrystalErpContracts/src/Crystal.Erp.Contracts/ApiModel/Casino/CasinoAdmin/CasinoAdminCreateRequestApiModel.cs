/*
 * Request body for creating a casino admin: name, login name, email, mobile and password.
 */
namespace Crystal.Erp.Contracts.ApiModel.Casino.CasinoAdmin;

public class CasinoAdminCreateRequestApiModel
{
    public string Name { get; set; }
    public string UserName { get; set; }
    public string Email { get; set; }
    public string Mobile { get; set; }
    public string Password { get; set; }
}
