namespace Talribex.ControlPanel.EcomCards.Api.SharedModels;

/// <summary>
/// Which devices a devices query returns.
/// </summary>
public enum DeviceStateFilter
{
    AuthorizedOrNot
}
