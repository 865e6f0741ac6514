/*
 * Renders the device-auth index page inside MainLayout with bUnit and checks the accounts grid as
 * the query string and the filters change. The URL that is set before rendering is the state the
 * page starts from. The expected owner names depend on the accounts data the tests run against.
 */
using Bunit;
using Talribex.ControlPanel.Components.Layouts;
using Talribex.ControlPanel.EcomCards.Presentation.Devices.Views;

namespace Talribex.ControlPanel.EcomCards.Tests;

public class DeviceAuthPageTests : ModuleTests
{
    /// <summary>
    /// A region id. The filter test expects the region input to show it as "CAI - Cairo", so it
    /// must be that region's Id in the test data.
    /// </summary>
    private const string Cairo = "a1000000-0000-0000-0000-000000000001";

    /// <summary>
    /// Reads the first cell of each body row in render order, so the assertions check the order of
    /// the names as well as the names themselves.
    /// </summary>
    private static string[] OwnerNames(IRenderedComponent<MainLayout> page)
        => page.FindAll("tbody tr.mud-table-row").Select(row => row.QuerySelector("td")!.TextContent.Trim()).ToArray();

    [Fact]
    public void ListsTheServiceAccountsPageByPage()
    {
        Navigation.NavigateTo("/users-services/device-auth?PageSize=2");
        var page = RenderPage<IndexPage>();

        // WaitForAssertion retries, because the grid fills only after the asynchronous answer
        // arrives.
        page.WaitForAssertion(() => Assert.Equal(["Omar Hassan", "Mona Adel"], OwnerNames(page)));
        // mud-warning-text is the class that ToMudTheme gives for Color.Warning.
        Assert.Contains(page.FindAll("td.mud-warning-text"), cell => cell.TextContent.Trim() == "Disabled");

        Click(page, "button", "2");
        page.WaitForAssertion(() => Assert.Equal(["Karim Fathy"], OwnerNames(page)));
    }

    [Fact]
    public void AFilterReloadsTheGridAndGoesIntoTheQueryStringThatRestoresIt()
    {
        Navigation.NavigateTo($"/users-services/device-auth?RegionId={Cairo}");
        var page = RenderPage<IndexPage>();
        page.WaitForAssertion(() => Assert.Equal(["Omar Hassan", "Mona Adel"], OwnerNames(page)));
        Assert.Contains(page.FindAll("input"), input => input.GetAttribute("value") == "CAI - Cairo");

        page.Find("input").Input("0111");

        page.WaitForAssertion(() => Assert.Equal(["Mona Adel"], OwnerNames(page)));
        // Phone is appended after the RegionId that is already in the URL.
        Assert.EndsWith($"?RegionId={Cairo}&Phone=0111", Navigation.Uri);
    }

    [Fact]
    public void AFailedAnswerShowsAnAlert()
    {
        Navigation.NavigateTo("/users-services/device-auth?PageSize=0");
        var page = RenderPage<IndexPage>();

        page.WaitForAssertion(() => Assert.Contains("The page and the page size must be at least 1.", page.Markup));
    }
}
