/*
 * Renders the Telegram info view and checks its status badge. When logged in, the badge is a green
 * button naming the sender. When the answer can't be used, it is a red "Unavailable" button
 * alongside an error notification. The second class starts its service from a data file holding
 * only an empty JSON object, which leaves no sender.
 */
using Bunit;
using Microsoft.Extensions.DependencyInjection;
using Talribex.ControlPanel.EcomCards.Api;
using Talribex.ControlPanel.EcomCards.Presentation.Telegram.Views;

namespace Talribex.ControlPanel.EcomCards.Tests;

public class TelegramInfoViewTests : ModuleTests
{
    [Fact]
    public void ShowsTheSendersStatusInGreenWhenLoggedIn()
    {
        var page = RenderPage<TelegramInfoView>();

        page.WaitForAssertion(() => Assert.Equal("Logged in as +201001234567",
            page.Find(".mud-badge-root button.mud-button-filled-success").TextContent.Trim()));
    }

    [Fact]
    public void AnAnswerWithoutABodyShowsAnErrorNotification()
    {
        // This gateway is registered after the base one, so the view resolves it. Its requests go
        // under /missing/, where the answers can't be read as JSON.
        Context.Services.AddSingleton(new EcomCardsGateway(Service.CreateClient(new() { BaseAddress = new Uri("http://localhost/missing/") })));

        var page = RenderPage<TelegramInfoView>();

        page.WaitForAssertion(() => Assert.Contains("JSON", page.Find(".mud-snackbar").TextContent));
        Assert.Equal("Unavailable", page.Find(".mud-badge-root button.mud-button-filled-error").TextContent.Trim());
    }
}

public class TelegramInfoViewWithoutSenderTests() : ModuleTests(WriteData("{}"))
{
    private static string WriteData(string json)
    {
        // The temp path is absolute, so it passes through Path.Combine unchanged.
        var path = Path.GetTempFileName();
        File.WriteAllText(path, json);
        return path;
    }

    [Fact]
    public void AFailedAnswerShowsAnErrorNotificationAndARedBadge()
    {
        var page = RenderPage<TelegramInfoView>();

        page.WaitForAssertion(() => Assert.Contains("There is no Telegram sender.", page.Markup));
        Assert.Equal("Unavailable", page.Find(".mud-badge-root button.mud-button-filled-error").TextContent.Trim());
    }
}
