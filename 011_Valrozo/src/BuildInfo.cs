/*
 * Reads the assembly's informational version and title attributes, giving null when one is absent,
 * and holds fixed product and hash file names.
 */
using System;
using System.Reflection;

internal static class BuildInfo
{
	public const string ProductName = "Valrozo.Components.Suite";
	public const string HashFileName = "hash.xml";

	public static string InformationalVersion
	{
		get
		{
			AssemblyInformationalVersionAttribute attribute = (AssemblyInformationalVersionAttribute)Attribute.GetCustomAttribute(Assembly.GetAssembly(typeof(BuildInfo)), typeof(AssemblyInformationalVersionAttribute));
			if (attribute != null)
			{
				return attribute.InformationalVersion;
			}
			return null;
		}
	}

	public static string MajorVersionSegment
	{
		get
		{
			string[] parts = InformationalVersion.Split(new char[] { '.' });
			return parts[2];
		}
	}

	public static string Title
	{
		get
		{
			AssemblyTitleAttribute attribute = (AssemblyTitleAttribute)Attribute.GetCustomAttribute(Assembly.GetAssembly(typeof(BuildInfo)), typeof(AssemblyTitleAttribute));
			if (attribute != null)
			{
				return attribute.Title;
			}
			return null;
		}
	}
}
