/*
 * Returns one audit log entry: entity, table, primary key as text, operation, user and creation
 * time. Its detail list starts empty rather than null.
 */
using System;
using System.Collections.Generic;

namespace Crystal.Erp.Contracts.ApiModel.SystemCore.AuditLog
{
    public class AuditLogResponseApiModel
    {
        public long AuditLogId { get; set; }
        public string EntityName { get; set; }


        public string TableName { get; set; }

        public string PrimaryKey { get; set; }
        public string OperationType { get; set; }
        public long UserId { get; set; }
        public DateTime CreatedOn { get; set; }
        public List<AuditLogDetailResponseApiModel> Details { get; set; } = new List<AuditLogDetailResponseApiModel>();
    }
}
