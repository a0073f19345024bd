/*
 * Holds SMS gateway settings: identity, token, endpoint and a customer-sending flag kept as text.
 */
namespace Crystal.Erp.Contracts.ApiModel.Sms;

public class SmsSetupRequestApiModel
{
    public string Identity { get; set; }
    public string Token { get; set; }
    public string ApiEndPoint { get; set; }
    public string SendSmsToCustomer { get; set; }
}
