// Names that stand for one type in the drawing and XML files.
global using NumberFormat2 = ScaleTextMapper;
global using LineCap = ColumnKind2;
global using LegendPositionNames = LegendPositionRegistry;
global using PresetRegistry = LegendPositionRegistry;
global using PresetValue = ChannelInfo;
