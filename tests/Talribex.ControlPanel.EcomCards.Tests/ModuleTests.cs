/*
 * Each instance starts its own in-memory host of the service, reading the given data file, and
 * points a gateway at it. The gateway is registered with MudBlazor and notification services in a
 * bUnit context. Tests render through RenderPage, act through Click, and can query the service
 * directly through Gateway.
 */
using Bunit;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using MudBlazor.Services;
using Talribex.ControlPanel.Components.Abstractions.Notifications;
using Talribex.ControlPanel.Components.Layouts;
using Talribex.ControlPanel.Components.Services;
using Talribex.ControlPanel.EcomCards.Api;

namespace Talribex.ControlPanel.EcomCards.Tests;

/// <summary>
/// Renders the module's pages in the main layout, with the services that the web app registers and
/// the gateway talking to the stand-in EcomCards service loaded with the test data.
/// </summary>
public abstract class ModuleTests : IAsyncLifetime
{
    protected readonly BunitContext Context = new();
    protected readonly EcomCardsGateway Gateway;
    protected readonly WebApplicationFactory<Program> Service;

    protected ModuleTests(string dataFile = "testdata.json")
    {
        // The timeout is static, so it applies to every bUnit context in the run.
        BunitContext.DefaultWaitTimeout = TimeSpan.FromSeconds(10);
        // Path.Combine returns dataFile unchanged when it is already absolute. So "testdata.json"
        // resolves beside the test assembly, while a temp file path passes straight through.
        Service = new WebApplicationFactory<Program>().WithWebHostBuilder(host =>
            host.UseSetting("DataFile", Path.Combine(AppContext.BaseDirectory, dataFile)));
        Gateway = new EcomCardsGateway(Service.CreateClient());

        // Unplanned JavaScript calls return defaults instead of failing the render.
        Context.JSInterop.Mode = JSRuntimeMode.Loose;
        Context.Services.AddMudServices();
        Context.Services.AddScoped<INotificationService, NotificationService>();
        // A test may register another gateway later; resolution then takes the latest
        // registration.
        Context.Services.AddSingleton(Gateway);
    }

    protected NavigationManager Navigation => Context.Services.GetRequiredService<NavigationManager>();

    protected IRenderedComponent<MainLayout> RenderPage<TPage>() where TPage : IComponent
        => Context.Render<MainLayout>(layout => layout.Add(x => x.Body, page =>
        {
            page.OpenComponent<TPage>(0);
            page.CloseComponent();
        }));

    /// <summary>
    /// Retries until an element's trimmed text starts with the given text, then clicks the last
    /// match. A prefix is enough for a match.
    /// </summary>
    protected static void Click(IRenderedComponent<MainLayout> page, string selector, string text)
        => page.WaitForAssertion(() => page.FindAll(selector).Last(e => e.TextContent.Trim().StartsWith(text)).Click());

    public Task InitializeAsync() => Task.CompletedTask;

    public async Task DisposeAsync()
    {
        await Context.DisposeAsync();
        await Service.DisposeAsync();
    }
}
