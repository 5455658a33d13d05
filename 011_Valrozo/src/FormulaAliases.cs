// Names some files give to the formula classes.
// The function code of a call whose name is not registered is written under its ValueCode name.
global using RawKind = ValueCode;
