using Talribex.ControlPanel.EcomCards.Api.Accounts.Models.V2;
using Talribex.ControlPanel.EcomCards.Presentation.Resources;
using Talribex.ControlPanel.Components.Extensions;
using MudBlazor;

namespace Talribex.ControlPanel.EcomCards.Presentation.Accounts.ViewModels;

/// <summary>
/// Represents a presentation-friendly account row model.
/// </summary>
public class AccountTableRow
{
    /// <summary>
    /// Creates a table row from an account output model.
    /// </summary>
    /// <param name="model">Account output model.</param>
    public AccountTableRow(AccountOutputModel model)
    {
        Id = model.Id;
        OwnerId = model.OwnerId;
        OwnerName = model.OwnerName;
        BusinessName = model.BusinessName;
        Phone = model.Phone;
        Email = model.Email;
        AccountNumber = model.AccountNumber;
        LocationId = model.LocationId;
        LocationName = model.LocationName;
        LocationCode = model.LocationCode;
        RegionId = model.RegionId;
        RegionName = model.RegionName;
        RegionCode = model.RegionCode;
        IsDisabled = model.IsDisabled;
        Longitude = model.Longitude;
        Latitude = model.Latitude;
        // The phrase and theme are computed once here and are init-only, so changing IsDisabled
        // later leaves both showing the original status.
        IsEnabledPhrase = model.IsDisabled ? EcomCardsPhrases.Disabled : EcomCardsPhrases.Enabled;
        // A disabled account gets Warning and an enabled one gets Secondary, converted to the
        // MudBlazor theme string the row exposes.
        StatusTheme = GetStatusTheme(model.IsDisabled).ToMudTheme();
        // This reads from the model rather than this row's properties, so the label reflects the
        // values passed in. Region, name and code fill format slots 0, 1 and 2 in that order, and
        // a null part formats as empty text.
        LocationFullName = GetLocationFullName(model);
    }

    /// <summary>
    /// Gets account identifier.
    /// </summary>
    public Guid Id { get; set; }

    /// <summary>
    /// Gets account owner identifier.
    /// </summary>
    public string? OwnerId { get; set; }

    /// <summary>
    /// Gets account owner name.
    /// </summary>
    public string? OwnerName { get; set; }

    /// <summary>
    /// Gets account business name.
    /// </summary>
    public string? BusinessName { get; set; }

    /// <summary>
    /// Gets account mobile number.
    /// </summary>
    public string? Phone { get; set; }

    /// <summary>
    /// Gets account email.
    /// </summary>
    public string? Email { get; set; }

    /// <summary>
    /// Gets account number.
    /// </summary>
    public string? AccountNumber { get; set; }

    /// <summary>
    /// Gets location identifier.
    /// </summary>
    public Guid LocationId { get; set; }

    /// <summary>
    /// Gets location name.
    /// </summary>
    public string? LocationName { get; set; }

    /// <summary>
    /// Gets location code.
    /// </summary>
    public string? LocationCode { get; set; }

    /// <summary>
    /// Gets location display name with region and code.
    /// </summary>
    public string LocationFullName { get; set; }

    /// <summary>
    /// Gets region identifier.
    /// </summary>
    public Guid RegionId { get; set; }

    /// <summary>
    /// Gets region name.
    /// </summary>
    public string? RegionName { get; set; }

    /// <summary>
    /// Gets region code.
    /// </summary>
    public string? RegionCode { get; set; }

    /// <summary>
    /// Gets whether account is disabled.
    /// </summary>
    public bool IsDisabled { get; set; }

    /// <summary>
    /// Gets longitude.
    /// </summary>
    public double? Longitude { get; set; }

    /// <summary>
    /// Gets latitude.
    /// </summary>
    public double? Latitude { get; set; }

    /// <summary>
    /// Gets display phrase for account enabled status.
    /// </summary>
    public string IsEnabledPhrase { get; init; }

    /// <summary>
    /// Gets MudBlazor theme implementation for status color.
    /// </summary>
    public string? StatusTheme { get; init; }

    /// <summary>
    /// Gets status theme color.
    /// </summary>
    /// <param name="isDisabled">Account disabled state.</param>
    /// <returns>Theme color.</returns>
    public static Color? GetStatusTheme(bool isDisabled) => isDisabled ? Color.Warning : Color.Secondary;

    /// <summary>
    /// Builds location display label using region, name, and code.
    /// </summary>
    /// <param name="model">Account model.</param>
    /// <returns>Formatted location display name.</returns>
    public static string GetLocationFullName(AccountOutputModel model)
        => string.Format(EcomCardsPhrases.LocationFullNameFormat, model.RegionName, model.LocationName, model.LocationCode);
}
