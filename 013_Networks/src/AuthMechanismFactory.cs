/// <summary>
/// The POP3 mechanism for a sign-in choice: UserPass is the clear-text USER/PASS exchange; Auto has
/// no single mechanism.
/// </summary>
internal sealed class AuthMechanismFactory
{
    public static AuthMechanismFactory Instance = new AuthMechanismFactory();

    private AuthMechanismFactory()
    {
    }

    public AuthMechanism Create(AuthKind kind)
    {
        switch (kind)
        {
            case AuthKind.UserPass:
                return new ClearTextAuthenticator();
            default:
                return null;
        }
    }
}
