/*
 * Builds the view, then creates a RequestsListViewModel and assigns it to both DataContext and _vm
 * in one statement, so the view's bindings and the field always share the same instance.
 */
using crystal.erp.desktop.Views;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using crystal.erp.desktop.Helpers;
using Crystal.Erp.Contracts.ApiModel.Restaurant.Common;
using Crystal.Erp.Contracts.ApiModel.Restaurant.Order.OrderItemCancellationRequest;
using Crystal.Erp.Contracts.ApiModel.Restaurant.Table;
using Crystal.Erp.Contracts.EndPoints;
using Notification.Wpf;
using System.Net.Http;

namespace crystal.erp.desktop.Modules.Restaurant.Views.CancelRequestList;

public partial class OrderItemCancellationRequestView : BaseView
{
	private readonly RequestsListViewModel _vm;

	public OrderItemCancellationRequestView()
	{
		InitializeComponent();
		DataContext = _vm = new RequestsListViewModel();
	}
}
