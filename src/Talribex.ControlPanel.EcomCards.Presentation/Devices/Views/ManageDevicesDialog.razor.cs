/*
 * Shows one account owner's devices in two tables, authorized and unauthorized, loaded through the
 * gateway's device query 50 at a time. Each row action (authorize, unauthorize, delete, set as
 * primary) asks for confirmation, flags the row and the shared loading state, and sends one
 * command. On success it edits the local lists in place instead of reloading, then recomputes the
 * counters. A failed response only shows an error notification and leaves the lists as they were.
 * The first load runs from OnInitializedAsync, and after that a change of CurrentPage starts each
 * reload.
 */
using Talribex.ControlPanel.Components.Abstractions.Notifications;
using Talribex.ControlPanel.Components.Extensions;
using Talribex.ControlPanel.EcomCards.Api;
using Talribex.ControlPanel.EcomCards.Api.DeviceAuth.Models.Commands;
using Talribex.ControlPanel.EcomCards.Api.DeviceAuth.Models.Queries;
using Talribex.ControlPanel.EcomCards.Api.Extensions;
using Talribex.ControlPanel.EcomCards.Api.SharedModels;
using Talribex.ControlPanel.EcomCards.Presentation.Accounts.ViewModels;
using Talribex.ControlPanel.EcomCards.Presentation.Devices.ViewModels;
using Talribex.ControlPanel.EcomCards.Presentation.Resources;
using Talribex.ControlPanel.Helpers;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using MudBlazor;

namespace Talribex.ControlPanel.EcomCards.Presentation.Devices.Views;

[Authorize]
public partial class ManageDevicesDialog : ComponentBase
{
    #region Cascading Parameters

    /// <summary>
    /// Supplied by the enclosing MudBlazor dialog. It is null when the component is rendered
    /// outside one, and then Close does nothing.
    /// </summary>
    [CascadingParameter] private MudDialogInstance? MudDialog { get; set; }

    #endregion

    #region Parameters

    [Parameter, EditorRequired]
    public AccountTableRow SelectedUser { get; set; } = default!;
    /// <summary>
    /// Falls back to an empty string when no row was passed, so every query and command below gets
    /// a non-null owner id.
    /// </summary>
    private string OwnerId => SelectedUser?.OwnerId ?? string.Empty;

    #endregion

    #region Injects

    [Inject]
    private IDialogService DialogService { get; set; } = default!;

    [Inject]
    private INotificationService NotificationService { get; set; } = default!;

    [Inject]
    private EcomCardsGateway Gateway { get; set; } = default!;

    #endregion

    #region State

    /// <summary>
    /// Placeholder text shown until the first successful load replaces it through
    /// GetTotalDevicesDisplay.
    /// </summary>
    private string totalAuthorizedDevices = "...";
    private string totalUnauthorizedDevices = "...";
    /// <summary>
    /// A single flag shared by the load and all row actions. Each one sets it before its request
    /// and clears it in its own finally block.
    /// </summary>
    private bool isLoading = false;
    private int totalPages = 0;

    /// <summary>
    /// Both lists hold only the rows of the loaded page. Row actions move the same DeviceTableRow
    /// instances between them by reference.
    /// </summary>
    private List<DeviceTableRow> authorizedDevices = [];
    private List<DeviceTableRow> unauthorizedDevices = [];

    private int _currentPage = 1;
    /// <summary>
    /// Assigning a different page number starts a new load, and assigning the current value does
    /// nothing. Because of this, FillDevicesTables does not trigger a second load when the server
    /// reports the page that was asked for.
    /// </summary>
    private int CurrentPage
    {
        get => _currentPage;
        set
        {
            if (value != _currentPage)
            {
                _currentPage = value;
                LoadDevicesAsync().GetAwaiter();
            }
        }
    }

    #endregion

    #region Life cycle
    protected override Task OnInitializedAsync()
    {
        // The first load uses the initial page 1.
        return LoadDevicesAsync();
    }

