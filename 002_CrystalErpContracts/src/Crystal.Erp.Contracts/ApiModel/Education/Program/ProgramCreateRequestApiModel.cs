/*
 * Fields for creating a program under the faculty and level given by id, with short and full
 * names, type and description.
 */
namespace Crystal.Erp.Contracts.ApiModel.Education.Program
{
    public class ProgramCreateRequestApiModel
    {
        public string ShortName { get; set; }
        public string Name { get; set; }
        public long FacultyId { get; set; }
        public long LevelId { get; set; }
        public string Type { get; set; }
        public string Description { get; set; }
    }
}
