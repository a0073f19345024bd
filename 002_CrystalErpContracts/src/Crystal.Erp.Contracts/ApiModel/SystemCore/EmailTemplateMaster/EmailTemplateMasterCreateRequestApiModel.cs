/*
 * Carries a template type and template text for a new template.
 */
namespace Crystal.Erp.Contracts.ApiModel.SystemCore.EmailTemplateMaster;

public class EmailTemplateMasterCreateRequestApiModel
{
    public string TemplateType { get; set; }
    public string Template { get; set; }
}
