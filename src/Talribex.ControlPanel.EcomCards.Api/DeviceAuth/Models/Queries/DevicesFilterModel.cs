using Talribex.ControlPanel.EcomCards.Api.SharedModels;

namespace Talribex.ControlPanel.EcomCards.Api.DeviceAuth.Models.Queries;

/// <summary>
/// The query of an owner's devices.
/// </summary>
public class DevicesFilterModel
{
    public string OwnerId { get; set; } = string.Empty;
    public DeviceStateFilter DeviceState { get; set; }
    public int Page { get; set; }
    public int Size { get; set; }
}
