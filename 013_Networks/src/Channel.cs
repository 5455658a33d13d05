/*
 * Wraps a stream and forwards every Stream member to it. The stream is a NetworkStream built over
 * a socket from the Endpoint's connector, or one installed through SetStream. Connecting happens
 * either inside TryConnect or when OnConnectCompleted is called; both replace and dispose the
 * previous stream, clear m_isManaged and raise a one-shot signal that TakeConnectSignal consumes.
 * The channel also holds its owner through a WeakReference with a counter that Release and Acquire
 * move up and down under a lock on the instance. A sticky m_isConnected flag is set by timeout
 * expiry, SetValidity(false) or Invalidate and is never cleared.
 */
global using ConnectionBase2 = Channel;
using System;
using System.IO;
using System.Net.Sockets;
using System.Net;
using Valrozo.Networks.Pop3;

internal class Channel : Stream
{
    #region Structors

    /// <summary>
    /// Holds the owner weakly and starts the counter at -1, which is the value Acquire requires
    /// when no Endpoint is present. m_connection stays null, so GetConnector cannot be used on
    /// channels built this way.
    /// </summary>
    internal Channel(object owner)
    {
        m_owner = new WeakReference(owner);
        m_sslReference = -1;
        m_isManaged = true;
        m_memory = null;
        m_timeStamp = DateTime.UtcNow;
    }

    /// <summary>
    /// Leaves m_owner null, so GetTarget returns null and SetTarget does nothing until Acquire
    /// creates a reference; the counter starts at 0.
    /// </summary>
    internal Channel(Endpoint connection, TimeSpan timeout, bool infiniteTimeout)
    {
        m_connection = connection;
        m_timeout = timeout;
        m_infiniteTimeout = infiniteTimeout;
        m_isManaged = true;
        m_memory = null;
        m_timeStamp = DateTime.UtcNow;
    }
    #endregion
    #region Fields
    /// <summary>
    /// True only when LoadTimeout found a finite timeout or the constructor was given true; Reset
    /// checks the timeout only then.
    /// </summary>
    private bool m_infiniteTimeout;
    private TimeSpan m_timeout;
    /// <summary>
    /// Written only by the constructors, so CheckTimeout measures elapsed time from construction.
    /// </summary>
    private DateTime m_timeStamp;
    /// <summary>
    /// Sticky: set by CheckTimeout on expiry, by SetValidity(false) and by Invalidate, and cleared
    /// nowhere.
    /// </summary>
    private bool m_isConnected;
    private Endpoint m_connection;
    private WeakReference m_owner;
    /// <summary>
    /// Incremented by Release and decremented by Acquire; each of them throws Pop3Exception unless
    /// the result is the expected value.
    /// </summary>
    private int m_sslReference;
    /// <summary>
    /// True until a connect completes or SetStream runs; TryConnect opens a socket only while it is
    /// true.
    /// </summary>
    private bool m_isManaged;
    private IPAddress m_address;
    private Stream m_memory;
    /// <summary>
    /// Passed by ref to the connector; CloseSockets and CloseWithLinger close whatever these hold,
    /// and both are nulled once a connect completes.
    /// </summary>
    private Socket m_socket;
    private Socket m_socketSsl;
    private bool m_reconnected;
    private CommandCallback m_reconnectionHandler;
    #endregion

    #region Internal Members
    /// <summary>
    /// Returns true exactly once after each completed connect, then false until the next one sets
    /// m_reconnected again.
    /// </summary>
    internal bool TakeConnectSignal()
    {
        if (m_reconnected)
        {
            m_reconnected = false;

            return true;
        }

        return false;
    }

    internal IPAddress GetRemoteAddress()
    {
        return m_address;
    }

    internal bool IsIdle
    {
        get { return m_isManaged; }
    }

    /// <summary>
    /// Checks in order: before any connect it is true; once m_isConnected is set it is false;
    /// otherwise it is true if the owner is absent or collected.
    /// </summary>
    internal bool IsActive
    {
        get
        {
            if (m_isManaged)
            {
                return true;
            }

            WeakReference owner = m_owner;

            if (m_isConnected)
            {
                return false;
            }

            if (owner == null)
            {
                return true;
            }

            return !owner.IsAlive;
        }
    }

