namespace Talribex.ControlPanel.EcomCards.Api.Extensions;

/// <summary>
/// Helpers that act on an <see cref="ApiResponse{T}"/> by its outcome.
/// </summary>
public static class ApiResponseExtensions
{
    /// <summary>
    /// Runs <paramref name="Success"/> or <paramref name="Failed"/>, whichever the response is.
    /// </summary>
    public static void Switch<T>(this ApiResponse<T> response,
        Action<SuccessResponse<T>> Success,
        Action<FailedResponse<T>> Failed)
    {
        if (response is SuccessResponse<T> success)
            Success(success);
        else
            Failed((FailedResponse<T>)response);
    }

    /// <summary>
    /// Runs <paramref name="Success"/> or <paramref name="Failed"/>, whichever the response is, and returns its task.
    /// </summary>
    public static Task Switch<T>(this ApiResponse<T> response,
        Func<SuccessResponse<T>, Task> Success,
        Func<FailedResponse<T>, Task> Failed)
        => response is SuccessResponse<T> success ? Success(success) : Failed((FailedResponse<T>)response);

    /// <summary>
    /// Gets the result of a successful response.
    /// </summary>
    public static T GetData<T>(this ApiResponse<T> response)
        => response is SuccessResponse<T> success
            ? success.Result
            : throw new InvalidOperationException(response.Message);
}
