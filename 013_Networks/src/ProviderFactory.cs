using System.Collections.Generic;

internal sealed class ProviderFactory
{
    public static ProviderFactory Instance = new ProviderFactory();

    private ProviderFactory()
    {
    }

    /// <summary>
    /// Maps each command type to a new handler on every call, so handlers are never shared. RETR is
    /// the one served by A4Provider. An unknown type returns null, so callers must check.
    /// </summary>
    public ProviderLoader Create(ProviderType type)
    {
        switch (type)
        {
            case ProviderType.Auth:
                return new AuthCommand();
            case ProviderType.Capa:
                return new CapaCommand();
            case ProviderType.Dele:
                return new DeleCommand();
            case ProviderType.List:
                return new ListCommand();
            case ProviderType.Noop:
                return new NoopCommand2();
            case ProviderType.Pass:
                return new PassCommand();
            case ProviderType.Quit:
                return new QuitCommand();
            case ProviderType.Rest:
                return new RestCommand();
            case ProviderType.Retr:
                return new A4Provider();
            case ProviderType.Stls:
                return new StlsCommand();
            case ProviderType.Stat:
                return new StatCommand();
            case ProviderType.Top:
                return new TopCommand();
            case ProviderType.Uidl:
                return new UidlCommand();
            case ProviderType.User:
                return new UserCommand();
            default:
                return null;
        }
    }
}
