/*
 * Returns the stored top and bottom bill message texts.
 */
namespace Crystal.Erp.Contracts.ApiModel.SystemCore.BillMessageSetupController
{
    public class BillMessageSetupResponseApiModel
    {
        public string TopMessage { get; set; }
        public string BottomMessage { get; set; }
    }
}
