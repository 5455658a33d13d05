/// <summary>
/// Answers a two-step clear-text login keyed by the caller's state object. The first call stores
/// the credential and returns the user name with false. The next call with that state returns the
/// password with true and forgets the stored credential.
/// </summary>
internal class ClearTextAuthenticator : AuthMechanism2 {
    private System.Collections.Hashtable states = new System.Collections.Hashtable();
    internal ClearTextAuthenticator() {
    }
    public AuthCredential Authenticate(string challenge, System.Net.NetworkCredential credential, object state) {
        // The lock keeps the lookup, store and remove on the shared table atomic across threads.
        lock (states) {
            System.Net.NetworkCredential saved = states[state] as System.Net.NetworkCredential;
            if (saved != null) {
                states.Remove(state);
                return new AuthCredential(saved.Password, true);
            }
            if (credential != null) {
                states[state] = credential;
                string userName = credential.UserName;
                return new AuthCredential(userName, false);
            }
            return null;
        }
    }
    public string MechanismName {
        get {
            return "ClearText";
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
