/*
 * Returns the OTP time limit as text, declared with a file-scoped namespace.
 */
namespace Crystal.Erp.Contracts.ApiModel.SystemCore.SystemCoreOtpSetup;

public class OtpSetupResponseApiModel
{
    public string OtpTimeLimit { get; set; }
}
