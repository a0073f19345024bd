/*
 * One payment method row: ids, name and type, plus TenderedAmount as the only observable property
 * and ReturnAmount as a plain field.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace crystal.erp.desktop.Modules.Restaurant.ViewModels
{
    public partial class PaymentMethodViewModel : ObservableBase
    {
        public long PaymentMethodId { get; set; }
        public string Code { get; set; }
        [ObservableProperty]
        private decimal tenderedAmount;
        public decimal ReturnAmount { get; set; }
        public string Name { get; set; }
        public string PaymentMethodType { get; set; }
    }
}
