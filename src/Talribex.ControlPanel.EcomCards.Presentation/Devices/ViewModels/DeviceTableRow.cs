/*
 * Holds one device's data for table display, copying a query model's fields and formatting its
 * registration time as text. Its methods change authorization and primary status in place, so the
 * row can show a change without a new model.
 */
using Talribex.ControlPanel.EcomCards.Api.DeviceAuth.Models.Queries;
using Talribex.ControlPanel.Extensions;

namespace Talribex.ControlPanel.EcomCards.Presentation.Devices.ViewModels;

public class DeviceTableRow
{
    public DeviceTableRow(DeviceOutputModel model)
    {
        Reference = model.Reference;
        DisplayName = model.DisplayName;
        RegisteredAt = model.RegisteredAt.ToDateTimeString();
        Ip = model.Ip;
        Version = model.Version;
        UserAgent = model.UserAgent;
        CanManageDevices = model.CanManageDevices;
        // A device can be made primary only if devices can be managed and it is not primary yet;
        // for example, manage true and primary false gives true.
        CanBePrimary = model.CanManageDevices && !model.IsPrimary;
        IsAuthorized = model.IsAuthorized;
        IsPrimary = model.IsPrimary;
        IsNew = model.IsNew;
    }

    public string Reference { get; set; }
    public string DisplayName { get; set; }
    public string RegisteredAt { get; set; }
    public string Ip { get; set; }
    public string Version { get; set; }
    public string UserAgent { get; set; }
    public bool CanManageDevices { get; set; }
    public bool CanBePrimary { get; set; }
    public bool IsAuthorized { get; set; }
    public bool IsPrimary { get; set; }
    public bool IsNew { get; set; }
    /// <summary>
    /// Not taken from the model, so it starts false and is left for callers to set while a change
    /// is pending.
    /// </summary>
    public bool StateIsChanging { get; set; }

    public void Authorize() => IsAuthorized = true;

    public void Unauthorize() => IsAuthorized = false;

    public void SetAsPrimary()
    {
        IsPrimary = true;
        CanBePrimary = false;
    }

    public void UnsetAsPrimary()
    {
        IsPrimary = false;
        // Applies the constructor's rule again: once the device is not primary, it can be promoted
        // only when management is allowed.
        CanBePrimary = CanManageDevices;
    }
}
