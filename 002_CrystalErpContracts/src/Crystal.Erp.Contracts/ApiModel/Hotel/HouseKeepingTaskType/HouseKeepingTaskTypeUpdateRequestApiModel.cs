namespace Crystal.Erp.Contracts.ApiModel.Hotel.HouseKeepingTaskType;

public class HouseKeepingTaskTypeUpdateRequestApiModel : HouseKeepingTaskTypeCreateRequestApiModel
{
    /// <summary>
    /// Passes the four shared values to the base constructor first, then sets Id.
    /// </summary>
    public HouseKeepingTaskTypeUpdateRequestApiModel(long id,string code, string description, string taskDetail, long taskPoint): base( code,  description,  taskDetail,  taskPoint)
    {
        Id = id;
    }
    public long Id { get; set; }

}
