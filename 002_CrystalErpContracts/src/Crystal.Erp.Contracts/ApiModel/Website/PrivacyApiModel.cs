/*
 * Holds one privacy policy text and its Id.
 */
namespace Crystal.Erp.Contracts.ApiModel.Website
{
    public class PrivacyPolicyApiModel
    {
        public long PrivacyPolicyId { get; set; }
        public string PrivacyPolicy { get; set; }
    }
}
