// Names that stand for one type in the drawing and XML files.
global using arw = PatternStyle;
global using nb = ItemBase;
global using qd = AxisCore;
global using a8w = LabelPositionNames;
global using aab = FunctionKind;
global using bc9 = MarkerStyleNames;
global using ve = AxisKind;
global using NumberFormat2 = ScaleTextMapper;
global using LineCap = ColumnKind2;
global using LegendPositionNames = LegendPositionRegistry;
global using PresetRegistry = LegendPositionRegistry;
global using PresetValue = ChannelInfo;
global using hz = CellFormula;
