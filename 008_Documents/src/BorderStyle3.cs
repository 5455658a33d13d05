/*
 * Fourteen border styles numbered 0–13 in declaration order, each with a camelCase attribute
 * string. None is 0 and so the default, and SlantDashDot is last at 13.
 */
using System;

internal enum BorderStyle3
{
	[EnumValue("none")]
	None,
	[EnumValue("thin")]
	Thin,
	[EnumValue("medium")]
	Medium,
	[EnumValue("dashed")]
	Dashed,
	[EnumValue("dotted")]
	Dotted,
	[EnumValue("thick")]
	Thick,
	[EnumValue("double")]
	Double,
	[EnumValue("hair")]
	Hair,
	[EnumValue("mediumDashed")]
	MediumDashed,
	[EnumValue("dashDot")]
	DashDot,
	[EnumValue("mediumDashDot")]
	MediumDashDot,
	[EnumValue("dashDotDot")]
	DashDotDot,
	[EnumValue("mediumDashDotDot")]
	MediumDashDotDot,
	[EnumValue("slantDashDot")]
	SlantDashDot
}