    /// <summary>
    /// Passing false sets m_isConnected, and passing true leaves it as it was, so this can never
    /// clear the flag.
    /// </summary>
    internal void SetValidity(bool locked)
    {
        m_isConnected |= !locked;
    }

    internal bool IsTargetCollected
    {
        get
        {
            WeakReference owner = m_owner;

            // A positive counter, meaning Release has run without a matching Acquire, reports the
            // target as still held whatever the weak reference says.
            if (m_sslReference > 0)
            {
                return false;
            }

            if (owner == null)
            {
                return true;
            }

            return !owner.IsAlive;
        }
    }

    internal object GetTarget()
    {
        if (m_owner != null)
        {
            if (m_owner.IsAlive)
            {
                return m_owner.Target;
            }
        }

        return null;
    }

    internal void SetTarget(object value)
    {
        // Locks on the same object as Release and Acquire so the target is not swapped in the
        // middle of their checks.
        lock (this)
        {
            if (m_owner != null)
            {
                m_owner.Target = value;
            }
        }
    }

    internal Endpoint GetOwner()
    {
        return m_connection;
    }

    internal virtual ConnectionInfo GetConnector()
    {
        return this.GetOwner().Factory;
    }

    internal bool Connect(object owner, CommandCallback reconnectionHandler)
    {
        return TryConnect(owner, (reconnectionHandler != null), -1, reconnectionHandler);
    }

    /// <summary>
    /// While m_isManaged is set, it asks the connector for a socket and wraps it; a null socket
    /// returns false and leaves the channel unconnected. Otherwise it only calls the handler
    /// synchronously with (owner, this) when a reconnect is requested. Connect passes reconnect as
    /// true exactly when a handler is given, with backlog -1.
    /// </summary>
    protected bool TryConnect(object owner, bool reconnect, int backlog, CommandCallback reconnectionHandler)
    {
        try
        {
            if (m_isManaged)
            {
                IPAddress address = null;
                Socket socket;
                Stream memory;

                m_reconnectionHandler = reconnectionHandler;
                socket = this.GetConnector().Connect(this, owner, reconnect, out address, ref m_socket, ref m_socketSsl, backlog);

                if (socket == null)
                {
                    return false;
                }

                memory = m_memory;
                try
                {
                    // The old stream is disposed in the finally block, so it is released even if
                    // building the NetworkStream throws.
                    m_memory = new NetworkStream(socket, FileAccess.ReadWrite);
                }
                finally
                {
                    if (memory != null)
                    {
                        ((IDisposable)memory).Dispose();
                    }
                }

                m_address      = address;
                m_isManaged    = false;
                m_reconnected  = true;
                m_socket       = null;
                m_socketSsl    = null;

                return true;
            }

            if (reconnect && reconnectionHandler != null)
            {
                reconnectionHandler(owner, this);
            }

            return true;
        }
        catch
        {
            // Any failure clears m_isManaged before rethrowing, so later calls take the
            // already-connected branch instead of opening another socket.
            m_isManaged = false;

            throw;
        }
    }

    /// <summary>
    /// Drops the handler so a late OnConnectCompleted reports to no one, then checks for expiry
    /// only when a finite timeout applies.
    /// </summary>
    internal void Reset()
    {
        m_reconnectionHandler = null;

        if (!m_isConnected && m_infiniteTimeout)
        {
            CheckTimeout();
        }
    }

    /// <summary>
    /// On success it wraps the socket and hands the handler this channel; if wrapping fails with a
    /// non-critical error, the handler gets that error instead, yet the address and flags are still
    /// set. A failed connect only clears m_isManaged, raises no signal, and passes the exception
    /// on.
    /// </summary>
    internal virtual void OnConnectCompleted(object owner, Exception exception, Socket socket, IPAddress address)
    {
        object result = null;

        if (exception == null)
        {
            try
            {
                Stream memory = m_memory;
                try
                {
                    m_memory = new NetworkStream(socket, FileAccess.ReadWrite);
                }
                finally
                {
                    if (memory != null)
                    {
                        ((IDisposable)memory).Dispose();
                    }
                }

                result = this;
            }
            catch (Exception error)
            {
                if (LocalNetwork.IsCriticalException(error))
                {
                    throw;
                }

                result = error;
            }

            m_address      = address;
            m_isManaged    = false;
            m_reconnected  = true;
        }
        else
        {
            m_isManaged    = false;
            result         = exception;
        }

        if (m_reconnectionHandler != null)
        {
            m_reconnectionHandler(owner, result);
        }

        m_socket       = null;
        m_socketSsl    = null;
    }

