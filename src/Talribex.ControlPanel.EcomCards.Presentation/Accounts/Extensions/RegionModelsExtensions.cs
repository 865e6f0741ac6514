using Talribex.ControlPanel.EcomCards.Api.Accounts.Models.V2;
using Talribex.ControlPanel.EcomCards.Presentation.Regions.ViewModels;

namespace Talribex.ControlPanel.EcomCards.Presentation.Accounts.Extensions;

/// <summary>
/// Extension methods for converting region output models into view models.
/// </summary>
public static class RegionModelsExtensions
{
    /// <summary>
    /// Converts a region output item into a region select view model.
    /// </summary>
    /// <param name="item">Region output item.</param>
    /// <returns>Region select view model.</returns>
    public static RegionSelectItem ToSelectItem(this RegionOutputItem item)
        => new()
        {
            Id = item.Id,
            Code = item.Code,
            Name = item.Name
        };

    /// <summary>
    /// Converts an array of region output items into region select view models.
    /// </summary>
    /// <param name="items">Region output items.</param>
    /// <returns>Region select view model array.</returns>
    public static RegionSelectItem[] ToSelectItems(this RegionOutputItem[] items)
        => [..items.Select(ToSelectItem)];
}
