/*
 * Holds an SMS template's type and text for creation, with no Id yet.
 */
namespace Crystal.Erp.Contracts.ApiModel.SystemCore.SmsTemplateMaster
{
    public class SmsTemplateMasterCreateRequestApiModel
    {
        public string TemplateType { get; set; }
        public string Template { get; set; }
    }
}