    #endregion

    #region Load

    private async Task LoadDevicesAsync()
    {
        try
        {
            isLoading = true;

            // Rendered before the await so the loading state is visible while the request is in
            // flight.
            StateHasChanged();

            // Authorized and unauthorized devices come back together in one request and are split
            // locally by FillDevicesTables.
            var response = await Gateway.DevicesQueries.FilterAsync(new()
            {
                OwnerId = OwnerId,
                DeviceState = DeviceStateFilter.AuthorizedOrNot,
                Page = CurrentPage,
                Size = 50
            });

            // On success the tables are rebuilt from the returned page. On failure only an error
            // notification appears and the previous rows stay.
            response.Switch(
                successResponse =>
                {
                    FillDevicesTables(successResponse.Result.Devices);
                },
                failedResponse =>
                {
                    NotificationService.ShowError(failedResponse.Message);
                });
        }
        finally
        {
            // Runs even when the request throws, so the flag is cleared and the view rerendered in
            // every case.
            isLoading = false;

            StateHasChanged();
        }
    }

    private void FillDevicesTables(Paginated<DeviceOutputModel> devices)
    {
        // Adopts the page numbers reported by the server. When the reported page equals the
        // requested one, the setter starts no further load.
        CurrentPage = devices.CurrentPage;
        totalPages = devices.LastPage;

        // The lists are cleared and refilled rather than replaced. Each device lands in exactly
        // one of them, chosen by IsAuthorized.
        authorizedDevices.Clear();
        unauthorizedDevices.Clear();

        foreach (var device in devices.Results)
        {
            if (device.IsAuthorized)
            {
                authorizedDevices.Add(new DeviceTableRow(device));
            }
            else
            {
                unauthorizedDevices.Add(new DeviceTableRow(device));
            }
        }

        RefreshDevicesCount();
    }

    private void RefreshDevicesCount()
    {
        totalAuthorizedDevices = GetTotalDevicesDisplay(authorizedDevices.Count);
        totalUnauthorizedDevices = GetTotalDevicesDisplay(unauthorizedDevices.Count);
    }

    /// <summary>
    /// Caps the label at twenty. For example, 7 gives "7", 20 gives "20", and 21 or more gives
    /// "20+". The count covers only the loaded page, which can hold up to 50 devices.
    /// </summary>
    private string GetTotalDevicesDisplay(int total)
    {
        if (total <= 20)
        {
            return total.ToString();
        }

        return "20+";
    }

    #endregion

    #region Authorize and Unauthorize

    private async Task AuthorizeAsync(DeviceTableRow row)
    {
        // Declining the confirmation returns before any state is touched, so nothing needs
        // resetting.
        var confirmed = await DialogService.ConfirmAsync(EcomCardsPhrases.ConfirmAuthorizeDevice,
            EcomCardsPhrases.AuthorizeDevice,
            MudBlazor.Color.Primary);

        if (!confirmed)
        {
            return;
        }

        try
        {
            isLoading = true;
            // Flags this row while its command runs. The finally block resets it whatever the
            // outcome.
            row.StateIsChanging = true;

            StateHasChanged();

            var response = await Gateway.DevicesCommands.AuthorizeAsync(new()
            {
                OwnerId = OwnerId,
                Reference = row.Reference
            });

            response.Switch(
                successResponse =>
                {
                    // The row object itself is updated and moved to the other list, so both tables
                    // and counters change without another query.
                    row.Authorize();
                    unauthorizedDevices.Remove(row);
                    authorizedDevices.Add(row);
                    RefreshDevicesCount();

                    NotificationService.ShowSuccess(successResponse.Message);
                },
                failedResponse =>
                {
                    NotificationService.ShowError(failedResponse.Message);
                });
        }
        finally
        {
            isLoading = false;
            row.StateIsChanging = false;

            StateHasChanged();
        }
    }

