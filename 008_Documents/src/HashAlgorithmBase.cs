namespace Valrozo.Documents.Spreadsheets.Formats {

/// <summary>
/// The base of the hash classes of the encryption code.
/// </summary>
internal abstract class HashAlgorithmBase : System.Security.Cryptography.HashAlgorithm
{
}
}
