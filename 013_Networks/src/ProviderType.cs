/// <summary>
/// POP3 commands that ProviderFactory creates, named after their verbs; the longer names are the
/// ones Pop3Session2 uses for the same verbs.
/// </summary>
internal enum ProviderType
{
	Auth,
	Capa,
	Dele,
	List,
	Noop,
	Pass,
	Quit,
	Rest,
	Retr,
	Stls,
	Stat,
	Top,
	Uidl,
	User,
	Capabilities = Capa,
	Retrieve = Retr,
	MailboxStatus = Stat,
	MessageSize = List
}
