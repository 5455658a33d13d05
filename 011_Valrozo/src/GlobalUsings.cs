global using Valrozo.Documents.Xls;
global using Valrozo.Documents.Xls.Internal.Records;
// Names some files give to classes that stand under another name.
global using ToggleState = Valrozo.Documents.Xls.SwitchState;
