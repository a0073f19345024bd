/*
 * Names the program to activate by its Id alone.
 */
namespace Crystal.Erp.Contracts.ApiModel.Education.Program;

public class ProgramActivateRequestApiModel
{
    public long Id { get; set; }
}
