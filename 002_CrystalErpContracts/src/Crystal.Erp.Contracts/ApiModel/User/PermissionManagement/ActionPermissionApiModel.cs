/*
 * Marks whether one named action is assigned; the controller-level aggregates read IsAssigned.
 */
namespace Crystal.Erp.Contracts.ApiModel.User.PermissionManagement
{
    public class ActionPermissionApiModel
    {
        public bool IsAssigned { get; set; }
        public string ActionName { get; set; }
    }
}
