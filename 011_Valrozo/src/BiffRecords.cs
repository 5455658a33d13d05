// BIFF records that the engine keeps as read [MS-XLS 2.4]: nothing reads or sets their fields, so
// each keeps its payload bytes (RecordBase2.ReadFields) and writes them back unchanged
// (RecordBase2.WriteFields). The comment gives the record's id and name. HEADER, FOOTER, HCENTER,
// VCENTER and the four margins, which the page setup reads and sets, take the fields of their base
// (TextItem, FlagItem, NumericItem).

/// <summary>0x1067 BOPPOPCUSTOM.</summary>
internal class BopPopCustomRecord : RecordBase2
{
	public BopPopCustomRecord()
	{
		this.z(0x1067);
	}
}

/// <summary>0x1066 GELFRAME.</summary>
internal class GelFrameRecord : RecordBase2
{
	public GelFrameRecord()
	{
		this.z(0x1066);
	}
}

/// <summary>0x1064 PLOTGROWTH.</summary>
internal class ChannelDriver : RecordBase2
{
	public ChannelDriver()
	{
		this.z(0x1064);
	}
}

/// <summary>0x1061 BOPPOP.</summary>
internal class BopPopRecord : RecordBase2
{
	public BopPopRecord()
	{
		this.z(0x1061);
	}
}

/// <summary>0x105F CHART3DBARSHAPE.</summary>
internal class FlagRecord : RecordBase2
{
	public FlagRecord()
	{
		this.z(0x105F);
	}
}

/// <summary>0x105D SERFMT.</summary>
internal class SerFmtRecord : RecordBase2
{
	public SerFmtRecord()
	{
		this.z(0x105D);
	}
}

/// <summary>0x1050 ALRUNS.</summary>
internal class AlRunsRecord : RecordBase2
{
	public AlRunsRecord()
	{
		this.z(0x1050);
	}
}

/// <summary>0x1045 SERTOCRT.</summary>
internal class SerToCrtRecord : RecordBase2
{
	public SerToCrtRecord()
	{
		this.z(0x1045);
	}
}

/// <summary>0x1044 SHTPROPS.</summary>
internal class ChartTheme : RecordBase2
{
	public ChartTheme()
	{
		this.z(0x1044);
	}
}

/// <summary>0x103D DROPBAR.</summary>
internal class DropBarRecord : RecordBase2
{
	public DropBarRecord()
	{
		this.z(0x103D);
	}
}

/// <summary>0x1035 PLOTAREA.</summary>
internal class PlotAreaRecord : RecordBase2
{
	public PlotAreaRecord()
	{
		this.z(0x1035);
	}
}

/// <summary>0x1034 END.</summary>
internal class EndRecord : RecordBase2
{
	public EndRecord()
	{
		this.z(0x1034);
	}
}

/// <summary>0x1032 FRAME.</summary>
internal class FrameRecord : RecordBase2
{
	public FrameRecord()
	{
		this.z(0x1032);
	}
}

/// <summary>0x1021 AXISLINEFORMAT.</summary>
internal class AxisLineFormatRecord : RecordBase2
{
	public AxisLineFormatRecord()
	{
		this.z(0x1021);
	}
}

/// <summary>0x101F VALUERANGE.</summary>
internal class ValueRangeRecord : RecordBase2
{
	public ValueRangeRecord()
	{
		this.z(0x101F);
	}
}

/// <summary>0x101E TICK.</summary>
internal class TickRecord : RecordBase2
{
	public TickRecord()
	{
		this.z(0x101E);
	}
}

/// <summary>0x101A AREA.</summary>
internal class AreaRecord : RecordBase2
{
	public AreaRecord()
	{
		this.z(0x101A);
	}
}

/// <summary>0x1019 PIE.</summary>
internal class PieRecord : RecordBase2
{
	public PieRecord()
	{
		this.z(0x1019);
	}
}

/// <summary>0x1018 LINE.</summary>
internal class LineRecord : RecordBase2
{
	public LineRecord()
	{
		this.z(0x1018);
	}
}

/// <summary>0x1015 LEGEND.</summary>
internal class LegendRecord : RecordBase2
{
	public LegendRecord()
	{
		this.z(0x1015);
	}
}

/// <summary>Record 0x0FFF.</summary>
internal class bay : RecordBase2
{
	public bay()
	{
		this.z(0x0FFF);
	}
}

/// <summary>0x0857 YMULT.</summary>
internal class YMultRecord : RecordBase2
{
	public YMultRecord()
	{
		this.z(0x0857);
	}
}

/// <summary>0x0856 CATLAB.</summary>
internal class CatLabRecord : RecordBase2
{
	public CatLabRecord()
	{
		this.z(0x0856);
	}
}

