/// <summary>
/// Answers a two-step LOGIN exchange keyed by the caller's state object. The first call stores the
/// credential and returns the Base64 ASCII user name with false. The next call with that state
/// returns the Base64 password with true and drops the stored entry.
/// </summary>
internal class LoginAuthenticator2 : AuthMechanism2 {
    private System.Collections.Hashtable states = new System.Collections.Hashtable();
    internal LoginAuthenticator2() {
    }
    public AuthCredential Authenticate(string challenge, System.Net.NetworkCredential credential, object state) {
        lock (states) {
            System.Net.NetworkCredential saved = states[state] as System.Net.NetworkCredential;
            if (saved != null) {
                states.Remove(state);
                return new AuthCredential(System.Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes(saved.Password)), true);
            }
            // With nothing stored and no credential there is no step to answer, so null is
            // returned.
            if (credential == null) {
                return null;
            }
            states[state] = credential;
            string userName = credential.UserName;
            string domain = credential.Domain;
            // A non-empty domain is prefixed, so domain D and user U give D\U.
            if (domain != null && domain.Length > 0) {
                userName = domain + "\\" + userName;
            }
            return new AuthCredential(System.Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes(userName)), false);
        }
    }
    public string MechanismName {
        get {
            return "LOGIN";
        }
    }
    public void ReleaseState(object state) {
    }
    string AuthMechanism.GetUserName() {
        return this.MechanismName;
    }
    void AuthMechanism.Reset(object state) {
        this.ReleaseState(state);
    }
}
