/*
 * Two implicit values: Implicit is 0 and the default, Explicit is 1.
 */
namespace Valrozo.Networks;

public enum SslSecurityMode
{
	Implicit,
	Explicit
}
