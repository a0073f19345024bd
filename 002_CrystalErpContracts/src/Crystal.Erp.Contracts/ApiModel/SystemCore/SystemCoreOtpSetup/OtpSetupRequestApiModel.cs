/*
 * Holds the OTP time limit as text rather than as a numeric type.
 */
namespace Crystal.Erp.Contracts.ApiModel.SystemCore.SystemCoreOtpSetup
{
    public class OtpSetupRequestApiModel
    {
        public string OtpTimeLimit { get; set; }
    }
}
