// Names the files use for types that stand under another name.
global using aw4 = Valrozo.Documents.Xls.CellRange;
global using ns = OwnerContext;
global using azb = CellRange2;
