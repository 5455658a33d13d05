using System;

internal class ConfigurationException : ChartStateException
{
    /// <summary>
    /// Default Constructor - Instantiates the exception passing message to the base class.
    /// </summary>
    public ConfigurationException() : base("") { }

    /// <summary>
    /// Construtor - Passes a message to the base exception.
    /// </summary>
    /// <param name="message">The exception message.</param>
    public ConfigurationException(string message) : base(message) { }

    /// <summary>
    /// Construtor - Passes a message and <c>Exception</c> to the base exception.
    /// </summary>
    /// <param name="message">The exception message.</param>
    /// <param name="inner">The inner exception</param>
    public ConfigurationException(string message, Exception inner) : base(message, inner) { }
}
