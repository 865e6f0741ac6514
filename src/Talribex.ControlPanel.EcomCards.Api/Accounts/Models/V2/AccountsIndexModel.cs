using Talribex.ControlPanel.EcomCards.Api.SharedModels;

namespace Talribex.ControlPanel.EcomCards.Api.Accounts.Models.V2;

/// <summary>
/// The answer to an accounts query.
/// </summary>
public class AccountsIndexModel
{
    public Paginated<AccountOutputModel> Accounts { get; set; } = new();

    /// <summary>
    /// Gets every region when the query asked for them, else none.
    /// </summary>
    public RegionOutputItem[] Regions { get; set; } = [];
}
