/// <summary>
/// One row of Data Matrix modules: Get reads a module, Set sets it.
/// </summary>
internal class ModuleRow
{
    private readonly bool[] modules;

    internal ModuleRow(int length)
    {
        modules = new bool[length];
    }

    internal void Set(int index, bool value)
    {
        modules[index] = value;
    }

    internal bool Get(int index)
    {
        return modules[index];
    }
}
