/// <summary>
/// Holds a flat set of nineteen optional values, three tri-state booleans and sixteen strings, each
/// read and written through its own get and set method pair that touches one private field
/// directly. No method reads or changes any other field, so calls may come in any order and setting
/// one value never affects another. There is no validation, defaulting or derived state, and a new
/// instance starts with every field null.
/// </summary>
internal class SessionOptions {
    /// <summary>
    /// A nullable bool has three states: null until a setter runs, then true or false, so callers
    /// must tell "never set" apart from false.
    /// </summary>
    private bool? enabled;
    /// <summary>
    /// Each string field likewise starts null and keeps exactly what its setter last received,
    /// including null or an empty string.
    /// </summary>
    private string userName;
    private string displayName;
    private string emailAddress;
    private string phoneNumber;
    private string streetAddress;
    private string cityName;
    /// <summary>
    /// Same tri-state rule as enabled: null here is not the same as false.
    /// </summary>
    private bool? subscribed;
    private string postalCode;
    private string countryCode;
    private string stateName;
    /// <summary>
    /// Null means verification was never recorded, not that it failed.
    /// </summary>
    private bool? verified;
    private string companyName;
    private string jobTitle;
    private string websiteUrl;
    private string avatarUrl;
    private string bioText;
    private string timeZoneName;
    private string languageCode;

    /// <summary>
    /// The attribute only adds metadata to the method; the body is a plain field read.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public bool? GetEnabled() {
        // Returns the raw nullable value; reading .Value on it without checking HasValue throws
        // when nothing was set.
        return enabled;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetEnabled(bool? value) {
        // Passing null resets the flag to its initial unset state, so a later GetEnabled returns
        // null again.
        enabled = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public string GetUserName() {
        return userName;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetUserName(string value) {
        // No null, empty, length or format check is made here or in any other setter; the last
        // call wins.
        userName = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public string GetDisplayName() {
        return displayName;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetDisplayName(string value) {
        displayName = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public string GetEmailAddress() {
        return emailAddress;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetEmailAddress(string value) {
        emailAddress = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public string GetPhoneNumber() {
        return phoneNumber;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetPhoneNumber(string value) {
        phoneNumber = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public string GetStreetAddress() {
        return streetAddress;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetStreetAddress(string value) {
        streetAddress = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public string GetCityName() {
        return cityName;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetCityName(string value) {
        cityName = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public bool? GetSubscribed() {
        return subscribed;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetSubscribed(bool? value) {
        // As with the other bool setters, storing null clears the value rather than recording
        // false.
        subscribed = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public string GetPostalCode() {
        return postalCode;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetPostalCode(string value) {
        postalCode = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public string GetCountryCode() {
        return countryCode;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetCountryCode(string value) {
        countryCode = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public string GetStateName() {
        return stateName;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetStateName(string value) {
        stateName = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public bool? GetVerified() {
        return verified;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetVerified(bool? value) {
        // Storing false keeps an explicit "not verified" distinct from the null "unknown" state.
        verified = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public string GetCompanyName() {
        return companyName;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetCompanyName(string value) {
        companyName = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public string GetJobTitle() {
        return jobTitle;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetJobTitle(string value) {
        jobTitle = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public string GetWebsiteUrl() {
        return websiteUrl;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetWebsiteUrl(string value) {
        websiteUrl = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public string GetAvatarUrl() {
        return avatarUrl;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetAvatarUrl(string value) {
        avatarUrl = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public string GetBioText() {
        return bioText;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetBioText(string value) {
        bioText = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public string GetTimeZoneName() {
        return timeZoneName;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetTimeZoneName(string value) {
        timeZoneName = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public string GetLanguageCode() {
        return languageCode;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetLanguageCode(string value) {
        // Like every setter, this overwrites the single backing field and leaves the other
        // eighteen unchanged.
        languageCode = value;
    }

    /// <summary>
    /// The constructor sets nothing, so all nineteen fields keep their default of null until their
    /// setters are called.
    /// </summary>
    public SessionOptions() {
    }
}
