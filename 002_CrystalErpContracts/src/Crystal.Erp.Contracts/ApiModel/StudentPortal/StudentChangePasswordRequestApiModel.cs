/*
 * Carries the old and new password for one change request.
 */
namespace Crystal.Erp.Contracts.ApiModel.StudentPortal;

public class StudentChangePasswordRequestApiModel
{
    public string OldPassword { get; set; }
    public string NewPassword { get; set; }
}
