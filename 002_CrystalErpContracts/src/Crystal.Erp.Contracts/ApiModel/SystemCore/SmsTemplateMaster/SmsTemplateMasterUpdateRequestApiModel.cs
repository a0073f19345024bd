/*
 * Has the same fields as the create model, plus the Id of the template being changed.
 */
namespace Crystal.Erp.Contracts.ApiModel.SystemCore.SmsTemplateMaster
{
    public class SmsTemplateMasterUpdateRequestApiModel
    {
        public long Id { get; set; }
        public string TemplateType { get; set; }
        public string Template { get; set; }
    }
}
