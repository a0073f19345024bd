/*
 * One changed column in an audit log entry, with its old and new values as text.
 */
namespace Crystal.Erp.Contracts.ApiModel.SystemCore.AuditLog
{
    public class AuditLogDetailResponseApiModel
    {
        public string ColumnName { get; set; }
        public string OldValue { get; set; }
        public string NewValue { get; set; }
    }
}
