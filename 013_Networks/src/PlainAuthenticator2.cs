/// <summary>
/// Builds a single-step PLAIN reply, returned with true. The reply is Base64 of the UTF-8 text NUL,
/// user name, NUL, password, and the user name can carry a domain prefix.
/// </summary>
internal class PlainAuthenticator2 : AuthMechanism2 {
    private System.Collections.Hashtable states = new System.Collections.Hashtable();
    internal PlainAuthenticator2() {
    }
    public AuthCredential Authenticate(string challenge, System.Net.NetworkCredential credential, object state) {
        lock (states) {
            string userName = credential.UserName;
            string domain = credential.Domain;
            if (domain != null && domain.Length > 0) {
                userName = domain + "\\" + userName;
            }
            // The leading NUL leaves the authorization identity empty, as the PLAIN format allows;
            // domain D and user U give D\U.
            string token = System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("\0" + userName + "\0" + credential.Password));
            return new AuthCredential(token, true);
        }
    }
    public string MechanismName {
        get {
            return "PLAIN";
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
