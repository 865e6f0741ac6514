namespace Talribex.ControlPanel.EcomCards.Api.Accounts.Models.V2;

/// <summary>
/// A region of the accounts' locations.
/// </summary>
public class RegionOutputItem
{
    public Guid Id { get; set; }
    public string Code { get; set; } = string.Empty;
    public string Name { get; set; } = string.Empty;
}
