/*
 * Carries the top and bottom bill message texts to save.
 */
namespace Crystal.Erp.Contracts.ApiModel.SystemCore.BillMessageSetupController
{
    public class BillMessageSetupRequestApiModel
    {
        public string TopMessage { get; set; }
        public string BottomMessage { get; set; }
    }
}
