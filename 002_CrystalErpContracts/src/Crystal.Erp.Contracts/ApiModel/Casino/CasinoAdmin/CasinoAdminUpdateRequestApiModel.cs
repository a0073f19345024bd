/*
 * Inherits every field of CasinoAdminCreateRequestApiModel and adds the AdminId of the admin being
 * updated.
 */
namespace Crystal.Erp.Contracts.ApiModel.Casino.CasinoAdmin;

public class CasinoAdminUpdateRequestApiModel : CasinoAdminCreateRequestApiModel
{
    public long AdminId { get; set; }
}
