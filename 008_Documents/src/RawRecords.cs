// Record classes that the record factory names for a record type and whose fields no code
// reads yet: each keeps the record's bytes as read, header included, and writes them back
// unchanged (see UnknownRecord). The comment gives the record's name in MS-XLS.

/// <summary>EOF (0x000A).</summary>
internal class EofRecord : UnknownRecord
{
}

/// <summary>CALCCOUNT (0x000C).</summary>
internal class CalcCountRecord : UnknownRecord
{
}

/// <summary>CALCMODE (0x000D).</summary>
internal class CalcModeRecord : UnknownRecord
{
}

/// <summary>CALCPRECISION (0x000E).</summary>
internal class CalcPrecisionRecord : UnknownRecord
{
}

/// <summary>CALCREFMODE (0x000F).</summary>
internal class CalcRefModeRecord : UnknownRecord
{
}

/// <summary>CALCDELTA (0x0010).</summary>
internal class CalcDeltaRecord : UnknownRecord
{
}

/// <summary>CALCITER (0x0011).</summary>
internal class CalcIterRecord : UnknownRecord
{
}

/// <summary>WINPROTECT (0x0019).</summary>
internal class WinProtectRecord : UnknownRecord
{
}

/// <summary>NOTE (0x001C).</summary>
internal class CellNoteRecord : UnknownRecord
{
}

/// <summary>DATE1904 (0x0022).</summary>
internal class Date1904Record : UnknownRecord
{
}

/// <summary>EXTERNNAME (0x0023).</summary>
internal class ExternNameRecord : UnknownRecord
{
}

/// <summary>PRINTROWCOL (0x002A).</summary>
internal class PrintRowColRecord : UnknownRecord
{
}

/// <summary>PRINTGRID (0x002B).</summary>
internal class PrintGridRecord : UnknownRecord
{
}

/// <summary>PRINTSIZE (0x0033).</summary>
internal class PrintSizeRecord : UnknownRecord
{
}

/// <summary>CONTINUE (0x003C).</summary>
internal class ContinueRecord : UnknownRecord
{
}

/// <summary>WINDOW1 (0x003D).</summary>
internal class Window1Record : UnknownRecord
{
}

/// <summary>BACKUP (0x0040).</summary>
internal class BackupRecord : UnknownRecord
{
}

/// <summary>CODEPAGE (0x0042).</summary>
internal class CodePageRecord : UnknownRecord
{
}

/// <summary>PLS (0x004D).</summary>
internal class PlsRecord : UnknownRecord
{
}

/// <summary>DCON (0x0050).</summary>
internal class DconRecord : UnknownRecord
{
}

/// <summary>DCONREF (0x0051).</summary>
internal class DconRefRecord : UnknownRecord
{
}

/// <summary>DCONNAME (0x0052).</summary>
internal class DconNameRecord : UnknownRecord
{
}

/// <summary>CRN (0x005A).</summary>
internal class CrnRecord : UnknownRecord
{
}

/// <summary>WRITEACCESS (0x005C).</summary>
internal class WriteAccessRecord : UnknownRecord
{
}

/// <summary>OBJ (0x005D).</summary>
internal class ObjRecord : UnknownRecord
{
}

/// <summary>record 0x00F2 (0x00F2).</summary>
internal class bqq : UnknownRecord
{
}

/// <summary>TEMPLATE (0x0060).</summary>
internal class TemplateRecord : UnknownRecord
{
}

/// <summary>GUTS (0x0080).</summary>
internal class GutsRecord : UnknownRecord
{
}

/// <summary>GRIDSET (0x0082).</summary>
internal class GridSetRecord : UnknownRecord
{
}

/// <summary>HCENTER (0x0083).</summary>
internal class HCenterRecord : UnknownRecord
{
}

/// <summary>VCENTER (0x0084).</summary>
internal class VCenterRecord : UnknownRecord
{
}

/// <summary>WRITEPROTECT (0x0086).</summary>
internal class WriteProtectRecord : UnknownRecord
{
}

/// <summary>COUNTRY (0x008C).</summary>
internal class CountryRecord : UnknownRecord
{
}

/// <summary>HIDEOBJ (0x008D).</summary>
internal class HideObjRecord : UnknownRecord
{
}

/// <summary>FNGROUPCOUNT (0x009C).</summary>
internal class FnGroupCountRecord : UnknownRecord
{
}

/// <summary>AUTOFILTERINFO (0x009D).</summary>
internal class AutoFilterInfoRecord : UnknownRecord
{
}

/// <summary>SCL (0x00A0).</summary>
internal class SclRecord : UnknownRecord
{
}

/// <summary>BOOKBOOL (0x00DA).</summary>
internal class BookBoolRecord : UnknownRecord
{
}

/// <summary>OLESIZE (0x00DE).</summary>
internal class OleSizeRecord : UnknownRecord
{
}

/// <summary>INTERFACEHDR (0x00E1).</summary>
internal class InterfaceHdrRecord : UnknownRecord
{
}

/// <summary>INTERFACEEND (0x00E2).</summary>
internal class InterfaceEndRecord : UnknownRecord
{
}

/// <summary>BKHIM (0x00E9).</summary>
internal class BkHimRecord : UnknownRecord
{
}

/// <summary>record 0x00EF (0x00EF).</summary>
internal class acz : UnknownRecord
{
}

/// <summary>EXTSST (0x00FF).</summary>
internal class ExtSstRecord : UnknownRecord
{
}

