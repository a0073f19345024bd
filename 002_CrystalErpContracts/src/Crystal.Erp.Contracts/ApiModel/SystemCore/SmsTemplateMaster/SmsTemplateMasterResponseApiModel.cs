/*
 * An SMS template with its Id, type, text and Status, which are the create fields plus Id and
 * Status.
 */
namespace Crystal.Erp.Contracts.ApiModel.SystemCore.SmsTemplateMaster
{
    public class SmsTemplateMasterResponseApiModel
    {
        public long Id { get; set; }
        public string TemplateType { get; set; }
        public string Template { get; set; }
        public string Status { get; set; }
    }
}
