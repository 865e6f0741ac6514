using MudBlazor;
using Talribex.ControlPanel.Components.Elements;
using Talribex.ControlPanel.Components.Resources;

namespace Talribex.ControlPanel.Components.Extensions;

/// <summary>
/// Message and confirmation dialogs over MudBlazor's dialog service.
/// </summary>
public static class DialogServiceExtensions
{
    /// <summary>
    /// Shows a message with an OK button until the user closes it.
    /// </summary>
    /// <param name="dialogService">Dialog service.</param>
    /// <param name="message">Message to show.</param>
    public static Task<bool?> AlertAsync(this IDialogService dialogService, string message)
        => dialogService.ShowMessageBox(null, message, Phrases.Ok);

    /// <summary>
    /// Asks the user to confirm an action.
    /// </summary>
    /// <param name="dialogService">Dialog service.</param>
    /// <param name="message">Question to show.</param>
    /// <param name="title">Dialog title, also the text of the confirm button.</param>
    /// <param name="color">Color of the confirm button.</param>
    /// <returns>True only when the user confirms.</returns>
    public static async Task<bool> ConfirmAsync(this IDialogService dialogService, string message, string title, Color color)
    {
        var dialog = await dialogService.ShowAsync<ConfirmDialog>(title, new DialogParameters<ConfirmDialog>
        {
            { x => x.Message, message },
            { x => x.ConfirmText, title },
            { x => x.Color, color }
        });
        var result = await dialog.Result;

        return result is { Canceled: false };
    }

    /// <summary>
    /// Asks the user to confirm a deletion.
    /// </summary>
    /// <param name="dialogService">Dialog service.</param>
    /// <param name="message">Question to show.</param>
    /// <returns>True only when the user confirms.</returns>
    public static Task<bool> ConfirmDeleteAsync(this IDialogService dialogService, string message)
        => dialogService.ConfirmAsync(message, Phrases.Delete, Color.Error);
}
