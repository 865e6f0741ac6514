using Talribex.ControlPanel.EcomCards.Api.SharedModels;

namespace Talribex.ControlPanel.EcomCards.Api.DeviceAuth.Models.Queries;

/// <summary>
/// The answer to a devices query.
/// </summary>
public class DevicesIndexModel
{
    public Paginated<DeviceOutputModel> Devices { get; set; } = new();
}
