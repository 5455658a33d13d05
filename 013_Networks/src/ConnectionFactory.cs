/// <summary>
/// Makes the endpoint of a server for a session.
/// </summary>
internal static class ConnectionFactory
{
    internal static Endpoint Create(ConnectionInfo info, string group, CallbackFactory callbackFactory)
    {
        return new Endpoint(info, group, callbackFactory);
    }
}
