/*
 * Maps each of the four RenderingIntent values to its name string; any other value throws an
 * ArgumentException.
 */
using System;

internal static partial class RenderingIntentNames
{

	public static string GetRenderingIntentName(RenderingIntent intent)
	{
		switch (intent)
		{
		case RenderingIntent.AbsoluteColorimetric:
			return "AbsoluteColorimetric";
		case RenderingIntent.RelativeColorimetric:
			return "RelativeColorimetric";
		case RenderingIntent.Saturation:
			return "Saturation";
		case RenderingIntent.Perceptual:
			return "Perceptual";
		default:
			throw new ArgumentException();
		}
	}
}
