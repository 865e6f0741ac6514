using System.Globalization;

namespace Talribex.ControlPanel.Extensions;

/// <summary>
/// Extension methods for dates.
/// </summary>
public static class DateTimeExtensions
{
    /// <summary>
    /// Formats the date and time in the current culture.
    /// </summary>
    /// <param name="value">Date and time.</param>
    /// <returns>Formatted date and time.</returns>
    public static string ToDateTimeString(this DateTime value) => value.ToString("G", CultureInfo.CurrentCulture);
}
