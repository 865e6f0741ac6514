// A stand-in for the EcomCards back-end service: its data and the work that each request does on it.
using System.Text.Json;
using System.Text.Json.Serialization;
using Talribex.ControlPanel.EcomCards.Api;
using Talribex.ControlPanel.EcomCards.Api.Accounts.Models.V2;
using Talribex.ControlPanel.EcomCards.Api.DeviceAuth.Models.Commands;
using Talribex.ControlPanel.EcomCards.Api.DeviceAuth.Models.Queries;
using Talribex.ControlPanel.EcomCards.Api.SharedModels;
using Talribex.ControlPanel.EcomCards.Api.Telegram.Models;

namespace EcomCardsService;

public class StoredAccount : AccountOutputModel
{
    public SubscriptionType Type { get; set; }
    public bool IsConfirmed { get; set; }
}

public class StoredDevice : DeviceOutputModel
{
    public string OwnerId { get; set; } = string.Empty;
}

public class TelegramSenderState
{
    public bool IsLoggedIn { get; set; }
    public string PhoneNumber { get; set; } = string.Empty;
}

public class EcomCardsStore
{
    public RegionOutputItem[] Regions { get; set; } = [];
    public List<StoredAccount> Accounts { get; set; } = [];
    public List<StoredDevice> Devices { get; set; } = [];
    public TelegramSenderState? TelegramSender { get; set; }

    public static EcomCardsStore Load(string path)
        => JsonSerializer.Deserialize<EcomCardsStore>(File.ReadAllText(path),
            new JsonSerializerOptions(JsonSerializerOptions.Web) { Converters = { new JsonStringEnumConverter() } })!;

    public ServiceAnswer<AccountsIndexModel> FilterAccounts(AccountsFilterModel filter)
    {
        if (filter.CurrentPage < 1 || filter.PageSize < 1)
            return Refuse<AccountsIndexModel>("The page and the page size must be at least 1.");

        lock (this)
        {
            var accounts = Accounts.Where(a =>
                (string.IsNullOrEmpty(filter.Name) || Contains(a.OwnerName, filter.Name) || Contains(a.BusinessName, filter.Name))
                && (string.IsNullOrEmpty(filter.Phone) || Contains(a.Phone, filter.Phone))
                && (string.IsNullOrEmpty(filter.Email) || Contains(a.Email, filter.Email))
                && (filter.Type is null || a.Type == filter.Type)
                && (filter.RegionId is null || a.RegionId == filter.RegionId)
                && (filter.IsConfirmed is null || a.IsConfirmed == filter.IsConfirmed));

            return new(new AccountsIndexModel
            {
                Accounts = Page<AccountOutputModel>(accounts, filter.CurrentPage, filter.PageSize),
                Regions = filter.IncludeRegions ? Regions : []
            }, string.Empty);
        }
    }

    public ServiceAnswer<DevicesIndexModel> FilterDevices(DevicesFilterModel filter)
    {
        if (filter.Page < 1 || filter.Size < 1)
            return Refuse<DevicesIndexModel>("The page and the page size must be at least 1.");

        lock (this)
        {
            return Accounts.Any(a => a.OwnerId == filter.OwnerId)
                ? new(new DevicesIndexModel
                {
                    Devices = Page<DeviceOutputModel>(Devices.Where(d => d.OwnerId == filter.OwnerId), filter.Page, filter.Size)
                }, string.Empty)
                : Refuse<DevicesIndexModel>($"There is no owner '{filter.OwnerId}'.");
        }
    }

    public ServiceAnswer<DeviceOutputModel> Authorize(DeviceCommandModel command)
        => Change(command, "The device is authorized.", device => device.IsAuthorized = true);

    public ServiceAnswer<DeviceOutputModel> Unauthorize(DeviceCommandModel command)
        => Change(command, "The device is unauthorized.", device => device.IsAuthorized = false);

    public ServiceAnswer<DeviceOutputModel> Delete(DeviceCommandModel command)
        => Change(command, "The device is deleted.", device => Devices.Remove(device));

    public ServiceAnswer<DeviceOutputModel> SetAsPrimary(DeviceCommandModel command)
        => Change(command, "The device is the primary one now.", device =>
        {
            foreach (var other in Devices.Where(d => d.OwnerId == device.OwnerId))
                other.IsPrimary = false;
            device.IsPrimary = true;
        }, refuse: device => device.IsAuthorized ? null : "An unauthorized device can't be the primary one.");

    public ServiceAnswer<TelegramLoginStatusModel> TelegramLoginStatus()
        => TelegramSender is { } sender
            ? new(new TelegramLoginStatusModel
            {
                IsLoggedIn = sender.IsLoggedIn,
                PhoneNumber = sender.PhoneNumber,
                StatusMessage = sender.IsLoggedIn ? $"Logged in as {sender.PhoneNumber}" : "Not logged in"
            }, string.Empty)
            : Refuse<TelegramLoginStatusModel>("There is no Telegram sender.");

    /// <summary>
    /// Finds the owner's device and applies the change, unless <paramref name="refuse"/> gives a reason not to.
    /// </summary>
    private ServiceAnswer<DeviceOutputModel> Change(DeviceCommandModel command, string message,
        Action<StoredDevice> change, Func<StoredDevice, string?>? refuse = null)
    {
        lock (this)
        {
            var device = Devices.FirstOrDefault(d => d.OwnerId == command.OwnerId && d.Reference == command.Reference);
            var refusal = device is null
                ? $"There is no device '{command.Reference}' of owner '{command.OwnerId}'."
                : refuse?.Invoke(device);
            if (refusal is not null)
                return Refuse<DeviceOutputModel>(refusal);

            change(device!);
            return new(device!, message);
        }
    }

    private static bool Contains(string? text, string part) => text?.Contains(part, StringComparison.OrdinalIgnoreCase) == true;

    private static Paginated<T> Page<T>(IEnumerable<T> items, int page, int size)
    {
        var all = items.ToArray();
        return new()
        {
            CurrentPage = page,
            LastPage = Math.Max(1, (all.Length + size - 1) / size),
            Results = all.Skip((page - 1) * size).Take(size).ToArray()
        };
    }

    private static ServiceAnswer<T> Refuse<T>(string message) => new(default, message);
}
