/// <summary>
/// IMAP commands that CommandFactory creates. The second names are the ones the service host and the
/// session use for the same commands; q is STARTTLS.
/// </summary>
internal enum CommandKind
{
	Append,
	Authenticate,
	Capability,
	Check,
	Close,
	Copy,
	CreateFolder,
	DeleteFolder,
	ExamineMail,
	FolderExpunge,
	ListFolder,
	Login,
	Logout,
	RenameFolder,
	SelectMail,
	Noop,
	FolderStatus,
	Store,
	SubscribeFolder,
	UnsubscribeFolder,
	q,
	Create = CreateFolder,
	Delete = DeleteFolder,
	Expunge = FolderExpunge,
	List = ListFolder,
	Select = SelectMail,
	Examine = ExamineMail,
	Status = FolderStatus,
	Subscribe = SubscribeFolder,
	Unsubscribe = UnsubscribeFolder,
	c = Capability,
	m = Login
}