/// <summary>0x01C1 RECALCID.</summary>
internal class RecalcIdRecord : RecordBase2
{
	public RecalcIdRecord()
	{
		this.z(0x01C1);
	}
}

/// <summary>0x01C0 EXCEL9FILE.</summary>
internal class Excel9FileRecord : RecordBase2
{
	public Excel9FileRecord()
	{
		this.z(0x01C0);
	}
}

/// <summary>Record 0x01BD.</summary>
internal class ObNoMacrosRecord : RecordBase2
{
	public ObNoMacrosRecord()
	{
		this.z(0x01BD);
	}
}

/// <summary>Record 0x01BB.</summary>
internal class SxFdbTypeRecord : RecordBase2
{
	public SxFdbTypeRecord()
	{
		this.z(0x01BB);
	}
}

/// <summary>0x01BA CODENAME.</summary>
internal class CodeNameRecord : RecordBase2
{
	public CodeNameRecord()
	{
		this.z(0x01BA);
	}
}

/// <summary>0x01B5 DCONBIN.</summary>
internal class DConBinRecord : RecordBase2
{
	public DConBinRecord()
	{
		this.z(0x01B5);
	}
}

/// <summary>0x01B0 CONDFMT.</summary>
internal class ItemHandle : RecordBase2
{
	public ItemHandle()
	{
		this.z(0x01B0);
	}
}

/// <summary>0x01AF PROT4REV.</summary>
internal class Prot4RevRecord : RecordBase2
{
	public Prot4RevRecord()
	{
		this.z(0x01AF);
	}
}

/// <summary>0x0161 DSF.</summary>
internal class DsfRecord : RecordBase2
{
	public DsfRecord()
	{
		this.z(0x0161);
	}
}

/// <summary>0x0160 USESELFS.</summary>
internal class UsesElfsRecord : RecordBase2
{
	public UsesElfsRecord()
	{
		this.z(0x0160);
	}
}

/// <summary>0x015F LABELRANGES.</summary>
internal class LabelRangesRecord : RecordBase2
{
	public LabelRangesRecord()
	{
		this.z(0x015F);
	}
}

/// <summary>0x013D TABID.</summary>
internal class TabIdRecord : RecordBase2
{
	public TabIdRecord()
	{
		this.z(0x013D);
	}
}

/// <summary>0x00FF EXTSST, under the name RecordFactory2 creates it by (ChunkIndex).</summary>
internal class ExtSstRecord : ChunkIndex
{
	public ExtSstRecord()
	{
		this.z(0x00FF);
	}
}

/// <summary>Record 0x00F9.</summary>
internal class SxFmlaRecord : RecordBase2
{
	public SxFmlaRecord()
	{
		this.z(0x00F9);
	}
}

/// <summary>Record 0x00F8.</summary>
internal class SxPairRecord : RecordBase2
{
	public SxPairRecord()
	{
		this.z(0x00F8);
	}
}

/// <summary>Record 0x00F7.</summary>
internal class SxSelectRecord : RecordBase2
{
	public SxSelectRecord()
	{
		this.z(0x00F7);
	}
}

/// <summary>Record 0x00F6.</summary>
internal class SxNameRecord : RecordBase2
{
	public SxNameRecord()
	{
		this.z(0x00F6);
	}
}

/// <summary>Record 0x00F2.</summary>
internal class SxFiltRecord : RecordBase2
{
	public SxFiltRecord()
	{
		this.z(0x00F2);
	}
}

/// <summary>Record 0x00F1.</summary>
internal class SxExRecord : RecordBase2
{
	public SxExRecord()
	{
		this.z(0x00F1);
	}
}

/// <summary>0x00EC MSODRAWING.</summary>
internal class MsoDrawingRecord : RecordBase2
{
	public MsoDrawingRecord()
	{
		this.z(0x00EC);
	}
}

/// <summary>Record 0x00E3.</summary>
internal class SxvsRecord : RecordBase2
{
	public SxvsRecord()
	{
		this.z(0x00E3);
	}
}

/// <summary>0x00E1 INTERFACEHDR.</summary>
internal class InterfaceHdrRecord : RecordBase2
{
	public InterfaceHdrRecord()
	{
		this.z(0x00E1);
	}
}

/// <summary>0x00DE OLESIZE.</summary>
internal class OleSizeRecord : RecordBase2
{
	public OleSizeRecord()
	{
		this.z(0x00DE);
	}
}

/// <summary>0x00DD SCENPROTECT.</summary>
internal class ScenProtectRecord : RecordBase2
{
	public ScenProtectRecord()
	{
		this.z(0x00DD);
	}
}

