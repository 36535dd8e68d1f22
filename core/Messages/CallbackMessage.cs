namespace Telbezo.DeviceFlashing.Messages;

/// <summary>
/// A message that the view answers by calling the sender back.
/// </summary>
/// <typeparam name="T">Type of the answer.</typeparam>
public abstract class CallbackMessage<T>
{
    #region Properties
    /// <summary>
    /// Called with the view's answer; may be null.
    /// </summary>
    public System.Action<T> Callback { get; set; }
    #endregion

    #region Methods
    /// <summary>
    /// Calls the sender back with the view's answer.
    /// </summary>
    /// <param name="answer">The view's answer.</param>
    public void Execute(T answer)
    {
        Callback?.Invoke(answer);
    }
    #endregion
}