    private async Task UnauthorizeAsync(DeviceTableRow row)
    {
        var confirmed = await DialogService.ConfirmAsync(EcomCardsPhrases.ConfirmUnauthorizeDevice,
            EcomCardsPhrases.UnauthorizeDevice,
            MudBlazor.Color.Primary);

        if (!confirmed)
        {
            return;
        }

        try
        {
            isLoading = true;
            row.StateIsChanging = true;

            StateHasChanged();

            var response = await Gateway.DevicesCommands.UnauthorizeAsync(new()
            {
                OwnerId = OwnerId,
                Reference = row.Reference
            });

            response.Switch(
                successResponse =>
                {
                    // Mirror of authorization: the row is updated and moved back to the
                    // unauthorized list.
                    row.Unauthorize();
                    authorizedDevices.Remove(row);
                    unauthorizedDevices.Add(row);
                    RefreshDevicesCount();

                    NotificationService.ShowSuccess(successResponse.Message);
                },
                failedResponse =>
                {
                    NotificationService.ShowError(failedResponse.Message);
                });
        }
        finally
        {
            isLoading = false;
            row.StateIsChanging = false;

            StateHasChanged();
        }
    }

    #endregion

    #region Delete

    private async Task DeleteAsync(DeviceTableRow row)
    {
        var confirmed = await DialogService.ConfirmDeleteAsync(EcomCardsPhrases.ConfirmDeleteDevice);

        if (!confirmed)
        {
            return;
        }

        try
        {
            isLoading = true;
            row.StateIsChanging = true;

            StateHasChanged();

            var response = await Gateway.DevicesCommands.DeleteAsync(new()
            {
                OwnerId = OwnerId,
                Reference = row.Reference
            });

            response.Switch(
                successResponse =>
                {
                    // The row is in only one of the two lists. Removing it from both avoids
                    // checking which one, since Remove on the list that lacks it simply returns
                    // false.
                    authorizedDevices.Remove(row);
                    unauthorizedDevices.Remove(row);
                    RefreshDevicesCount();

                    NotificationService.ShowSuccess(successResponse.Message);
                },
                failedResponse =>
                {
                    NotificationService.ShowError(failedResponse.Message);
                });
        }
        finally
        {
            isLoading = false;
            row.StateIsChanging = false;

            StateHasChanged();
        }
    }

    #endregion

    #region Primary

    private async Task SetAsPrimaryAsync(DeviceTableRow row)
    {
        var confirmed = await DialogService.ConfirmAsync(EcomCardsPhrases.ConfirmSetAsPrimaryDevice,
            EcomCardsPhrases.SetDeviceAsPrimary,
            MudBlazor.Color.Primary);

        if (!confirmed)
        {
            return;
        }

        try
        {
            isLoading = true;
            row.StateIsChanging = true;

            StateHasChanged();

            var response = await Gateway.DevicesCommands.SetAsPrimaryAsync(new()
            {
                OwnerId = OwnerId,
                Reference = row.Reference
            });

            response.Switch(
                successResponse =>
                {
                    // Only authorized rows are searched for the previous primary. That row is
                    // unset before the chosen row is marked, so the old and new primary do not
                    // both show as primary.
                    var deviceThatIsCurrentlyPrimary = authorizedDevices.FirstOrDefault(x => x.IsPrimary);
                    deviceThatIsCurrentlyPrimary?.UnsetAsPrimary();

                    row.SetAsPrimary();
                    RefreshDevicesCount();

                    NotificationService.ShowSuccess(successResponse.Message);
                },
                failedResponse =>
                {
                    NotificationService.ShowError(failedResponse.Message);
                });
        }
        finally
        {
            // Reset here as well as on success, so a failed or throwing request leaves the row
            // usable again.
            isLoading = false;
            row.StateIsChanging = false;
            
            StateHasChanged();
        }
    }

    #endregion

    #region Helpers

    private void Close()
    {
        MudDialog?.Close();
    }

    #endregion
}
