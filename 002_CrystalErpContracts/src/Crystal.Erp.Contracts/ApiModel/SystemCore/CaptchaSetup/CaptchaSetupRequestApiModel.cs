/*
 * Carries the captcha site and secret keys with a status string to save.
 */
namespace Crystal.Erp.Contracts.ApiModel.SystemCore.CaptchaSetup;

public class CaptchaSetupRequestApiModel
{
    public string CaptchaSiteKey { get; set; }
    public string CaptchaSecretKey { get; set; }
    public string Status { get; set; }
}
