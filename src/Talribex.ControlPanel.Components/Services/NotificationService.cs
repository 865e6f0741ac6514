using MudBlazor;
using Talribex.ControlPanel.Components.Abstractions.Notifications;

namespace Talribex.ControlPanel.Components.Services;

/// <summary>
/// Shows notifications as MudBlazor snackbars.
/// </summary>
/// <param name="snackbar">MudBlazor snackbar service.</param>
public class NotificationService(ISnackbar snackbar) : INotificationService
{
    /// <inheritdoc />
    public void ShowError(string message) => snackbar.Add(message, Severity.Error);

    /// <inheritdoc />
    public void ShowSuccess(string message) => snackbar.Add(message, Severity.Success);
}
