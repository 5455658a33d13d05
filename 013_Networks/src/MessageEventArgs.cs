using System;
using System.Runtime.CompilerServices;

/// <summary>
/// Represents event data that carries a message text.
/// </summary>
internal class MessageEventArgs : System.EventArgs
{
    private string message;

    /// <summary>
    /// Initializes a new instance of the <see cref="MessageEventArgs"/> class.
    /// </summary>
    /// <param name="message">The message text.</param>
    public MessageEventArgs(string message)
    {
        // The text is kept as passed, including null.
        this.message = message;
    }

    /// <summary>
    /// Gets the message text.
    /// </summary>
    [SpecialName]
    public string GetMessage()
    {
        return message;
    }
}
