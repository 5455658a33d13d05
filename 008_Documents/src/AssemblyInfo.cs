using System.Reflection;

[assembly: AssemblyVersion("5.9.0.0")]
