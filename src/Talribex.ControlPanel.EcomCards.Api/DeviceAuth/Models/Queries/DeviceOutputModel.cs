/*
 * Describes one owner's device in a devices query answer: reference, name, registration time,
 * address, version, user agent, and flags for authorization and role.
 */
namespace Talribex.ControlPanel.EcomCards.Api.DeviceAuth.Models.Queries;

/// <summary>
/// A device of an account owner.
/// </summary>
public class DeviceOutputModel
{
    /// <summary>
    /// A device command names its target by this reference.
    /// </summary>
    public string Reference { get; set; } = string.Empty;
    public string DisplayName { get; set; } = string.Empty;
    public DateTime RegisteredAt { get; set; }
    public string Ip { get; set; } = string.Empty;
    public string Version { get; set; } = string.Empty;
    public string UserAgent { get; set; } = string.Empty;
    public bool CanManageDevices { get; set; }
    public bool IsAuthorized { get; set; }
    public bool IsPrimary { get; set; }
    public bool IsNew { get; set; }
}