/// <summary>TABID (0x013D).</summary>
internal class TabIdRecord : UnknownRecord
{
}

/// <summary>USESELFS (0x0160).</summary>
internal class UsesElfsRecord : UnknownRecord
{
}

/// <summary>DSF (0x0161).</summary>
internal class DsfRecord : UnknownRecord
{
}

/// <summary>USERSVIEWEND (0x01AB).</summary>
internal class UserSViewEndRecord : UnknownRecord
{
}

/// <summary>SUPBOOK (0x01AE).</summary>
internal class SupBookRecord : UnknownRecord
{
}

/// <summary>PROT4REV (0x01AF).</summary>
internal class Prot4RevRecord : UnknownRecord
{
}

/// <summary>CONDFMT (0x01B0).</summary>
internal class CondFmtRecord : UnknownRecord
{
}

/// <summary>CF (0x01B1).</summary>
internal class CfRecord : UnknownRecord
{
}

/// <summary>DVAL (0x01B2).</summary>
internal class DValRecord : UnknownRecord
{
}

/// <summary>TXO (0x01B6).</summary>
internal class TxoRecord : UnknownRecord
{
}

/// <summary>REFRESHALL (0x01B7).</summary>
internal class RefreshAllRecord : UnknownRecord
{
}

/// <summary>CODENAME (0x01BA).</summary>
internal class CodeNameRecord : UnknownRecord
{
}

/// <summary>PROT4REVPASS (0x01BC).</summary>
internal class Prot4RevPassRecord : UnknownRecord
{
}

/// <summary>DV (0x01BE).</summary>
internal class DvRecord : UnknownRecord
{
}

/// <summary>EXCEL9FILE (0x01C0).</summary>
internal class Excel9FileRecord : UnknownRecord
{
}

/// <summary>BOOKEXT (0x0863).</summary>
internal class BookExtRecord : UnknownRecord
{
}

/// <summary>FEATHDR (0x0867).</summary>
internal class FeatHdrRecord : UnknownRecord
{
}

/// <summary>COMPAT12 (0x088C).</summary>
internal class Compat12Record : UnknownRecord
{
}

/// <summary>STYLEEXT (0x0892).</summary>
internal class StyleExtRecord : UnknownRecord
{
}

/// <summary>THEME (0x0896).</summary>
internal class ThemeRecord : UnknownRecord
{
}

/// <summary>COMPRESSPICTURES (0x089B).</summary>
internal class CompressPicturesRecord : UnknownRecord
{
}

/// <summary>TEXTPROPSSTREAM (0x08A5).</summary>
internal class TextPropsStreamRecord : UnknownRecord
{
}

/// <summary>Units (0x1001).</summary>
internal class UnitsRecord : UnknownRecord
{
}

/// <summary>Chart (0x1002).</summary>
internal class ChartAreaRecord : UnknownRecord
{
}

/// <summary>Series (0x1003).</summary>
internal class ChartSeriesRecord : UnknownRecord
{
}

/// <summary>DataFormat (0x1006).</summary>
internal class SeriesDataFormatRecord : UnknownRecord
{
}

/// <summary>LineFormat (0x1007).</summary>
internal class LineFormatRecord : UnknownRecord
{
}

/// <summary>PieFormat (0x100B).</summary>
internal class PieFormatRecord : UnknownRecord
{
}

/// <summary>ChartFormat (0x1014).</summary>
internal class ChartFormatRecord : UnknownRecord
{
}

/// <summary>Bar (0x1017).</summary>
internal class BarRecord : UnknownRecord
{
}

/// <summary>FontX (0x1026).</summary>
internal class FontXRecord : UnknownRecord
{
}

/// <summary>Begin (0x1033).</summary>
internal class BlockBeginRecord : UnknownRecord
{
}

/// <summary>End (0x1034).</summary>
internal class BlockEndRecord : UnknownRecord
{
}

/// <summary>Chart3d (0x103A).</summary>
internal class Chart3dRecord : UnknownRecord
{
}

/// <summary>Surf (0x103F).</summary>
internal class SurfRecord : UnknownRecord
{
}

/// <summary>RadarArea (0x1040).</summary>
internal class RadarAreaRecord : UnknownRecord
{
}

/// <summary>LegendException (0x1043).</summary>
internal class LegendExceptionRecord : UnknownRecord
{
}

/// <summary>ShtProps (0x1044).</summary>
internal class ChartSheetPropsRecord : UnknownRecord
{
}

/// <summary>BRAI (0x1051).</summary>
internal class BraiRecord : UnknownRecord
{
}

/// <summary>SerFmt (0x105D).</summary>
internal class SerFmtRecord : UnknownRecord
{
}

/// <summary>Chart3DBarShape (0x105F).</summary>
internal class Chart3DBarShapeRecord : UnknownRecord
{
}

/// <summary>AxcExt (0x1062).</summary>
internal class AxcExtRecord : UnknownRecord
{
}

/// <summary>SIIndex (0x1065).</summary>
internal class SIIndexRecord : UnknownRecord
{
}

namespace Valrozo.Documents.Spreadsheets.Formats
{
    /// <summary>AUTOFILTER (0x009E).</summary>
    internal class AnchorBodyRecord : UnknownRecord
    {
        public AnchorBodyRecord()
        {
        }

        // The anchor record of a shape reads its body with this one.
        public AnchorBodyRecord(RecordReader reader) : base(reader)
        {
        }
    }
}
