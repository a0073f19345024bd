/*
 * Fields for a new housekeeping task type, all set through one four-argument constructor.
 */
namespace Crystal.Erp.Contracts.ApiModel.Hotel.HouseKeepingTaskType
{
    public class HouseKeepingTaskTypeCreateRequestApiModel
    {
        /// <summary>
        /// Because this is the only constructor, the parameterless one is gone, and any subclass
        /// must call this one, as the update request does.
        /// </summary>
        public HouseKeepingTaskTypeCreateRequestApiModel(string code, string description, string taskDetail, long taskPoint)
        {
            Code = code;
            Description = description;
            TaskDetail = taskDetail;
            TaskPoint = taskPoint;
        }
        public string Code { get; set; }
        public string Description { get; set; }
        public string TaskDetail { get; set; }
        public long TaskPoint { get; set; }
    }
}
