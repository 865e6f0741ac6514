/*
 * A Blazor page for signed-in users that shows a Telegram sender's login state as a colored button
 * inside an icon badge. On initialization it asks the gateway for the login status. On success it
 * copies the logged-in flag, phone number and status message into its fields. On failure it shows
 * an error notification and leaves the fields as they were. The render tree reads StatusMessage
 * and isLoggedIn, so re-rendering after the call updates the button's text and color. A loading
 * flag is set around the call, and the component re-renders at both ends.
 */
using Talribex.ControlPanel.Components.Abstractions.Notifications;
using Talribex.ControlPanel.Components.Elements;
using Talribex.ControlPanel.Components.Layouts;
using Talribex.ControlPanel.EcomCards.Api;
using Talribex.ControlPanel.EcomCards.Api.Extensions;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using MudBlazor;

namespace Talribex.ControlPanel.EcomCards.Presentation.Telegram.Views;

[Authorize]
[Layout(typeof(MainLayout))]
[Route("/developer-services/telegram")]
public class TelegramInfoView : ComponentBase
{
   [Inject]
   private IDialogService DialogService {get; set;}
   [Inject]
   private INotificationService NotificationService {get; set;}
   [Inject]
   private EcomCardsGateway Gateway {get; set;}
   [Inject]
   private NavigationManager NavigationManager {get; set;}

   /// <summary>
   /// Shown as the button text until a successful response replaces it.
   /// </summary>
   public string StatusMessage {get; set;} = "Unavailable";
   public bool isLoggedIn = false;
   public string PhoneNumber {get; set;} = "09XXXXXXX";
   private bool isLoading = false;

   public Origin Origin { get; set; } = Origin.TopRight;

   /// <summary>
   /// Success when logged in and Error otherwise; it is read on every render, so it follows
   /// isLoggedIn.
   /// </summary>
   public Color loggedInColor => isLoggedIn ? Color.Success : Color.Error;
   /// <summary>
   /// This SVG path markup is passed to the badge as its icon.
   /// </summary>
   public string BadgeIcon {get; set;} = "<path d=\"M9.78 18.65l.28-4.23 7.68-6.92c.34-.31-.07-.46-.52-.19L7.74 13.3 3.64 12c-.88-.25-.89-.86.2-1.3l15.97-6.16c.73-.33 1.43.18 1.15 1.3l-2.72 12.81c-.19.91-.74 1.13-1.5.71L12.6 16.3l-1.99 1.93c-.23.23-.42.42-.83.42z\"/>";

   protected override void BuildRenderTree(RenderTreeBuilder builder)
   {
      // Sequence numbers 0 to 16 are tied to their source positions. Blazor uses them to compare
      // renders, so they must stay constant and unique within this method.
      builder.OpenComponent<GlobalTitle>(0);
      builder.AddComponentParameter(1, "Title", "Telegram testing");
      builder.CloseComponent();
      builder.AddMarkupContent(2, "\n\n");
      builder.AddMarkupContent(3, "<h1>Telegram Sender Status</h1>\n\n\n");
      builder.OpenComponent<MudBadge>(4);
      builder.AddComponentParameter(5, "Icon", BadgeIcon);
      builder.AddComponentParameter(6, "Color", Color.Dark);
      builder.AddComponentParameter(7, "Overlap", true);
      builder.AddComponentParameter(8, "Bordered", true);
      builder.AddComponentParameter(9, "Class", "mx-6 my-4");
      // The badge wraps a button whose color and text come from the login state.
      builder.AddAttribute(10, "ChildContent", (RenderFragment)(badgeContent =>
      {
         badgeContent.OpenComponent<MudButton>(11);
         badgeContent.AddComponentParameter(12, "Color", loggedInColor);
         badgeContent.AddComponentParameter(13, "Variant", Variant.Filled);
         badgeContent.AddComponentParameter(14, "DropShadow", false);
         badgeContent.AddAttribute(15, "ChildContent", (RenderFragment)(buttonContent =>
         {
            buttonContent.AddContent(16, StatusMessage);
         }));
         badgeContent.CloseComponent();
      }));
      builder.CloseComponent();
   }

   protected override Task OnInitializedAsync()
   {
      // Returning the task lets Blazor render again once the status check finishes.
      return CheckLoginStatusAsync();
   }

   private async Task CheckLoginStatusAsync()
   {
      try
      {
         isLoading = true;
         // Renders once with the loading flag set, before the gateway call.
         StateHasChanged();
         var response = await Gateway.TelegramSender.CheckLoginStatusAsync();
         // The first handler updates the fields the render tree reads. The second handler only
         // shows the failure message.
         response.Switch(successResponse => {
            this.isLoggedIn = response.GetData().IsLoggedIn;
            PhoneNumber = response.GetData().PhoneNumber;
            StatusMessage = response.GetData().StatusMessage;
         }, failedResponse => {
            NotificationService.ShowError(failedResponse.Message);
         });
      }
      finally
      {
         // Runs even if the gateway call throws, so the flag is always cleared and the view
         // re-renders.
         isLoading = false;
         StateHasChanged();
      }
   }
}
