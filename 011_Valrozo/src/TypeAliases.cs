// Names the files use for types that stand under another name (T4, T8).
global using aw4 = Valrozo.Documents.Xls.CellRange;
global using ns = OwnerContext;
global using azb = CellRange2;
