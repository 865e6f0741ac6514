/*
 * Holds one account in the paged answer to an accounts query, with its owner, contact details and
 * account number, the location and region it belongs to, whether it is disabled, and its position.
 */
namespace Talribex.ControlPanel.EcomCards.Api.Accounts.Models.V2;

/// <summary>
/// An EcomCards account.
/// </summary>
public class AccountOutputModel
{
    public Guid Id { get; set; }
    public string? OwnerId { get; set; }
    public string? OwnerName { get; set; }
    public string? BusinessName { get; set; }
    public string? Phone { get; set; }
    public string? Email { get; set; }
    public string? AccountNumber { get; set; }
    public Guid LocationId { get; set; }
    public string? LocationName { get; set; }
    public string? LocationCode { get; set; }
    public Guid RegionId { get; set; }
    public string? RegionName { get; set; }
    public string? RegionCode { get; set; }
    public bool IsDisabled { get; set; }
    /// <summary>
    /// Longitude and latitude are nullable, so an account may have no position.
    /// </summary>
    public double? Longitude { get; set; }
    public double? Latitude { get; set; }
}
