/*
 * Shows a restaurant customer's statements and prints the invoice behind a chosen statement. The
 * view hands the customer to its view model and, once loaded, asks it to fetch statements for that
 * customer id. The list and the selection are observable properties, so bindings refresh when
 * either changes. Printing checks for a selection, an invoice id and a saved invoice printer. It
 * then calls the invoice print endpoint, fetches the invoice for the user's branch, the company
 * details and, when there is one, the customer's contact details, and sends the result to the
 * printer.
 */
using crystal.erp.desktop.Modules.Restaurant.Models.Database;
using Crystal.Erp.Contracts.ApiModel.Restaurant.RestaurantCustomer;
using Crystal.Erp.Contracts.ApiModel.Restaurant.RestaurantCustomerStatement;
using crystal.erp.desktop.Helpers;
using crystal.erp.desktop.Helpers.Database;
using crystal.erp.desktop.Views;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Crystal.Erp.Contracts.ApiModel.Common;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Crystal.ERP.Desktop.Helpers;
using Crystal.ERP.Desktop.Modules.Restaurant.Print;
using Crystal.Erp.Contracts.ApiModel;
using crystal.erp.desktop.Controls;
using Crystal.Erp.Contracts.ApiModel.Restaurant.Invoice;
using Crystal.Erp.Contracts.EndPoints;
using System;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

namespace crystal.erp.desktop.Modules.Restaurant.Views.Customer.Statement;

/// <summary>
/// Interaction logic for CustomerStatementView.xaml
/// </summary>
public partial class CustomerStatementView : BaseView
{
	private CustomerStatementViewModel _vm;

	public CustomerStatementView(RestaurantCustomerResponseApiModel customer)
	{
		InitializeComponent();
		DataContext = _vm = new CustomerStatementViewModel(customer);
		// The statement fetch waits until the view has loaded rather than running in the
		// constructor, which cannot await.
		Loaded += CustomerStatementView_Loaded;
	}

	private async void CustomerStatementView_Loaded(object sender, System.Windows.RoutedEventArgs e)
	{
		await _vm.GetStatement();
	}
}

public partial class CustomerStatementViewModel : ObservableBase
{
	private readonly RestaurantCustomerResponseApiModel _customer;

	[ObservableProperty]
	private List<RestaurantCustomerStatementResponseApiModel> customerStatements;

	[ObservableProperty]
	[NotifyPropertyChangedFor(nameof(HasOrders))]
	private RestaurantCustomerStatementResponseApiModel selectedStatement;

	public CustomerStatementViewModel(RestaurantCustomerResponseApiModel customer)
	{
		_customer = customer;
	}

	/// <summary>
	/// A null selection makes the comparison null, which reads as false; an empty OrderDetails
	/// gives false as well.
	/// </summary>
	public bool HasOrders => SelectedStatement?.OrderDetails.Count > 0;

	public async Task GetStatement()
	{
		var res = await ApiRequestHandler
			.MakeApiRequestForListAsync<RestaurantCustomerStatementResponseApiModel>("/Restaurant/api/customer-statement", RequestMethod.GET, new() { { "customerId", _customer.CustomerId.ToString() } });
		// On failure the previous list is left in place and only a notification is shown.
		if (!res.Success)
		{
			App.Notification.Show("Error", res.Message);
			return;
		}
		CustomerStatements = res.Result;
	}
	/// <summary>
	/// prints the invoice
	/// </summary>
	[RelayCommand]
	private async Task PrintInvoice()
	{
		if (SelectedStatement is null)
		{
			App.Notification.Show("Error", "Please select a statement to print");
			return;
		}
		if (!SelectedStatement.InvoiceId.HasValue)
		{
			App.Notification.Show("Error", "No invoice found for this statement");
			return;
		}

		try
		{
			// Uses the first stored invoice printer; when none is stored, the result is null and
			// the checks below stop the print.
			string printerName = CrystalDatabase.Instance
			.GetData<InvoicePrinterModel>()?.FirstOrDefault()?.PrinterName;
			if (printerName == null)
			{
				UserInterfaceHelpers.Alert("Error", "Please Setup Invoice printer before printing");
				return;
			}
			// The response of this call is not read, so the steps below run whatever it returns.
			await ApiRequestHandler
						.MakeApiRequestAsync(RestaurantEndPoint.RestaurntInvoicePrint(SelectedStatement.InvoiceId.Value), RequestMethod.GET);

			// long.Parse throws if BranchId is not numeric; the catch below logs that.
			var res = await ApiRequestHandler.MakeApiRequestAsync<RestaurantInvoiceResponseApiModel>(RestaurantEndPoint.GetRestaurantInvoice(SelectedStatement.InvoiceId.Value, branchId: long.Parse(UserSettings.BranchId)));
			// A missing status becomes 0 through GetValueOrDefault and is treated as a failure.
			if (res.Status.GetValueOrDefault() != HttpStatusCode.OK)
			{
				App.Notification.Show("Error", res.Message);
				return;
			}

			CompanyResponseApiModel company = await CompanyHelper.GetCompanyDetailAsync();
			// Starts with blank contact fields so that statements without a customer still print.
			CustomerResponseApiModel customer = new()
			{
				FullName = "",
				Email = "",
				PrimaryMobile = ""
			};
			if (SelectedStatement.CustomerId.HasValue)
			{
				var data = await ApiRequestHandler.MakeApiRequestAsync<CustomerResponseApiModel>(RestaurantEndPoint.GetSingleCustomer(SelectedStatement.CustomerId), requestMethod: RequestMethod.GET, new()
			{ { "customerId", SelectedStatement.CustomerId.ToString() } });

				if (!data.Success)
				{
					App.Notification.Show("Error", data.Message);
					return;
				}
				customer.FullName = data.Result.FullName;
				customer.Email = data.Result.Email;
				customer.PrimaryMobile = data.Result.PrimaryMobile;
			}

			RestaurantInvoicePrint print = new RestaurantInvoicePrint(res.Result, company, customer, dateOfPrint: DateTimeHelper.ToNepaliShortDate(DateTime.Now), dateOfInvoice: res.Result.TransactionDateNp, isTakeAway: false);
			print.Print(printerName);
		}
		catch (System.Exception e)
		{
			// Errors are only logged, and the user sees no notification.
			App.LogError(e);
		}
	}
}
