/*
 * A housekeeping task type as returned, filled entirely through its six-argument constructor.
 */
namespace Crystal.Erp.Contracts.ApiModel.Hotel.HouseKeepingTaskType;

public class HouseKeepingTaskTypeResponseApiModel
{
    public HouseKeepingTaskTypeResponseApiModel(long id, string code, string description, string taskDetail, long taskPoint, string status)
    {
        Id = id;
        Code = code;
        Description = description;
        TaskDetail = taskDetail;
        TaskPoint = taskPoint;
        Status = status;
    }
    /// <summary>
    /// Id, Code and TaskPoint have protected setters, so after construction only this class or a
    /// subclass can change them. Description, TaskDetail and Status can still be set publicly.
    /// </summary>
    public long Id { get; protected set; }
    public string Code { get; protected set; }
    public string Description { get; set; }
    public string TaskDetail { get; set; }
    public long TaskPoint { get; protected set; }
    public string Status { get; set; }
}
