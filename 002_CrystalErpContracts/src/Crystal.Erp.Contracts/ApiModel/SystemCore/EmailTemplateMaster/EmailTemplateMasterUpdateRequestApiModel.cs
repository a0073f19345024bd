/*
 * Carries the id, type and text of a template to update.
 */
namespace Crystal.Erp.Contracts.ApiModel.SystemCore.EmailTemplateMaster;

public class EmailTemplateMasterUpdateRequestApiModel
{
    public long Id { get; set; }
    public string TemplateType { get; set; }
    public string Template { get; set; }
}
