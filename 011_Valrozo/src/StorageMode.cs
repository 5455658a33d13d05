/// <summary>
/// The filter byte of a metafile picture [MS-ODRAW 2.2.31 OfficeArtMetafileHeader]: 0xFE, no filter.
/// </summary>
internal enum StorageMode : byte
{
	Limited = 254,
}
