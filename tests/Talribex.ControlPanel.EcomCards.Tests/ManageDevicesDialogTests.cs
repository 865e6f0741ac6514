/*
 * Exercises the devices dialog opened from the index page, run against the service loaded with
 * owner-1's test data: "Old phone" (dev-1, primary) and "Shop tablet" (dev-2) are authorized, and
 * "New laptop" (dev-3) is not. Each test clicks through the dialog and then checks three things:
 * the dialog's rows, the notification text, and the device as the service itself reports it
 * through ServiceDevice. xUnit builds a new instance per test, so every test gets a fresh page, a
 * fresh service and the same starting data.
 */
using AngleSharp.Dom;
using Bunit;
using Talribex.ControlPanel.Components.Layouts;
using Talribex.ControlPanel.EcomCards.Api.DeviceAuth.Models.Queries;
using Talribex.ControlPanel.EcomCards.Api.Extensions;
using Talribex.ControlPanel.EcomCards.Presentation.Devices.Views;

namespace Talribex.ControlPanel.EcomCards.Tests;

public class ManageDevicesDialogTests : ModuleTests
{
    private readonly IRenderedComponent<MainLayout> page;

    /// <summary>
    /// Clicks the first button labelled View and waits for "Shop tablet", so every test starts with
    /// the dialog open on the Authorized tab.
    /// </summary>
    public ManageDevicesDialogTests()
    {
        page = RenderPage<IndexPage>();
        page.WaitForAssertion(() => page.FindAll("button").First(b => b.TextContent.Trim() == "View").Click());
        page.WaitForAssertion(() => Assert.Contains("Shop tablet", page.Markup));
    }

    /// <summary>
    /// TextContent joins the cells with no separator, which is why the tests look for a name glued
    /// to its chip text, as in "Old phone" + "Primary Device".
    /// </summary>
    private string[] Rows() => page.FindAll(".mud-dialog tbody tr.mud-table-row").Select(r => r.TextContent).ToArray();

    private void OpenTab(string name) => Click(page, ".mud-tab", name);

    /// <summary>
    /// The confirmations clicked afterwards show what each position does. In the Authorized tab,
    /// position 0 sets the primary and 1 unauthorizes; in the Unauthorized tab, 0 authorizes and 1
    /// deletes.
    /// </summary>
    private IElement Button(string device, int index)
        => page.FindAll(".mud-dialog tbody tr").First(r => r.TextContent.Contains(device)).QuerySelectorAll("button")[index];

    /// <summary>
    /// Reads the first 50 of owner-1's devices straight from the service. It returns null once the
    /// reference is gone and throws if the reference appears twice.
    /// </summary>
    private async Task<DeviceOutputModel?> ServiceDevice(string reference)
        => (await Gateway.DevicesQueries.FilterAsync(new() { OwnerId = "owner-1", Page = 1, Size = 50 }))
            .GetData().Devices.Results.SingleOrDefault(d => d.Reference == reference);

    [Fact]
    public void ViewShowsTheOwnersDevicesInTwoTabs()
    {
        Assert.Collection(Rows(),
            row => Assert.Contains("Old phone" + "Primary Device", row),
            row => Assert.Contains("Shop tablet", row));
        // Per-tab counts: two authorized devices, one unauthorized.
        Assert.Equal(["2", "1"], page.FindAll(".mud-dialog .mud-badge").Select(b => b.TextContent.Trim()));

        OpenTab("Unauthorized");
        Assert.Contains("New laptop" + "New Device", Assert.Single(Rows()));
    }

    [Fact]
    public async Task AuthorizeMovesTheDeviceToTheAuthorizedTab()
    {
        OpenTab("Unauthorized");
        Button("New laptop", 0).Click();
        Click(page, "button", "Authorize device");

        page.WaitForAssertion(() => Assert.Empty(Rows()));
        Assert.Contains("The device is authorized.", page.Markup);
        Assert.True((await ServiceDevice("dev-3"))!.IsAuthorized);
        OpenTab("Authorized");
        Assert.Contains(Rows(), row => row.Contains("New laptop"));
    }

    [Fact]
    public async Task UnauthorizeMovesTheDeviceToTheUnauthorizedTab()
    {
        // The primary device's unauthorize button is disabled.
        Assert.True(Button("Old phone", 1).HasAttribute("disabled"));
        Button("Shop tablet", 1).Click();
        Click(page, "button", "Unauthorize device");

        page.WaitForAssertion(() => Assert.Single(Rows()));
        Assert.Contains("The device is unauthorized.", page.Markup);
        Assert.False((await ServiceDevice("dev-2"))!.IsAuthorized);
        OpenTab("Unauthorized");
        Assert.Contains(Rows(), row => row.Contains("Shop tablet"));
    }

    [Fact]
    public async Task DeleteRemovesTheDevice()
    {
        OpenTab("Unauthorized");
        Button("New laptop", 1).Click();
        Click(page, "button", "Delete");

        page.WaitForAssertion(() => Assert.Empty(Rows()));
        Assert.Contains("The device is deleted.", page.Markup);
        Assert.Null(await ServiceDevice("dev-3"));
    }

    [Fact]
    public async Task SetAsPrimaryUnsetsThePreviousPrimary()
    {
        Button("Shop tablet", 0).Click();
        Click(page, "button", "Set Device as Primary");

        page.WaitForAssertion(() => Assert.Collection(Rows(),
            row => Assert.DoesNotContain("Primary Device", row),
            row => Assert.Contains("Shop tablet" + "Primary Device", row)));
        Assert.Contains("The device is the primary one now.", page.Markup);
        Assert.False((await ServiceDevice("dev-1"))!.IsPrimary);
        Assert.True((await ServiceDevice("dev-2"))!.IsPrimary);
    }

    [Fact]
    public async Task ACancelledConfirmationSendsNothing()
    {
        OpenTab("Unauthorized");
        Button("New laptop", 0).Click();
        Click(page, "button", "Cancel");

        // Waiting for the confirmation text to disappear ensures the dialog closed before the row
        // and the service are checked for no change.
        page.WaitForAssertion(() => Assert.DoesNotContain("Are you sure", page.Markup));
        Assert.Single(Rows());
        Assert.False((await ServiceDevice("dev-3"))!.IsAuthorized);
    }

    [Fact]
    public async Task AFailedCommandShowsAnErrorNotification()
    {
        // Deleting dev-3 through the gateway leaves its row on screen, so the authorize request
        // targets a device the service no longer has.
        await Gateway.DevicesCommands.DeleteAsync(new() { OwnerId = "owner-1", Reference = "dev-3" });
        OpenTab("Unauthorized");
        Button("New laptop", 0).Click();
        Click(page, "button", "Authorize device");

        page.WaitForAssertion(() => Assert.Contains("There is no device 'dev-3' of owner 'owner-1'.", page.Markup));
        Assert.Single(Rows());
    }
}
