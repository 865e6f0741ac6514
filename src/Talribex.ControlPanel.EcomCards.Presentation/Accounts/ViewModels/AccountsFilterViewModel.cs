using Talribex.ControlPanel.EcomCards.Api.Accounts.Models.V2;
using Talribex.ControlPanel.EcomCards.Api.SharedModels;
using Talribex.ControlPanel.EcomCards.Presentation.Regions.ViewModels;
using Talribex.ControlPanel.Components.ViewModels;
using Microsoft.AspNetCore.Components;

namespace Talribex.ControlPanel.EcomCards.Presentation.Accounts.ViewModels;

/// <summary>
/// Binds account filter inputs with query-string persistence support.
/// </summary>
public class AccountsFilterViewModel : QueryStringBindable
{
    private string? _name;
    private string? _phone;
    private string? _email;
    private SubscriptionType? _type;
    private Guid? _regionId;
    private RegionSelectItem? _selectedRegion;
    private bool? _isConfirmed;
    /// <summary>
    /// Defaults are 25 rows per page starting at page 1, so a filter built without query values
    /// still requests the first page.
    /// </summary>
    private int _pageSize = 25;
    private int _currentPage = 1;

    /// <summary>
    /// Creates instance without navigation support.
    /// </summary>
    public AccountsFilterViewModel() { }

    /// <summary>
    /// Creates instance with navigation support for query-string updates.
    /// </summary>
    /// <param name="navigationManager">Blazor navigation manager.</param>
    public AccountsFilterViewModel(NavigationManager navigationManager)
        : base(navigationManager) { }

    /// <summary>
    /// Gets or sets account name filter.
    /// </summary>
    public string? Name
    {
        get => _name;
        // Every filter setter goes through UpdateQueryStringIfChanged, so all filter values are
        // persisted to the query string the same way.
        set => UpdateQueryStringIfChanged(ref _name, value);
    }

    /// <summary>
    /// Gets or sets mobile number filter.
    /// </summary>
    public string? Phone
    {
        get => _phone;
        set => UpdateQueryStringIfChanged(ref _phone, value);
    }

    /// <summary>
    /// Gets or sets email filter.
    /// </summary>
    public string? Email
    {
        get => _email;
        set => UpdateQueryStringIfChanged(ref _email, value);
    }

    /// <summary>
    /// Gets or sets account subscription type filter.
    /// </summary>
    public SubscriptionType? Type
    {
        get => _type;
        set => UpdateQueryStringIfChanged(ref _type, value);
    }

    /// <summary>
    /// Gets or sets region filter.
    /// </summary>
    public Guid? RegionId
    {
        get => _regionId;
        set => UpdateQueryStringIfChanged(ref _regionId, value);
    }

    /// <summary>
    /// Gets or sets selected region from autocomplete.
    /// </summary>
    public RegionSelectItem? SelectedRegion
    {
        get => _selectedRegion;
        set
        {
            // The selected item itself is stored without any query-string update; only its Id is
            // persisted, through RegionId.
            _selectedRegion = value;
            // Clearing the selection sets RegionId to null and removes the region filter. Setting
            // RegionId directly does not change SelectedRegion, so the two can differ.
            RegionId = value?.Id;
        }
    }

    /// <summary>
    /// Gets or sets owner verification status filter.
    /// </summary>
    public bool? IsConfirmed
    {
        get => _isConfirmed;
        set => UpdateQueryStringIfChanged(ref _isConfirmed, value);
    }

    /// <summary>
    /// Gets or sets page size.
    /// </summary>
    public int PageSize
    {
        get => _pageSize;
        set => UpdateQueryStringIfChanged(ref _pageSize, value);
    }

    /// <summary>
    /// Gets or sets current page.
    /// </summary>
    public int CurrentPage
    {
        get => _currentPage;
        set => UpdateQueryStringIfChanged(ref _currentPage, value);
    }

    /// <summary>
    /// Creates API query model from current filter values.
    /// </summary>
    /// <param name="includeRegions">Whether to include all regions in grid query result.</param>
    /// <returns>API query model.</returns>
    public AccountsFilterModel ToQuery(bool includeRegions)
        => new()
        {
            Name = Name,
            Phone = Phone,
            Email = Email,
            Type = Type,
            RegionId = RegionId,
            IsConfirmed = IsConfirmed,
            PageSize = PageSize,
            CurrentPage = CurrentPage,
            IncludeRegions = includeRegions
        };
}
