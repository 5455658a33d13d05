/// <summary>
/// One row of Data Matrix modules: c reads a module, b sets it.
/// </summary>
internal class ModuleRow
{
    private readonly bool[] modules;

    internal ModuleRow(int length)
    {
        modules = new bool[length];
    }

    internal void b(int index, bool value)
    {
        modules[index] = value;
    }

    internal bool c(int index)
    {
        return modules[index];
    }
}
