using Talribex.ControlPanel.EcomCards.Api.SharedModels;

namespace Talribex.ControlPanel.EcomCards.Api.Accounts.Models.V2;

/// <summary>
/// The accounts query: each filter applies only when it is given.
/// </summary>
public class AccountsFilterModel
{
    public string? Name { get; set; }
    public string? Phone { get; set; }
    public string? Email { get; set; }
    public SubscriptionType? Type { get; set; }
    public Guid? RegionId { get; set; }
    public bool? IsConfirmed { get; set; }
    public int PageSize { get; set; }
    public int CurrentPage { get; set; }

    /// <summary>
    /// Gets whether the answer lists every region.
    /// </summary>
    public bool IncludeRegions { get; set; }
}
