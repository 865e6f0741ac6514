using MudBlazor;

namespace Talribex.ControlPanel.Components.Extensions;

/// <summary>
/// Extension methods for MudBlazor colors.
/// </summary>
public static class ColorExtensions
{
    /// <summary>
    /// Gets MudBlazor's CSS class that gives text the color.
    /// </summary>
    /// <param name="color">Theme color.</param>
    /// <returns>CSS class, or null for no color.</returns>
    public static string? ToMudTheme(this Color? color)
        => color is null ? null : $"mud-{color.Value.ToString().ToLowerInvariant()}-text";
}
