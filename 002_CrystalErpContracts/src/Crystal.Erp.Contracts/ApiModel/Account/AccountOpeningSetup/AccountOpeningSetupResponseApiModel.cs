/*
 * Returns the account opening setup's opening date as a plain string.
 */
namespace Crystal.Erp.Contracts.ApiModel.Account.AccountOpeningSetup
{
    public class AccountOpeningSetupResponseApiModel
    {
        public string OpeningDate { get; set; }
    }
}
