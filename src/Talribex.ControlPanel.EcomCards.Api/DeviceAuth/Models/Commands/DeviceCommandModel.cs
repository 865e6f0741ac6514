namespace Talribex.ControlPanel.EcomCards.Api.DeviceAuth.Models.Commands;

/// <summary>
/// A command on one device of an owner.
/// </summary>
public class DeviceCommandModel
{
    public string OwnerId { get; set; } = string.Empty;
    public string Reference { get; set; } = string.Empty;
}
