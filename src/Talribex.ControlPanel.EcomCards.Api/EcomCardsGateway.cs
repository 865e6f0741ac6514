/*
 * Gives the control panel one typed client per area of the EcomCards service, all sending through
 * the HttpClient passed to the gateway. Each client method names a route and calls PostAsync or
 * GetAsync on the shared base class, which hands a send delegate to SendAsync. SendAsync reads the
 * body as a ServiceAnswer and returns a SuccessResponse or a FailedResponse. Callers get a
 * FailedResponse, not an exception, for refusals, unreadable bodies, network errors and timeouts.
 */
using System.Net.Http.Json;
using System.Text.Json;
using Talribex.ControlPanel.EcomCards.Api.Accounts.Models.V2;
using Talribex.ControlPanel.EcomCards.Api.DeviceAuth.Models.Commands;
using Talribex.ControlPanel.EcomCards.Api.DeviceAuth.Models.Queries;
using Talribex.ControlPanel.EcomCards.Api.Telegram.Models;

namespace Talribex.ControlPanel.EcomCards.Api;

/// <summary>
/// The control panel's client of the EcomCards service.
/// </summary>
/// <param name="httpClient">HTTP client whose base address is the service's.</param>
public class EcomCardsGateway(HttpClient httpClient)
{
    /// <summary>
    /// The clients are built once per gateway and share its HttpClient, so its base address and
    /// other settings apply to every route below.
    /// </summary>
    public AccountsManagementClient AccountsManagement { get; } = new(httpClient);
    public DevicesQueriesClient DevicesQueries { get; } = new(httpClient);
    public DevicesCommandsClient DevicesCommands { get; } = new(httpClient);
    public TelegramSenderClient TelegramSender { get; } = new(httpClient);
}

/// <summary>
/// Sends one request to the EcomCards service and turns its answer into a response.
/// </summary>
public abstract class EcomCardsClient(HttpClient httpClient)
{
    /// <summary>
    /// The send is passed as a delegate, not as a started task, so that it runs inside SendAsync's
    /// try block and an exception thrown while starting the request still becomes a FailedResponse.
    /// </summary>
    protected Task<ApiResponse<T>> PostAsync<T>(string uri, object body)
        => SendAsync<T>(() => httpClient.PostAsJsonAsync(uri, body));

    protected Task<ApiResponse<T>> GetAsync<T>(string uri)
        => SendAsync<T>(() => httpClient.GetAsync(uri));

    private static async Task<ApiResponse<T>> SendAsync<T>(Func<Task<HttpResponseMessage>> send)
    {
        try
        {
            using var response = await send();
            // A body that is not JSON, such as an HTML error page, throws JsonException here and
            // is caught below; a body that is the JSON literal null gives a null answer.
            var answer = await response.Content.ReadFromJsonAsync<ServiceAnswer<T>>();

            // Success needs both a 2xx status and a non-null result. A 400 whose body has a null
            // result and the message "The page and the page size must be at least 1." gives a
            // FailedResponse with that message, and a 200 without a result fails too. With no
            // answer, the reason phrase is used, then an empty string.
            return response.IsSuccessStatusCode && answer is { Result: not null }
                ? new SuccessResponse<T> { Result = answer.Result!, Message = answer.Message }
                : new FailedResponse<T> { Message = answer?.Message ?? response.ReasonPhrase ?? string.Empty };
        }
        catch (Exception exception) when (exception is HttpRequestException or JsonException or TaskCanceledException)
        {
            // TaskCanceledException also covers an HttpClient timeout; any other exception type
            // reaches the caller unchanged.
            return new FailedResponse<T> { Message = exception.Message };
        }
    }
}

/// <summary>
/// Only groups the version 2 accounts endpoints under V2 and sends nothing itself.
/// </summary>
public class AccountsManagementClient(HttpClient httpClient)
{
    public AccountsManagementV2Client V2 { get; } = new(httpClient);
}

public class AccountsManagementV2Client(HttpClient httpClient) : EcomCardsClient(httpClient)
{
    public Task<ApiResponse<AccountsIndexModel>> FilterAsync(AccountsFilterModel filter)
        => PostAsync<AccountsIndexModel>("api/v2/accounts/filter", filter);
}

public class DevicesQueriesClient(HttpClient httpClient) : EcomCardsClient(httpClient)
{
    public Task<ApiResponse<DevicesIndexModel>> FilterAsync(DevicesFilterModel filter)
        => PostAsync<DevicesIndexModel>("api/devices/filter", filter);
}

/// <summary>
/// Commands on an owner's device; each answers the device as the command left it.
/// </summary>
public class DevicesCommandsClient(HttpClient httpClient) : EcomCardsClient(httpClient)
{
    /// <summary>
    /// All four commands post the same owner-and-reference body and differ only in their route; a
    /// refused command comes back as a FailedResponse with the service's message.
    /// </summary>
    public Task<ApiResponse<DeviceOutputModel>> AuthorizeAsync(DeviceCommandModel command)
        => PostAsync<DeviceOutputModel>("api/devices/authorize", command);

    public Task<ApiResponse<DeviceOutputModel>> UnauthorizeAsync(DeviceCommandModel command)
        => PostAsync<DeviceOutputModel>("api/devices/unauthorize", command);

    public Task<ApiResponse<DeviceOutputModel>> DeleteAsync(DeviceCommandModel command)
        => PostAsync<DeviceOutputModel>("api/devices/delete", command);

    public Task<ApiResponse<DeviceOutputModel>> SetAsPrimaryAsync(DeviceCommandModel command)
        => PostAsync<DeviceOutputModel>("api/devices/set-as-primary", command);
}

public class TelegramSenderClient(HttpClient httpClient) : EcomCardsClient(httpClient)
{
    /// <summary>
    /// A GET with no body, whose answer is read as a ServiceAnswer in the same way as the POST
    /// answers.
    /// </summary>
    public Task<ApiResponse<TelegramLoginStatusModel>> CheckLoginStatusAsync()
        => GetAsync<TelegramLoginStatusModel>("api/telegram-sender/login-status");
}
