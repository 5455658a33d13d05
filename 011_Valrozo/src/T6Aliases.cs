// The names that stand for one type in the XML readers.
global using arw = PatternStyle;