/// <summary>Record 0x00DC.</summary>
internal class DbOrParamQryRecord : RecordBase2
{
	public DbOrParamQryRecord()
	{
		this.z(0x00DC);
	}
}

/// <summary>0x00DA BOOKBOOL.</summary>
internal class BookBoolRecord : RecordBase2
{
	public BookBoolRecord()
	{
		this.z(0x00DA);
	}
}

/// <summary>Record 0x00D5.</summary>
internal class SxStreamIdRecord : RecordBase2
{
	public SxStreamIdRecord()
	{
		this.z(0x00D5);
	}
}

/// <summary>Record 0x00D2.</summary>
internal class SxTbpgRecord : RecordBase2
{
	public SxTbpgRecord()
	{
		this.z(0x00D2);
	}
}

/// <summary>Record 0x00D1.</summary>
internal class SxTbrgiitmRecord : RecordBase2
{
	public SxTbrgiitmRecord()
	{
		this.z(0x00D1);
	}
}

/// <summary>Record 0x00D0.</summary>
internal class SxTblRecord : RecordBase2
{
	public SxTblRecord()
	{
		this.z(0x00D0);
	}
}

/// <summary>Record 0x00CF.</summary>
internal class SxNilRecord : RecordBase2
{
	public SxNilRecord()
	{
		this.z(0x00CF);
	}
}

/// <summary>Record 0x00CD.</summary>
internal class SxStringRecord : RecordBase2
{
	public SxStringRecord()
	{
		this.z(0x00CD);
	}
}

/// <summary>Record 0x00CA.</summary>
internal class SxBoolRecord : RecordBase2
{
	public SxBoolRecord()
	{
		this.z(0x00CA);
	}
}

/// <summary>0x00C1 MMS.</summary>
internal class MmsRecord : RecordBase2
{
	public MmsRecord()
	{
		this.z(0x00C1);
	}
}

/// <summary>0x00BE MULBLANK.</summary>
internal class MulBlankRecord : RecordBase2
{
	public MulBlankRecord()
	{
		this.z(0x00BE);
	}
}

/// <summary>Record 0x00B5.</summary>
internal class SxliRecord : RecordBase2
{
	public SxliRecord()
	{
		this.z(0x00B5);
	}
}

/// <summary>Record 0x00B4.</summary>
internal class SxIvdRecord : RecordBase2
{
	public SxIvdRecord()
	{
		this.z(0x00B4);
	}
}

/// <summary>Record 0x00B2.</summary>
internal class SxViRecord : RecordBase2
{
	public SxViRecord()
	{
		this.z(0x00B2);
	}
}

/// <summary>0x009C FNGROUPCOUNT.</summary>
internal class FnGroupCountRecord : RecordBase2
{
	public FnGroupCountRecord()
	{
		this.z(0x009C);
	}
}

/// <summary>0x0092 PALETTE.</summary>
internal class PaletteRecord : RecordBase2
{
	public PaletteRecord()
	{
		this.z(0x0092);
	}
}

/// <summary>0x0086 WRITEPROT.</summary>
internal class WriteProtRecord : RecordBase2
{
	public WriteProtRecord()
	{
		this.z(0x0086);
	}
}

/// <summary>0x0084 VCENTER: its flag (<see cref="FlagItem"/>).</summary>
internal class VCenterRecord : FlagItem
{
	public VCenterRecord()
	{
		this.z(0x0084);
	}
}

/// <summary>0x0083 HCENTER: its flag (<see cref="FlagItem"/>).</summary>
internal class HCenterRecord : FlagItem
{
	public HCenterRecord()
	{
		this.z(0x0083);
	}
}

/// <summary>0x0081 WSBOOL [MS-XLS 2.4.351]: the sheet's outline and fit-to-page options.</summary>
internal class WsBoolRecord : RecordBase2
{
	/// <summary>fShowAutoBreaks, fRowSumsBelow, fColSumsRight and fDspGuts set: what a new sheet has.</summary>
	private ushort options = 0x04C1;

	public WsBoolRecord()
	{
		this.z(0x0081);
	}

	public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
	{
		this.dataSize = 2;
		accessor.WriteUInt16(offset, this.options);
	}

	public override void ReadFields(BinaryAccessor accessor, int offset, int length, SerializationContext context)
	{
		this.options = accessor.ReadUInt16(offset);
	}

	internal override int GetFixedSize()
	{
		return 2;
	}

	internal bool GetOption(int bit)
	{
		return (this.options & (1 << bit)) != 0;
	}

	internal void SetOption(int bit, bool value)
	{
		this.options = value ? (ushort)(this.options | (1 << bit)) : (ushort)(this.options & ~(1 << bit));
	}
}

