namespace Talribex.ControlPanel.EcomCards.Api;

/// <summary>
/// The EcomCards service's answer to one request: a success or a failure.
/// </summary>
/// <typeparam name="T">Result type.</typeparam>
public abstract class ApiResponse<T>
{
    /// <summary>
    /// Gets the service's message.
    /// </summary>
    public string Message { get; init; } = string.Empty;
}

/// <summary>
/// A request that succeeded, with its result.
/// </summary>
public class SuccessResponse<T> : ApiResponse<T>
{
    /// <summary>
    /// The gateway sets this only from a result it has already checked to be non-null; default!
    /// merely silences the nullable warning here.
    /// </summary>
    public T Result { get; init; } = default!;
}

/// <summary>
/// A request that the service refused, answered unreadably, or that did not reach it in time.
/// </summary>
public class FailedResponse<T> : ApiResponse<T>;

/// <summary>
/// The body of the service's answers: the result, when there is one, and the message.
/// </summary>
public record ServiceAnswer<T>(T? Result, string Message);
