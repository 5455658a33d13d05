/// <summary>
/// An add-in function known by name. No add-in functions are registered, so
/// ExcelFunctionLookup.ResolveAddInFunction finds none.
/// </summary>
internal class FunctionDescriptor
{
}
