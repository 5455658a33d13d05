/*
 * Printed page orientation for a chart: default, portrait or landscape orientation.
 */
namespace Valrozo.Documents.Drawing.Charts;

public enum PageSetupOrientationType
{
	Default = 0,
	Portrait = 1,
	Landscape = 2,
}
