using System.IO;
using System.Security.Cryptography;

namespace Valrozo.Networks
{
	/// <summary>
	/// 授权管理器。
	/// </summary>
	public sealed class MailLicenseManager
	{
		/// <summary>
		/// 初始化授权管理器的新实例。
		/// </summary>
		public MailLicenseManager()
		{
		}

		/// <summary>
		/// 校验使用当前框架库的应用程序的授权信息。
		/// </summary>
		/// <param name="file">授权文件路径。</param>
		public void ValidateLicense(string file)
		{
			// Each call creates a new validator, so no license state is kept on this manager
			// between calls.
			new LicenseManager().LoadLicense(file);
		}

		/// <summary>
		/// 从流中读取授权信息并校验。
		/// </summary>
		/// <param name="stream">要读取的流。</param>
		public void ValidateLicense(Stream stream)
		{
			// The stream is handed over as given; this method neither opens, rewinds nor closes
			// it.
			new LicenseManager().ApplyLicense(stream);
		}

		/// <summary>
		/// 校验使用当前框架库的应用程序的默认授权信息。
		/// </summary>
		public void ValidateLicense()
		{
			// No path is supplied here; the validator chooses the license location itself.
			new LicenseManager().LoadDefaultLicense();
		}

		/// <summary>
		/// 使用指定的授权文件和程序集校验授权信息。
		/// </summary>
		/// <param name="licenseFile">授权文件路径。</param>
		/// <param name="assembly">当前使用框架的程序集。</param>
		public void ValidateLicense(string licenseFile, System.Reflection.Assembly assembly)
		{
			// The assembly is passed through unchecked, so a null value reaches the validator.
			new LicenseManager().LoadLicense(licenseFile, assembly);
		}
	}
}
