/// <summary>
/// Result code of an IMAP reply: Ok for OK, No for NO and BAD.
/// </summary>
internal enum ImapErrorCode
{
	No = 0,
	Ok = 1
}
