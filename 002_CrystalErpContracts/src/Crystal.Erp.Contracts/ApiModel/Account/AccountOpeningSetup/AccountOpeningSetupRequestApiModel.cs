/*
 * Carries the account opening date, as a string, in a setup request.
 */
namespace Crystal.Erp.Contracts.ApiModel.Account.AccountOpeningSetup
{
    public class AccountOpeningSetupRequestApiModel
    {
        public string OpeningDate { get; set; }
    }
}
