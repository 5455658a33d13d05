/// <summary>
/// Visitor that accepts every node and entity and does nothing with them.
/// </summary>
internal class DefaultHandler
{
	#region public

	/// <summary>
	/// Gets called before visiting a node.
	/// </summary>
	/// <param name="node">Node about to be visited.</param>
	/// <returns>True if the node should be visited.</returns>
	public virtual bool CanVisit(XmlNode node)
	{
		// Returning true by default means every node is visited unless a subclass narrows it.
		return true;
	}

	/// <summary>
	/// Visits a node.
	/// </summary>
	/// <param name="node">Node being visited.</param>
	public virtual void Visit(XmlNode node)
	{
	}

	/// <summary>
	/// Gets called before visiting an entity.
	/// </summary>
	/// <param name="entity">Entity about to be visited.</param>
	/// <returns>True if the entity should be visited.</returns>
	public virtual bool CanVisit(Entity entity)
	{
		return true;
	}

	/// <summary>
	/// Visits an entity.
	/// </summary>
	/// <param name="entity">Entity being visited.</param>
	public virtual void Visit(Entity entity)
	{
	}

	/// <summary>
	/// Every member is virtual, so subclasses override only the callbacks they need.
	/// </summary>
	public DefaultHandler()
	{
	}

	#endregion
}
