using System;

/// <summary>
/// 表示序列化授权信息的特性类。
/// </summary>
[AttributeUsage(AttributeTargets.Assembly)]
public sealed class EmpoweredByAssemblyEditorAttribute : Attribute
{
	/// <summary>
	/// This is the only storage behind Version; both constructors and the setter write here.
	/// </summary>
	private string a;

	/// <summary>
	/// 初始化序列化授权信息的特性类的新实例。
	/// </summary>
	public EmpoweredByAssemblyEditorAttribute()
	{
	}

	/// <summary>
	/// 获取或设置序列化授权信息的程序集编辑器版本。
	/// </summary>
	public string Version
	{
		get { return this.a; }
		set { this.a = value; }
	}

	/// <summary>
	/// 初始化序列化授权信息的特性类的新实例。
	/// </summary>
	/// <param name="version">程序集编辑器的版本。</param>
	public EmpoweredByAssemblyEditorAttribute(string version)
	{
		// The version is stored exactly as given, including null or empty, with no format check.
		this.a = version;
	}
}
