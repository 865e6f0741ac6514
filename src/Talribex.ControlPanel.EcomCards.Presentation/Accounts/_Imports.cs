/*
 * Declares a component base type that requires an authorized user.
 */
using Microsoft.AspNetCore.Authorization;

namespace Talribex.ControlPanel.EcomCards.Presentation.Accounts;

[Authorize]
public class _Imports : Microsoft.AspNetCore.Components.ComponentBase;