/// <summary>0x0063 OBJPROTECT.</summary>
internal class ObjProtectRecord : RecordBase2
{
	public ObjProtectRecord()
	{
		this.z(0x0063);
	}
}

/// <summary>0x005C WRITEACCESS.</summary>
internal class WriteAccessRecord : RecordBase2
{
	public WriteAccessRecord()
	{
		this.z(0x005C);
	}
}

/// <summary>0x0052 DCONNAME.</summary>
internal class DConNameRecord : RecordBase2
{
	public DConNameRecord()
	{
		this.z(0x0052);
	}
}

/// <summary>0x0051 DCONREF.</summary>
internal class DConRefRecord : RecordBase2
{
	public DConRefRecord()
	{
		this.z(0x0051);
	}
}

/// <summary>0x0050 DCON.</summary>
internal class DConRecord : RecordBase2
{
	public DConRecord()
	{
		this.z(0x0050);
	}
}

/// <summary>0x0050 DCON.</summary>
internal class FirstDConRecord : RecordBase2
{
	public FirstDConRecord()
	{
		this.z(0x0050);
	}
}

/// <summary>0x0042 CODEPAGE; made in memory it gives 1200, the code page of BIFF8 strings.</summary>
internal class CodePageRecord : RecordBase2
{
	public CodePageRecord()
	{
		this.z(0x0042);
		this.b(new byte[] { 0xB0, 0x04 });
	}
}

/// <summary>
/// 0x003D WINDOW1; made in memory it holds a window at 0,0 of 0x4000 by 0x2000 twips showing the tabs and
/// scroll bars (0x38), the first sheet active and selected, and a tab ratio of 600.
/// </summary>
internal class Window1Record : RecordBase2
{
	public Window1Record()
	{
		this.z(0x003D);
		this.b(new byte[] { 0, 0, 0, 0, 0, 0x40, 0, 0x20, 0x38, 0, 0, 0, 0, 0, 1, 0, 0x58, 0x02 });
	}
}

/// <summary>Record 0x0036.</summary>
internal class gx : RecordBase2
{
	public gx()
	{
		this.z(0x0036);
	}
}

/// <summary>0x0022 DATEMODE.</summary>
internal class DateModeRecord : RecordBase2
{
	public DateModeRecord()
	{
		this.z(0x0022);
	}
}

/// <summary>0x0019 WINDOWPROTECT.</summary>
internal class WindowProtectRecord : RecordBase2
{
	public WindowProtectRecord()
	{
		this.z(0x0019);
	}
}

/// <summary>0x0016 EXTERNCOUNT.</summary>
internal class ExternCountRecord : RecordBase2
{
	public ExternCountRecord()
	{
		this.z(0x0016);
	}
}

/// <summary>0x0015 FOOTER: its text (<see cref="TextItem"/>).</summary>
internal class PageFooterRecord : TextItem
{
	public PageFooterRecord()
	{
		this.z(0x0015);
	}
}

/// <summary>0x0014 HEADER: its text (<see cref="TextItem"/>).</summary>
internal class PageHeaderRecord : TextItem
{
	public PageHeaderRecord()
	{
		this.z(0x0014);
	}
}

/// <summary>0x0012 PROTECT.</summary>
internal class ProtectRecord : RecordBase2
{
	public ProtectRecord()
	{
		this.z(0x0012);
	}
}

/// <summary>0x000E PRECISION.</summary>
internal class PrecisionRecord : RecordBase2
{
	public PrecisionRecord()
	{
		this.z(0x000E);
	}
}

/// <summary>0x000A EOF.</summary>
internal class EofRecord : RecordBase2
{
	public EofRecord()
	{
		this.z(0x000A);
	}
}

/// <summary>0x0026 LEFTMARGIN: its margin in inches (<see cref="NumericItem"/>).</summary>
internal class LeftMarginRecord : NumericItem
{
	public LeftMarginRecord()
	{
		this.z(0x0026);
	}
}

/// <summary>0x0027 RIGHTMARGIN: its margin in inches (<see cref="NumericItem"/>).</summary>
internal class RightMarginRecord : NumericItem
{
	public RightMarginRecord()
	{
		this.z(0x0027);
	}
}

/// <summary>0x0028 TOPMARGIN: its margin in inches (<see cref="NumericItem"/>).</summary>
internal class TopMarginRecord : NumericItem
{
	public TopMarginRecord()
	{
		this.z(0x0028);
	}
}

/// <summary>0x0029 BOTTOMMARGIN: its margin in inches (<see cref="NumericItem"/>).</summary>
internal class BottomMarginRecord : NumericItem
{
	public BottomMarginRecord()
	{
		this.z(0x0029);
	}
}
