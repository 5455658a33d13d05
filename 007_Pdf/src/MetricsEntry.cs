/*
 * An integer index paired with an ImageStreamInfo record.
 */
using System.Drawing.Imaging;

internal struct MetricsEntry
{
	public int Index;
	public ImageStreamInfo Stream;
}
