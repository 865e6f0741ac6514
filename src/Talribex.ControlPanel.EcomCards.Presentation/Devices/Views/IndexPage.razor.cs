/*
 * Backs an authorized page that shows accounts as table rows and opens a device dialog for a
 * chosen row. Its handlers only copy the incoming results, the page count and the loading flag
 * into fields, then return already-completed tasks.
 */
using Talribex.ControlPanel.Components.Layouts;
using Talribex.ControlPanel.EcomCards.Api;
using Talribex.ControlPanel.EcomCards.Api.Accounts.Models.V2;
using Talribex.ControlPanel.EcomCards.Presentation.Accounts.Extensions;
using Talribex.ControlPanel.EcomCards.Presentation.Accounts.ViewModels;
using Talribex.ControlPanel.EcomCards.Presentation.Accounts.Views;
using Talribex.ControlPanel.EcomCards.Presentation.Resources;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using MudBlazor;

namespace Talribex.ControlPanel.EcomCards.Presentation.Devices.Views;

[Authorize]
[Layout(typeof(MainLayout))]
[Route("/users-services/device-auth")]
public partial class IndexPage
{
	private bool isLoading;
	private int totalPages;

	[Inject] private IDialogService DialogService { get; set; } = null!;
	[Inject] private EcomCardsGateway Gateway { get; set; } = null!;

	private AccountTableRow[] accounts = [];

	private AccountsFilterViewModel filter = new();

	/// <summary>
	/// Replaces the whole row array instead of appending to it, and uses the last page number from
	/// the same response as the total page count.
	/// </summary>
	private Task ResponseCompletedAsync(AccountsIndexModel indexModel)
	{
		accounts = indexModel.Accounts.Results.ToTableRows();
		totalPages = indexModel.Accounts.LastPage;
		return Task.CompletedTask;
	}

	private Task LoadedAsync(bool isLoading)
	{
		// The parameter hides the field of the same name, so this. is needed here.
		this.isLoading = isLoading;
		return Task.CompletedTask;
	}

	private Task ManageDevicesAsync(AccountTableRow row)
	{
		// The row's owner name becomes the dialog title, and the row itself is passed as
		// SelectedUser.
		return DialogService.ShowAsync<ManageDevicesDialog>(row.OwnerName, new DialogParameters<ManageDevicesDialog>
		{
			{ x => x.SelectedUser, row }
		});
	}
}
