/*
 * Five implicit values 0 to 4; None is the default.
 */
namespace Valrozo.Networks.Mail;

public enum MailSensitivity
{
	None,
	Normal,
	Personal,
	Private,
	CompanyConfidential
}
