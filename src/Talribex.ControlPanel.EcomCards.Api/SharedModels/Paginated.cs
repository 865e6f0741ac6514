namespace Talribex.ControlPanel.EcomCards.Api.SharedModels;

/// <summary>
/// One page of results.
/// </summary>
/// <typeparam name="T">Result type.</typeparam>
public class Paginated<T>
{
    /// <summary>
    /// Gets the number of this page, from 1.
    /// </summary>
    public int CurrentPage { get; set; }

    /// <summary>
    /// Gets the number of the last page.
    /// </summary>
    public int LastPage { get; set; }

    /// <summary>
    /// Gets the results on this page.
    /// </summary>
    public T[] Results { get; set; } = [];
}
