/*
 * Subclass of Channel, aliased TcpTransport, that only forwards its constructor arguments.
 */
global using TcpTransport = ChannelWithTimeout;
using System;

internal class ChannelWithTimeout : ConnectionBase2
{
    internal ChannelWithTimeout(Endpoint connection, TimeSpan timeout, bool infiniteTimeout)
        : base(connection, timeout, infiniteTimeout)
    { }
}
