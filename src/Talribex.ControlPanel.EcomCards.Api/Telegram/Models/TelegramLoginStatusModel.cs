namespace Talribex.ControlPanel.EcomCards.Api.Telegram.Models;

/// <summary>
/// Whether the Telegram sender is logged in.
/// </summary>
public class TelegramLoginStatusModel
{
    public bool IsLoggedIn { get; set; }
    public string PhoneNumber { get; set; } = string.Empty;
    public string StatusMessage { get; set; } = string.Empty;
}
