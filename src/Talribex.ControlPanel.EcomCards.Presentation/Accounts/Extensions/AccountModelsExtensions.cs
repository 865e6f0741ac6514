using Talribex.ControlPanel.EcomCards.Api.Accounts.Models.V2;
using Talribex.ControlPanel.EcomCards.Presentation.Accounts.ViewModels;

namespace Talribex.ControlPanel.EcomCards.Presentation.Accounts.Extensions;

/// <summary>
/// Extension helpers for account-related presentation models.
/// </summary>
public static class AccountModelsExtensions
{
    /// <summary>
    /// Converts account output models into table row view models.
    /// </summary>
    /// <param name="models">API account output models.</param>
    /// <returns>Table row view models.</returns>
    public static AccountTableRow[] ToTableRows(this IEnumerable<AccountOutputModel> models)
        => models.Select(m => new AccountTableRow(m)).ToArray();
}
