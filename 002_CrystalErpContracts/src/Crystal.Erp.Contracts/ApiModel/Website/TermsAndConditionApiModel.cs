/*
 * Holds one terms-and-conditions text and its Id.
 */
namespace Crystal.Erp.Contracts.ApiModel.Website
{
    public class TermsAndConditionApiModel
    {
        public long TermsandConditonId { get; set; }
        public string TermsandCondition { get; set; }
    }
}
