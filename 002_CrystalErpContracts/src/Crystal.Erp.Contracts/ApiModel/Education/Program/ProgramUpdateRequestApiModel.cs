/*
 * Inherits every create field and adds ProgramId for the program being updated.
 */
namespace Crystal.Erp.Contracts.ApiModel.Education.Program
{
    public class ProgramUpdateRequestApiModel : ProgramCreateRequestApiModel
    {
        public long ProgramId { get; set; }
    }
}
