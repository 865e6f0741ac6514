using Bunit;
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
}

public class TelegramInfoViewWithoutSenderTests() : ModuleTests(WriteData("{}"))
{
    private static string WriteData(string json)
    {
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
