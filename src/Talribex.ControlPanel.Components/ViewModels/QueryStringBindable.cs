using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Web;
using Microsoft.AspNetCore.Components;

namespace Talribex.ControlPanel.Components.ViewModels;

/// <summary>
/// A view model whose properties are kept in the current URL's query string.
/// </summary>
public abstract class QueryStringBindable : INotifyPropertyChanged
{
    private NavigationManager? navigationManager;

    /// <summary>
    /// Creates an instance that writes no query string until it is bound.
    /// </summary>
    protected QueryStringBindable() { }

    /// <summary>
    /// Creates an instance that writes its changes into the query string.
    /// </summary>
    /// <param name="navigationManager">Blazor navigation manager.</param>
    protected QueryStringBindable(NavigationManager navigationManager)
    {
        this.navigationManager = navigationManager;
    }

    /// <inheritdoc />
    public event PropertyChangedEventHandler? PropertyChanged;

    /// <summary>
    /// Sets each property that the current URL's query string names, then writes later changes into it.
    /// </summary>
    /// <param name="navigationManager">Blazor navigation manager.</param>
    public void BindToNavigationManager(NavigationManager navigationManager)
    {
        this.navigationManager = null;
        var query = HttpUtility.ParseQueryString(new Uri(navigationManager.Uri).Query);

        foreach (var property in GetType().GetProperties())
        {
            var converter = TypeDescriptor.GetConverter(property.PropertyType);
            if (property.CanWrite && query[property.Name] is { } text && converter.CanConvertFrom(typeof(string)))
            {
                property.SetValue(this, converter.ConvertFromInvariantString(text));
            }
        }

        this.navigationManager = navigationManager;
    }

    /// <summary>
    /// Stores a changed value, writes it into the query string and raises <see cref="PropertyChanged"/>.
    /// </summary>
    /// <param name="field">Backing field of the property.</param>
    /// <param name="value">New value.</param>
    /// <param name="propertyName">Property name, used as the query-string key.</param>
    protected void UpdateQueryStringIfChanged<T>(ref T field, T value, [CallerMemberName] string propertyName = "")
    {
        if (EqualityComparer<T>.Default.Equals(field, value))
        {
            return;
        }

        field = value;

        if (navigationManager is not null)
        {
            var uri = navigationManager.GetUriWithQueryParameter(propertyName, value?.ToString());
            if (uri != navigationManager.Uri)
            {
                navigationManager.NavigateTo(uri, replace: true);
            }
        }

        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
