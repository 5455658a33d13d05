using System;

/// <summary>
/// Generates sequential relationship identifiers.
/// </summary>
internal class RelationshipIdCounter
{
	/// <summary>
	/// initializing the object.
	/// </summary>
	public RelationshipIdCounter(Int32 value)
	{
		LastValue       = value;
		CurrentValue    = value;
	}



	/// <summary>
	/// initializing the object.
	/// </summary>
	public RelationshipIdCounter() : this( 0 ) { }



	/// <summary>
	/// Gets the current identifier value.
	/// </summary>
	public Int32 CurrentValue { get; private set; }



	/// <summary>
	/// Gets the initial identifier value.
	/// </summary>
	public Int32 LastValue { get; private set; }



	/// <summary>
	/// Obtains the current identifier and increases it.
	/// </summary>
	/// <returns>Identifier value.</returns>
	public Int32 NextValue()
	{
		// The current value is returned and then incremented, so starting at 1 the ids run "rId1",
		// "rId2", and so on.
		Int32 result    = CurrentValue;
		// At Int32.MaxValue the addition overflows in an unchecked context and gives a negative
		// id.
		CurrentValue    = result + 1;
		return result;
	}



	/// <summary>
	/// Gets the current relationship identifier.
	/// </summary>
	/// <returns>Identifier value.</returns>
	public string CurrentRelationshipId()
	{
		// The counter does not move here, so this id matches what the next call to
		// NextRelationshipId returns.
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
} //class RelationshipIdCounter
