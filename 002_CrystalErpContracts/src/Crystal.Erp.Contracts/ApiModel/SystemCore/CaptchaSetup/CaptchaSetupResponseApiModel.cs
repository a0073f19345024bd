/*
 * Returns the stored captcha site key, secret key and status strings.
 */
namespace Crystal.Erp.Contracts.ApiModel.SystemCore.CaptchaSetup
{
    public class CaptchaSetupResponseApiModel
    {
        public string CaptchaSiteKey { get; set; }
        public string CaptchaSecretKey { get; set; }
        public string Status { get; set; }
    }
}
