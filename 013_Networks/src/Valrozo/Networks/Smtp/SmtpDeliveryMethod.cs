/*
 * Three implicit values 0 to 2; Network is the default.
 */
namespace Valrozo.Networks.Smtp;

public enum SmtpDeliveryMethod
{
	Network,
	SpecifiedPickupDirectory,
	PickupDirectoryFromIis
}
