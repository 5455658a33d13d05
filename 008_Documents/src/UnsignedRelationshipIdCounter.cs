using System;

/// <summary>
/// Generates sequential relationship identifiers.
/// </summary>
internal class UnsignedRelationshipIdCounter
{
	/// <summary>
	/// initializing the object.
	/// </summary>
	public UnsignedRelationshipIdCounter(UInt32 value)
	{
		LastValue       = value;
		CurrentValue    = value;
	}



	/// <summary>
	/// initializing the object.
	/// </summary>
	public UnsignedRelationshipIdCounter() : this( 0u ) { }



	/// <summary>
	/// Gets the current identifier value.
	/// </summary>
	public UInt32 CurrentValue { get; private set; }



	/// <summary>
	/// Gets the initial identifier value.
	/// </summary>
	public UInt32 LastValue { get; private set; }



	/// <summary>
	/// Obtains the current identifier and increases it.
	/// </summary>
	/// <returns>Identifier value.</returns>
	public UInt32 NextValue()
	{
		// The value is returned before the increment, so a counter started at 1 gives "rId1" first
		// and then "rId2".
		UInt32 result = CurrentValue;
		// At UInt32.MaxValue the addition wraps to 0 in an unchecked context.
		CurrentValue = result + 1u;
		return result;
	}



	/// <summary>
	/// Gets the current relationship identifier.
	/// </summary>
	/// <returns>Identifier value.</returns>
	public string CurrentRelationshipId()
	{
		// This reads the value without advancing, so it repeats the id that NextRelationshipId
		// will give next.
		return string.Format("rId{0}", CurrentValue);
	}



	/// <summary>
	/// Obtains the current relationship identifier and increases it.
	/// </summary>
	/// <returns>Identifier value.</returns>
	public string NextRelationshipId()
	{
		return string.Format("rId{0}", NextValue());
	}



	/// <summary>
	/// Resets the identifier to its initial value.
	/// </summary>
	public void Reset()
	{
		CurrentValue = LastValue;
	}



	/// <summary>
	/// NextRelationshipId under the spelling the drawing writers use.
	/// </summary>
	public string NextId()
	{
		return NextRelationshipId();
	}
} //class UnsignedRelationshipIdCounter
