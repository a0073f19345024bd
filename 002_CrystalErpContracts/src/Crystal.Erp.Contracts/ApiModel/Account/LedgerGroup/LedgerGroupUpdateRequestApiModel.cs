/*
 * Update request that inherits every create field and adds the group's id.
 */
namespace Crystal.Erp.Contracts.ApiModel.Account.LedgerGroup
{
    public class LedgerGroupUpdateRequestApiModel : LedgerGroupCreateRequestApiModel
    {
        public long LedgerGroupId { get; set; }
    }
}
