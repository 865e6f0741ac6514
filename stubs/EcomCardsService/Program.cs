// A stand-in for the EcomCards back-end service: it answers the control panel's requests from the
// data in a JSON file (the setting DataFile), keeping every change in memory.
using EcomCardsService;
using Talribex.ControlPanel.EcomCards.Api;
using Talribex.ControlPanel.EcomCards.Api.Accounts.Models.V2;
using Talribex.ControlPanel.EcomCards.Api.DeviceAuth.Models.Commands;
using Talribex.ControlPanel.EcomCards.Api.DeviceAuth.Models.Queries;

var builder = WebApplication.CreateBuilder(args);
builder.Services.AddSingleton(_ => EcomCardsStore.Load(
    Path.Combine(builder.Environment.ContentRootPath, builder.Configuration["DataFile"] ?? "data.json")));

var app = builder.Build();

app.MapPost("api/v2/accounts/filter", (AccountsFilterModel filter, EcomCardsStore store) => Answer(store.FilterAccounts(filter)));
app.MapPost("api/devices/filter", (DevicesFilterModel filter, EcomCardsStore store) => Answer(store.FilterDevices(filter)));
app.MapPost("api/devices/authorize", (DeviceCommandModel command, EcomCardsStore store) => Answer(store.Authorize(command)));
app.MapPost("api/devices/unauthorize", (DeviceCommandModel command, EcomCardsStore store) => Answer(store.Unauthorize(command)));
app.MapPost("api/devices/delete", (DeviceCommandModel command, EcomCardsStore store) => Answer(store.Delete(command)));
app.MapPost("api/devices/set-as-primary", (DeviceCommandModel command, EcomCardsStore store) => Answer(store.SetAsPrimary(command)));
app.MapGet("api/telegram-sender/login-status", (EcomCardsStore store) => Answer(store.TelegramLoginStatus()));

app.Run();

static IResult Answer<T>(ServiceAnswer<T> answer)
    => answer.Result is null ? Results.BadRequest(answer) : Results.Ok(answer);

public partial class Program;
