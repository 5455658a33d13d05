// Some files name the page setup class CellBuilder.
global using CellBuilder = global::PageSetup;
