/*
 * Turns device query results into rows for the devices table, building each row with the
 * DeviceTableRow constructor.
 */
using Talribex.ControlPanel.EcomCards.Api.DeviceAuth.Models.Queries;
using Talribex.ControlPanel.EcomCards.Presentation.Devices.ViewModels;

namespace Talribex.ControlPanel.EcomCards.Presentation.Devices.Extensions;

public static class DeviceModelsExtensions
{
    public static DeviceTableRow[] ToTableRows(this IEnumerable<DeviceOutputModel> models)
    {
        // ToArray enumerates the source once here, and an empty input gives an empty array.
        return models.Select(m => new DeviceTableRow(m)).ToArray();
    }
}