    protected void CheckTimeout()
    {
        // Once m_isConnected is set it stays set. Elapsed time runs from construction, since
        // m_timeStamp is written only there. With a 30 s timeout and 10 s elapsed, the compare
        // yields false.
        if (!m_isConnected)
        {
            DateTime now = DateTime.UtcNow;
            TimeSpan diff = now.Subtract(m_timeStamp);

            // Compare is negative only when elapsed time exceeds the timeout: 5 s allowed and 7 s
            // elapsed sets the flag. With TimeSpan.MaxValue it never does.
            m_isConnected = System.TimeSpan.Compare(m_timeout, diff) < 0;
        }
    }

    /// <summary>
    /// A connector value of -1 means no limit and turns the timeout check off; any other value is
    /// milliseconds, so 1500 becomes 1.5 s and enables the check.
    /// </summary>
    internal void LoadTimeout()
    {
        int timeout = this.GetConnector().GetTimeout();

        if (timeout == -1)
        {
            m_timeout = System.TimeSpan.MaxValue;
            m_infiniteTimeout = false;
        }
        else
        {
            m_timeout = new TimeSpan(0, 0, 0, 0, timeout);
            m_infiniteTimeout = true;
        }
    }

    /// <summary>
    /// Dropping the owner makes IsTargetCollected report true unless the counter is positive; the
    /// zero linger closes the sockets without waiting for unsent data.
    /// </summary>
    internal void Invalidate()
    {
        m_owner = null;
        m_isConnected = true;
        CloseWithLinger(0);
    }

    /// <summary>
    /// A null owner requires that no live target is held; a non-null owner must be the current
    /// target. The counter must then go to exactly 1, so from 0 one Release passes and a second
    /// throws. Finally the target is cleared so the owner can be collected.
    /// </summary>
    internal void Release(object owner)
    {
        lock (this)
        {
            if (owner == null)
            {
                if (m_owner != null && m_owner.Target != null)
                {
                    throw new Pop3Exception();
                }
            }
            else
            {
                if (m_owner == null || m_owner.Target != owner)
                {
                    throw new Pop3Exception();
                }
            }

            m_sslReference++;

            if (m_sslReference != 1)
            {
                throw new Pop3Exception();
            }

            if (m_owner != null)
            {
                m_owner.Target = null;
            }
        }
    }

    /// <summary>
    /// Installs the owner into an empty slot and decrements the counter. With an Endpoint the
    /// counter must end at 0, for example 1 to 0 after a Release. Without one it must end at -1.
    /// </summary>
    internal void Acquire(object owner)
    {
        lock (this)
        {
            if (m_owner == null)
            {
                m_owner = new WeakReference(owner);
            }
            else
            {
                if (m_owner.Target != null)
                {
                    throw new Pop3Exception();
                }

                m_owner.Target = owner;
            }

            m_sslReference--;

            if (this.GetOwner() != null)
            {
                if (m_sslReference != 0)
                {
                    throw new Pop3Exception();
                }
            }
            else if (m_sslReference != -1)
            {
                throw new Pop3Exception();
            }
        }
    }

    internal Stream GetStream()
    {
        return m_memory;
    }

    /// <summary>
    /// Marks the channel connected so TryConnect no longer opens a socket; whatever stream was held
    /// before is not disposed here.
    /// </summary>
    internal void SetStream(Stream stream)
    {
        m_isManaged = false;
        m_memory = stream;
    }

    /// <summary>
    /// Gives the channel back and closes it; channels are not reused.
    /// </summary>
    internal void Release()
    {
        try
        {
            // GetTarget yields null once the owner is collected, which Release accepts only if no
            // live target remains. The finally block closes the channel even when Release throws.
            Release(GetTarget());
        }
        finally
        {
            Close();
        }
    }

