/*
 * Filters audit logs by date type, a text date range, entity, table and operation; a null UserId
 * leaves the user unset.
 */
namespace Crystal.Erp.Contracts.ApiModel.SystemCore.AuditLog;

public class AuditLogRequestApiModel
{
    public string DateType { get; set; }
    public string FromDate { get; set; }
    public string ToDate { get; set; }
    public string EntityName { get; set; }
    public string TableName { get; set; }
    public string OperationType { get; set; }
    public long? UserId { get; set; }
}
