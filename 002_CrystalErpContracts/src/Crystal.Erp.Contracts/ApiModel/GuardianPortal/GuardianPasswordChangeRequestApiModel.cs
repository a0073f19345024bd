/*
 * The old and new password a guardian submits to change a password.
 */
namespace Crystal.Erp.Contracts.ApiModel.GuardianPortal;

public class GuardianPasswordChangeRequestApiModel
{
    public string OldPassword { get; set; }
    public string NewPassword { get; set; }
}
