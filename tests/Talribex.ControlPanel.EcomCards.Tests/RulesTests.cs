/*
 * Checks two view-model rules without rendering anything: how the regions filter matches, and that
 * a filter bound to the query string stays quiet when a property is given the value it already
 * holds.
 */
using Bunit;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using Talribex.ControlPanel.EcomCards.Presentation.Accounts.ViewModels;
using Talribex.ControlPanel.EcomCards.Presentation.Regions.ViewModels;

namespace Talribex.ControlPanel.EcomCards.Tests;

public class RulesTests
{
    [Fact]
    public async Task RegionsFilterMatchesCodeOrNameAndKeepsItsRegionsWhenGivenNone()
    {
        var regions = new RegionsFilterViewModel();
        regions.PopulateRegions([new() { Code = "C01", Name = "Cairo" }, new() { Code = "G02", Name = "Giza" }]);
        // The empty list must leave the two loaded regions in place.
        regions.PopulateRegions([]);

        // Matching ignores case and hits either code or name; each result displays as "Code -
        // Name".
        Assert.Equal(["G02 - Giza"], (await regions.Filter("g02", default)).Select(r => r.Display));
        Assert.Equal(["C01 - Cairo"], (await regions.Filter("CAIRO", default)).Select(r => r.Display));
        // A blank query returns every region.
        Assert.Equal(2, (await regions.Filter(" ", default)).Count());
    }

    [Fact]
    public async Task QueryStringBindableRaisesNothingOnAnEqualValue()
    {
        await using var context = new BunitContext();
        var navigation = context.Services.GetRequiredService<NavigationManager>();
        var filter = new AccountsFilterViewModel(navigation) { Name = "omar" };
        var uri = navigation.Uri;
        var raised = 0;
        filter.PropertyChanged += (_, _) => raised++;

        // Name was set before the handler was attached and the URI was captured, so only these
        // repeated assignments are counted.
        filter.Name = "omar";
        filter.PageSize = 25;

        Assert.Equal(0, raised);
        Assert.Equal(uri, navigation.Uri);
    }
}
