/*
 * Holds Descriptor entries in a Hashtable under string ids. Each Descriptor has a relationship
 * type as Key, a target as Value and an optional hidden flag. New ids take the form "rId" plus the
 * lowest free positive number. Lookups by target or by type scan every entry, while lookups by id
 * use the table directly. The many alias methods all end in the indexer or GenerateKey.
 * ContentWriter is a separate abstract writer of a Document2 to a stream or a file.
 */
using System;
using System.Collections;
using System.IO;

internal class ItemRegistry : IEnumerable
{
	public string Add(Descriptor descriptor)
	{
		// The id is generated before storing, so ids fill gaps: with rId1 and rId3 present, the
		// next one is rId2.
		string key = this.GenerateKey();
		this[key] = descriptor;
		return key;
	}

	public void Clear()
	{
		this.items.Clear();
	}

	/// <summary>
	/// A linear scan over the Hashtable, whose order is not insertion order, so with duplicate
	/// targets which entry wins is not fixed. A null or empty target returns null with key null.
	/// </summary>
	public Descriptor FindByName(string target, out string key)
	{
		Descriptor result = null;
		key = null;
		if (target != null && target.Length > 0)
		{
			foreach (DictionaryEntry entry in this.items)
			{
				Descriptor descriptor = (Descriptor)entry.Value;
				if (descriptor.Value == target)
				{
					result = descriptor;
					key = (string)entry.Key;
					return result;
				}
			}
		}
		return result;
	}


	/// <summary>
	/// Matches the relationship type (Descriptor.Key), not the target; returns only the id, or
	/// null.
	/// </summary>
	public string FindKey(string relationshipType)
	{
		if (relationshipType != null && relationshipType.Length > 0)
		{
			foreach (DictionaryEntry entry in this.items)
			{
				Descriptor descriptor = (Descriptor)entry.Value;
				if (descriptor.Key == relationshipType)
				{
					string key = (string)entry.Key;
					return key;
				}
			}
		}
		return null;
	}

	public string GenerateKey()
	{
		string key = null;
		for (int i = 1; ; ++i)
		{
			if (i < int.MaxValue)
			{
				key = "rId" + i;
				if (!this.items.Contains(key))
					break;
			}
			else
			{
				break;
			}
		}
		return key;
	}

	public IEnumerator GetEnumerator()
	{
		return this.items.GetEnumerator();
	}

	public void Remove(string key)
	{
		this.items.Remove(key);
	}

	public void RemoveByName(string target)
	{
		if (target != null && target.Length > 0)
		{
			foreach (DictionaryEntry entry in this.items)
			{
				Descriptor descriptor = (Descriptor)entry.Value;
				if (descriptor.Value == target)
				{
					// Returning right after the removal also means the Hashtable is never
					// enumerated further after it has changed.
					this.items.Remove(entry.Key);
					return;
				}
			}
		}
	}

	public int Count
	{
		get
		{
			return this.items.Count;
		}
	}

	public Descriptor this[string key]
	{
		get
		{
			// Hashtable returns null for a missing id, so every getter alias below gives null
			// rather than throwing.
			return (Descriptor)this.items[key];
		}
		set
		{
			// Adds the entry, or replaces it if the id already exists.
			this.items[key] = value;
		}
	}

	public string Name
	{
		get
		{
			return this.name;
		}
		set
		{
			this.name = value;
		}
	}

	#region The names callers use for the indexer and the key

	/// <summary>Sets the relationship with the given id.</summary>
	public void Add(string key, Descriptor descriptor)
	{
		this[key] = descriptor;
	}

	public void SetItem(string key, Descriptor descriptor)
	{
		this[key] = descriptor;
	}

	public void a(string key, Descriptor descriptor)
	{
		this[key] = descriptor;
	}

	public void Register(string key, Descriptor descriptor)
	{
		this[key] = descriptor;
	}

	/// <summary>The relationship with the given id, or null.</summary>
	public Descriptor GetDescriptor(string key)
	{
		return this[key];
	}

	public Descriptor GetById(string key)
	{
		return this[key];
	}

	public Descriptor GetByKey(string key)
	{
		return this[key];
	}

	public Descriptor GetItem(string key)
	{
		return this[key];
	}

	public Descriptor Lookup(string key)
	{
		return this[key];
	}

	public Descriptor d(string key)
	{
		return this[key];
	}

	public string c()
	{
		return this.GenerateKey();
	}

	/// <summary>The part the relationships belong to.</summary>
	public void SetSourcePath(string path)
	{
		this.Name = path;
	}

	#endregion

	/// <summary>
	/// Keys are the ids; values are Descriptor objects.
	/// </summary>
	private IDictionary items = new Hashtable();

	private string name;
}

internal class Descriptor
{
	public bool IsHidden
	{
		get
		{
			return this.isHidden;
		}
	}

	public string Key
	{
		get
		{
			return this.key;
		}
	}

	public string Value
	{
		get
		{
			return this.value;
		}
	}

	private Descriptor()
	{
	}

	/// <summary>
	/// Both strings are required; a null throws ArgumentNullException before any field is set.
	/// </summary>
	public Descriptor(string relationshipType, string target)
	{
		if (relationshipType == null)
		{
			throw new ArgumentNullException("relationshipType");
		}
		if (target == null)
		{
			throw new ArgumentNullException("target");
		}
		this.key = relationshipType;
		this.value = target;
	}

	public Descriptor(string relationshipType, string target, bool isHidden) : this(relationshipType, target)
	{
		// The hidden flag stays false unless this overload is used.
		this.isHidden = isHidden;
	}

	private bool isHidden;

	private string key;

	private string value;
}

/// <summary>
/// Implementations write a whole Document2 with the given options, either to a caller's stream or
/// to a named file.
/// </summary>
internal abstract class ContentWriter
{
	internal abstract void WriteToStream(Stream stream, Document2 document, WriteOptions options);
	internal abstract void WriteToFile(string fileName, Document2 document, WriteOptions options);
}
