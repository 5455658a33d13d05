using System;
using System.Net;
using System.Net.Sockets;

/// <summary>
/// Host and port of a mail server; opens the TCP connection for a channel.
/// </summary>
internal class ConnectionInfo
{
    private readonly string host;
    private readonly int port;

    internal ConnectionInfo(string host, int port)
    {
        this.host = host;
        this.port = port;
    }

    internal string Host
    {
        get { return this.host; }
    }

    internal int Port
    {
        get { return this.port; }
    }


    /// <summary>
    /// Lifetime of a channel in milliseconds; -1 means no limit.
    /// </summary>
    internal int GetTimeout()
    {
        return -1;
    }

    /// <summary>
    /// Tries every address of the host in turn and returns the first connected socket. The socket
    /// being tried is kept in pending, so the channel can close it while the attempt runs.
    /// </summary>
    internal Socket Connect(Channel channel, object owner, bool reconnect, out IPAddress address, ref Socket pending, ref Socket pendingSecondary, int backlog)
    {
        Exception error = null;
        foreach (IPAddress candidate in Dns.GetHostAddresses(this.host))
        {
            Socket socket = new Socket(candidate.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
            pending = socket;
            try
            {
                socket.Connect(new IPEndPoint(candidate, this.port));
                address = candidate;
                return socket;
            }
            catch (SocketException ex)
            {
                socket.Close();
                error = ex;
            }
        }
        if (error != null)
            throw error;
        address = null;
        return null;
    }
}