    internal object Tag
    {
        get { return GetTarget(); }
        set { SetTarget(value); }
    }

    /// <summary>
    /// Only loads the timeout from the connector; no socket is opened here.
    /// </summary>
    internal void Open() => LoadTimeout();


    #endregion

    #region Stream Members

    /// <summary>
    /// This and every Stream member below dereference m_memory, which is null until a connect
    /// completes or SetStream runs, so they must not be called before that.
    /// </summary>
    public override bool CanRead
    {
        get { return m_memory.CanRead; }
    }

    public override bool CanSeek
    {
        get { return m_memory.CanSeek; }
    }

    public override bool CanWrite
    {
        get { return m_memory.CanWrite; }
    }

    public override bool CanTimeout
    {
        get
        {
            return m_memory.CanTimeout;
        }
    }

    public override int ReadTimeout
    {
        get
        {
            return m_memory.ReadTimeout;
        }
        set
        {
            m_memory.ReadTimeout = value;
        }
    }

    public override int WriteTimeout
    {
        get
        {
            return m_memory.WriteTimeout;
        }
        set
        {
            m_memory.WriteTimeout = value;
        }
    }

    public override long Length
    {
        get { return m_memory.Length; }
    }

    public override long Position
    {
        get
        {
            return m_memory.Position;
        }
        set
        {
            m_memory.Position = value;
        }
    }

    public override long Seek(long offset, System.IO.SeekOrigin origin)
    {
        return m_memory.Seek(offset, origin);
    }

    public override int Read(byte[] buffer, int offset, int count)
    {
        int count1 = m_memory.Read(buffer, offset, count);

        return count1;
    }

    public override void Write(byte[] buffer, int offset, int count)
    {
        m_memory.Write(buffer, offset, count);
    }

    /// <summary>
    /// Sockets are closed only on explicit disposal, and the base class is disposed even if closing
    /// fails.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        try
        {
            if (disposing)
            {
                CloseSockets();
            }
        }
        finally
        {
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Closes the stream first, then any sockets still held from an unfinished connect. Every
    /// exception is swallowed, and the fields are left set.
    /// </summary>
    internal void CloseSockets()
    {
        try
        {
            Socket socket = m_socket, socketSsl = m_socketSsl;

            if (m_memory != null)
            {
                m_memory.Close();
            }

            if (socket != null)
            {
                socket.Close();
            }

            if (socketSsl != null)
            {
                socketSsl.Close();
            }
        }
        catch { }
    }

    /// <summary>
    /// For a NetworkStream, and for each socket, the timeout is the number of seconds allowed for
    /// unsent data to go out before closing; 0 closes at once. Any other stream is closed without a
    /// timeout, and errors are swallowed.
    /// </summary>
    public void CloseWithLinger(int timeout)
    {
        try
        {
            Socket socket = m_socket, socketSsl = m_socketSsl;
            NetworkStream memory = m_memory as NetworkStream;

            if (memory != null)
            {
                memory.Close(timeout);
            }
            else if (m_memory != null)
            {
                m_memory.Close();
            }

            if (socket != null)
            {
                socket.Close(timeout);
            }

            if (socketSsl != null)
            {
                socketSsl.Close(timeout);
            }
        }
        catch { }
    }

    public override IAsyncResult BeginRead(byte[] buffer, int offset, int count, AsyncCallback callback, object state)
    {
        return m_memory.BeginRead(buffer, offset, count, callback, state);
    }

    public override int EndRead(IAsyncResult asyncResult)
    {
        return m_memory.EndRead(asyncResult);
    }

    public override IAsyncResult BeginWrite(byte[] buffer, int offset, int count, AsyncCallback callback, object state)
    {
        return m_memory.BeginWrite(buffer, offset, count, callback, state);
    }

    public override void EndWrite(IAsyncResult asyncResult)
    {
        m_memory.EndWrite(asyncResult);
    }

    public override void Flush()
    {
        m_memory.Flush();
    }

    public override void SetLength(long value)
    {
        m_memory.SetLength(value);
    }
    #endregion
}
