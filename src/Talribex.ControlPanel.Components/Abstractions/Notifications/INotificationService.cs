namespace Talribex.ControlPanel.Components.Abstractions.Notifications;

/// <summary>
/// Shows short notifications to the user.
/// </summary>
public interface INotificationService
{
    /// <summary>
    /// Shows an error notification.
    /// </summary>
    /// <param name="message">Message to show.</param>
    void ShowError(string message);

    /// <summary>
    /// Shows a success notification.
    /// </summary>
    /// <param name="message">Message to show.</param>
    void ShowSuccess(string message);
}
