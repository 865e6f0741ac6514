namespace Talribex.ControlPanel.EcomCards.Api.SharedModels;

/// <summary>
/// The subscription type of an EcomCards account.
/// </summary>
public enum SubscriptionType
{
    Treasury,
    Business,
    Personal
}
