// Names that stand for one type in the drawing and XML files (T6, T7).
global using arw = PatternStyle;
global using nb = ItemBase;
global using qd = AxisCore;
