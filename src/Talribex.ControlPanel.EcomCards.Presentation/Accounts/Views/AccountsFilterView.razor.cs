/*
 * Loads filtered account data for a Blazor filter component and reports the results and loading
 * state to its parent through callbacks. On initialization it links the view model to navigation
 * and reloads whenever the view model raises PropertyChanged. Each load sends the view model's
 * query through the gateway. On success it refills the region list and passes the result upward;
 * on failure it shows an alert dialog.
 */
using Talribex.ControlPanel.Components.Extensions;
using Talribex.ControlPanel.EcomCards.Api;
using Talribex.ControlPanel.EcomCards.Api.Accounts.Models.V2;
using Talribex.ControlPanel.EcomCards.Api.Extensions;
using Talribex.ControlPanel.EcomCards.Presentation.Accounts.Extensions;
using Talribex.ControlPanel.EcomCards.Presentation.Accounts.ViewModels;
using Talribex.ControlPanel.EcomCards.Presentation.Regions.ViewModels;
using Talribex.ControlPanel.EcomCards.Presentation.Resources;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using MudBlazor;

namespace Talribex.ControlPanel.EcomCards.Presentation.Accounts.Views;

[Authorize]
public partial class AccountsFilterView
{
    private bool isLoading;

    [Parameter, EditorRequired]
    public AccountsFilterViewModel ViewModel { get; set; } = null!;

    /// <summary>
    /// Reads the parameter and throws InvalidOperationException if it was never set.
    /// </summary>
    private AccountsFilterViewModel RequiredViewModel =>
        ViewModel ?? throw new InvalidOperationException("Filter is not set.");

    [Parameter, EditorRequired]
    public EventCallback<AccountsIndexModel> OnResponseCompleted { get; set; }

    [Parameter, EditorRequired]
    public EventCallback<bool> OnLoading { get; set; }

    private readonly RegionsFilterViewModel regionsViewModel = new RegionsFilterViewModel();

    [Inject]
    private IDialogService DialogService { get; set; } = null!;

    [Inject]
    private NavigationManager NavigationManager { get; set; } = null!;

    [Inject]
    private EcomCardsGateway Gateway { get; set; } = null!;

    [AllowAnonymous]
    protected override Task OnInitializedAsync()
    {
        RequiredViewModel.BindToNavigationManager(NavigationManager);
        // Every property change starts a fresh load without regions.
        RequiredViewModel
            .PropertyChanged += (_, _) => LoadAccountsAsync();

        // Only this first load asks for regions, so the region list is filled once at startup.
        return LoadAccountsAsync(true);
    }

    private async Task LoadAccountsAsync(bool includeRegions = false)
    {
        try
        {
            isLoading = true;
            // The parent is told loading has started before the request goes out.
            await OnLoading.InvokeAsync(isLoading);

            await (await Gateway.AccountsManagement.V2.FilterAsync(
                    RequiredViewModel.ToQuery(includeRegions)))
                .Switch(
                    Success: successResponse =>
                    {
                        regionsViewModel.PopulateRegions(
                            successResponse.Result.Regions.ToSelectItems());

                        // Re-selects the region whose Id equals RegionId from the refreshed list,
                        // or null when none matches.
                        RequiredViewModel.SelectedRegion = regionsViewModel.Regions
                            .FirstOrDefault(x => x.Id == RequiredViewModel.RegionId);

                        return OnResponseCompleted.InvokeAsync(successResponse.Result);
                    },
                    Failed: failedResponse =>
                        DialogService.AlertAsync(failedResponse.Message));
        }
        finally
        {
            // In the finally block, loading is reset and the parent notified after success,
            // failure or an exception, then the component re-renders.
            isLoading = false;
            await OnLoading.InvokeAsync(isLoading);
            StateHasChanged();
        }
    }
}
