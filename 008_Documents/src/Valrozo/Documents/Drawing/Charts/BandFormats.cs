/*
 * An ordered list of band formats that adds nothing to List.
 */
#region

using System.Collections.Generic;

#endregion

namespace Valrozo.Documents.Drawing.Charts
{
	public class BandFormats : List<BandFormat>
	{
	}
}
