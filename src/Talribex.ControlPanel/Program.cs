/*
 * Starts the control panel as a Blazor Server app, registering MudBlazor, notifications, the
 * EcomCards gateway client and operator authentication, then mapping interactive Razor components.
 */
using Microsoft.AspNetCore.Authentication;
using MudBlazor.Services;
using SignIn;
using Talribex.ControlPanel;
using Talribex.ControlPanel.Components.Abstractions.Notifications;
using Talribex.ControlPanel.Components.Services;
using Talribex.ControlPanel.EcomCards.Api;
using Talribex.ControlPanel.EcomCards.Presentation;

var builder = WebApplication.CreateBuilder(args);
builder.WebHost.UseStaticWebAssets();

builder.Services.AddMudServices();
builder.Services.AddScoped<INotificationService, NotificationService>();
// The lambda runs when the gateway client is created, so a missing EcomCards:BaseAddress setting
// makes new Uri throw then, not at startup.
builder.Services.AddHttpClient<EcomCardsGateway>(client =>
    client.BaseAddress = new Uri(builder.Configuration["EcomCards:BaseAddress"]!));

// Passing the scheme name here makes it the default scheme that authenticates requests.
builder.Services.AddAuthentication(OperatorAuthenticationHandler.SchemeName)
    .AddScheme<AuthenticationSchemeOptions, OperatorAuthenticationHandler>(OperatorAuthenticationHandler.SchemeName, null);
builder.Services.AddAuthorization();
builder.Services.AddCascadingAuthenticationState();

builder.Services.AddRazorComponents()
    .AddInteractiveServerComponents();

var app = builder.Build();

app.UseAntiforgery();
app.MapStaticAssets();
app.MapRazorComponents<App>()
    .AddInteractiveServerRenderMode()
    .AddAdditionalAssemblies(AssemblyReference.Assembly);

app.Run();
