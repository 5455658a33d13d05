using System.IO;

/// <summary>
/// One server address and the way its channels are made; hands a connected channel to each session.
/// </summary>
internal class Endpoint
{
    private readonly ConnectionInfo factory;
    private readonly string group;
    private readonly CallbackFactory callbackFactory;

    internal Endpoint(ConnectionInfo factory, string group, CallbackFactory callbackFactory)
    {
        this.factory = factory;
        this.group = group;
        this.callbackFactory = callbackFactory;
    }

    internal ConnectionInfo Factory
    {
        get { return this.factory; }
    }

    /// <summary>
    /// Creates a channel, connects it and applies the read and write timeout (milliseconds; 0 or
    /// less keeps the socket default). A new channel starts out in use (its release counter is 0),
    /// so it is handed over without Channel.Acquire, which takes back a released one.
    /// </summary>
    internal Channel Acquire(object owner, CommandCallback callback, int timeout)
    {
        Channel channel = this.callbackFactory(this);
        if (!channel.Connect(owner, callback))
            throw new IOException(string.Format("Cannot connect to {0}:{1}.", this.factory.Host, this.factory.Port));
        if (timeout > 0)
        {
            channel.ReadTimeout = timeout;
            channel.WriteTimeout = timeout;
        }
        return channel;
    }
}
