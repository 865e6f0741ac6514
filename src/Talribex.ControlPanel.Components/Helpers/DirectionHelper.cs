using System.Globalization;

namespace Talribex.ControlPanel.Helpers;

/// <summary>
/// Tells the text direction of the current UI culture.
/// </summary>
public static class DirectionHelper
{
    /// <summary>
    /// Gets whether the current UI culture is written right to left.
    /// </summary>
    public static bool TrueInRtl => CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft;

    /// <summary>
    /// Gets whether the current UI culture is written left to right.
    /// </summary>
    public static bool TrueInLtr => !TrueInRtl;
}
