/*
 * Returns a stored template's id, type, text and status string.
 */
namespace Crystal.Erp.Contracts.ApiModel.SystemCore.EmailTemplateMaster;

public class EmailTemplateMasterResponseApiModel
{
    public long Id { get; set; }
    public string TemplateType { get; set; }
    public string Template { get; set; }
    public string Status { get; set; }
}
