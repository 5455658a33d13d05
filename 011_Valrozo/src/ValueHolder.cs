/// <summary>A named value of the document properties (<see cref="NamedItem"/>): its value as text.</summary>
internal abstract class ValueHolder
{
	public abstract string h();
}
