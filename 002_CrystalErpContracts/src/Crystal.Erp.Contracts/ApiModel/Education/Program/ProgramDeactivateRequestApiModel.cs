/*
 * Names the program to deactivate by its Id alone.
 */
namespace Crystal.Erp.Contracts.ApiModel.Education.Program
{
    public class ProgramDeactivateRequestApiModel
    {
        public long Id { get; set; }
    }
}
