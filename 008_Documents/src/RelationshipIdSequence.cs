using System;

/// <summary>
/// Generates sequential relationship identifiers.
/// </summary>
internal class RelationshipIdSequence
{
	/// <summary>
	/// initializing the object.
	/// </summary>
	public RelationshipIdSequence(Int32 value)
	{
		LastValue       = value;
		CurrentValue    = value;
	}



	/// <summary>
	/// initializing the object.
	/// </summary>
	public RelationshipIdSequence() : this( 0 ) { }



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
		// The value is returned before the increment, so a sequence started at 1 hands out "rId1"
		// first.
		Int32 result    = CurrentValue;
		// In an unchecked context, Int32.MaxValue plus 1 wraps to a negative value.
		CurrentValue    = result + 1;
		return result;
	}



	/// <summary>
	/// Gets the current relationship identifier.
	/// </summary>
	/// <returns>Identifier value.</returns>
	public string CurrentRelationshipId()
	{
		// This peeks without advancing, so it matches the id that the next call to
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
} //class RelationshipIdSequence
