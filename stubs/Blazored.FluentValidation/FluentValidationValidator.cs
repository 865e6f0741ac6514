// A stand-in for the Blazored.FluentValidation package, which is not served here: only the
// FluentValidationValidator component that the EcomCards module uses, written from its use.
using FluentValidation;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;

namespace Blazored.FluentValidation;

/// <summary>
/// Validates the model of the enclosing EditForm with the <see cref="IValidator{T}"/> registered for its type.
/// </summary>
public class FluentValidationValidator : ComponentBase
{
    private ValidationMessageStore? messages;

    [CascadingParameter] private EditContext? EditContext { get; set; }

    [Inject] private IServiceProvider ServiceProvider { get; set; } = null!;

    protected override void OnInitialized()
    {
        if (EditContext is not { } editContext
            || ServiceProvider.GetService(typeof(IValidator<>).MakeGenericType(editContext.Model.GetType())) is not IValidator validator)
        {
            return;
        }

        messages = new ValidationMessageStore(editContext);
        editContext.OnValidationRequested += (_, _) => Validate(editContext, validator, null);
        editContext.OnFieldChanged += (_, e) => Validate(editContext, validator, e.FieldIdentifier);
    }

    private void Validate(EditContext editContext, IValidator validator, FieldIdentifier? field)
    {
        var result = validator.Validate(new ValidationContext<object>(editContext.Model));

        if (field is { } changed)
            messages!.Clear(changed);
        else
            messages!.Clear();

        foreach (var error in result.Errors.Where(e => field is null || e.PropertyName == field.Value.FieldName))
        {
            messages.Add(editContext.Field(error.PropertyName), error.ErrorMessage);
        }

        editContext.NotifyValidationStateChanged();
    }
}
