/*
 * Normal is 0 and the default; Low is 1, High 2.
 */
namespace Valrozo.Networks.Mail;

public enum MailPriority
{
	Normal = 0,
	Low = 1,
	High = 2
}
