// Stand-in for MVVM Light's messaging: only the members that this project calls, handed on to CommunityToolkit.Mvvm.
namespace GalaSoft.MvvmLight.Messaging;

/// <summary>
/// Passes messages between view models and views.
/// </summary>
public sealed class Messenger
{
    #region Properties
    /// <summary>
    /// The application wide messenger.
    /// </summary>
    public static Messenger Default { get; } = new Messenger();
    #endregion

    #region Methods
    /// <summary>
    /// Registers a recipient for messages of one type.
    /// </summary>
    /// <typeparam name="TMessage">Message type.</typeparam>
    /// <param name="recipient">Recipient instance.</param>
    /// <param name="action">Called with each message sent.</param>
    public void Register<TMessage>(object recipient, System.Action<TMessage> action) where TMessage : class
    {
        CommunityToolkit.Mvvm.Messaging.IMessengerExtensions.Register<object, TMessage>(
            CommunityToolkit.Mvvm.Messaging.WeakReferenceMessenger.Default, recipient, (r, message) => action(message));
    }

    /// <summary>
    /// Unregisters a recipient from all messages.
    /// </summary>
    /// <param name="recipient">Recipient instance.</param>
    public void Unregister(object recipient)
    {
        CommunityToolkit.Mvvm.Messaging.WeakReferenceMessenger.Default.UnregisterAll(recipient);
    }

    /// <summary>
    /// Sends a message to the recipients registered for its type.
    /// </summary>
    /// <typeparam name="TMessage">Message type.</typeparam>
    /// <param name="message">Message instance.</param>
    public void Send<TMessage>(TMessage message) where TMessage : class
    {
        CommunityToolkit.Mvvm.Messaging.IMessengerExtensions.Send(CommunityToolkit.Mvvm.Messaging.WeakReferenceMessenger.Default, message);
    }
    #endregion
}

/// <summary>
/// A message that carries a notification text.
/// </summary>
public class NotificationMessage
{
    #region Ctor
    /// <summary>
    /// Ctor.
    /// </summary>
    /// <param name="notification">Notification text.</param>
    public NotificationMessage(string notification) : this(null, notification)
    {
    }

    /// <summary>
    /// Ctor.
    /// </summary>
    /// <param name="sender">Sending object instance.</param>
    /// <param name="notification">Notification text.</param>
    public NotificationMessage(object sender, string notification)
    {
        Sender = sender;
        Notification = notification;
    }
    #endregion

    #region Properties
    /// <summary>
    /// Notification text.
    /// </summary>
    public string Notification { get; }

    /// <summary>
    /// Sending object instance, or null.
    /// </summary>
    public object Sender { get; }
    #endregion
}
