/*
 * Gathers the namespace imports for the Telegram component folder and declares a component that
 * requires authorization and draws nothing. The Authorize attribute marks the component as needing
 * a signed-in user.
 */
using Talribex.ControlPanel.Components.Services;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.Web.Virtualization;
using MudBlazor;
using MudBlazor.Services;
using static Microsoft.AspNetCore.Components.Web.RenderMode;
using Talribex.ControlPanel.Components.Elements;
using Talribex.ControlPanel.EcomCards.Presentation.Telegram;
using Talribex.ControlPanel.EcomCards.Api;
namespace Talribex.ControlPanel.EcomCards.Presentation.Telegram;

[Authorize]
public class _Imports : ComponentBase
{
   /// <summary>
   /// Left empty, so rendering this component adds nothing to the tree.
   /// </summary>
   protected override void BuildRenderTree(RenderTreeBuilder builder)
   {
   }
}
