#pragma warning disable 1591

namespace __Blazor.Talribex.ControlPanel.EcomCards.Presentation.Accounts.Views.AccountsFilterView
{
    #line hidden
    internal static class TypeInference
    {
        public static void CreateMudTextField_0<T>(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, int seq, int __seq0, global::System.Linq.Expressions.Expression<global::System.Func<T>> __arg0, int __seq1, global::MudBlazor.Variant __arg1, int __seq2, global::System.Boolean __arg2, int __seq3, global::System.String __arg3, int __seq4, global::MudBlazor.Adornment __arg4, int __seq5, global::System.String __arg5, int __seq6, T __arg6, int __seq7, global::Microsoft.AspNetCore.Components.EventCallback<T> __arg7)
        {
        __builder.OpenComponent<global::MudBlazor.MudTextField<T>>(seq);
        __builder.AddComponentParameter(__seq0, "For", __arg0);
        __builder.AddComponentParameter(__seq1, "Variant", __arg1);
        __builder.AddComponentParameter(__seq2, "Clearable", __arg2);
        __builder.AddComponentParameter(__seq3, "AdornmentIcon", __arg3);
        __builder.AddComponentParameter(__seq4, "Adornment", __arg4);
        __builder.AddComponentParameter(__seq5, "Label", __arg5);
        __builder.AddComponentParameter(__seq6, "Value", __arg6);
        __builder.AddComponentParameter(__seq7, "ValueChanged", __arg7);
        __builder.CloseComponent();
        }
        public static void CreateMudTextField_1<T>(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, int seq, int __seq0, global::System.Linq.Expressions.Expression<global::System.Func<T>> __arg0, int __seq1, global::MudBlazor.Variant __arg1, int __seq2, global::System.Boolean __arg2, int __seq3, global::System.String __arg3, int __seq4, global::MudBlazor.Adornment __arg4, int __seq5, global::System.String __arg5, int __seq6, T __arg6, int __seq7, global::Microsoft.AspNetCore.Components.EventCallback<T> __arg7)
        {
        __builder.OpenComponent<global::MudBlazor.MudTextField<T>>(seq);
        __builder.AddComponentParameter(__seq0, "For", __arg0);
        __builder.AddComponentParameter(__seq1, "Variant", __arg1);
        __builder.AddComponentParameter(__seq2, "Clearable", __arg2);
        __builder.AddComponentParameter(__seq3, "AdornmentIcon", __arg3);
        __builder.AddComponentParameter(__seq4, "Adornment", __arg4);
        __builder.AddComponentParameter(__seq5, "Label", __arg5);
        __builder.AddComponentParameter(__seq6, "Value", __arg6);
        __builder.AddComponentParameter(__seq7, "ValueChanged", __arg7);
        __builder.CloseComponent();
        }
        public static void CreateMudTextField_2<T>(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, int seq, int __seq0, global::System.Linq.Expressions.Expression<global::System.Func<T>> __arg0, int __seq1, global::MudBlazor.Variant __arg1, int __seq2, global::System.Boolean __arg2, int __seq3, global::System.String __arg3, int __seq4, global::MudBlazor.Adornment __arg4, int __seq5, global::System.String __arg5, int __seq6, T __arg6, int __seq7, global::Microsoft.AspNetCore.Components.EventCallback<T> __arg7)
        {
        __builder.OpenComponent<global::MudBlazor.MudTextField<T>>(seq);
        __builder.AddComponentParameter(__seq0, "For", __arg0);
        __builder.AddComponentParameter(__seq1, "Variant", __arg1);
        __builder.AddComponentParameter(__seq2, "Clearable", __arg2);
        __builder.AddComponentParameter(__seq3, "AdornmentIcon", __arg3);
        __builder.AddComponentParameter(__seq4, "Adornment", __arg4);
        __builder.AddComponentParameter(__seq5, "Label", __arg5);
        __builder.AddComponentParameter(__seq6, "Value", __arg6);
        __builder.AddComponentParameter(__seq7, "ValueChanged", __arg7);
        __builder.CloseComponent();
        }
    }
}
#pragma warning restore 1591
