/*
 * Hashes an object by flattening its readable public properties into one string through reflection
 * and taking that string's hash code. AppendObject recurses into non-primitive property values and
 * into each item of collection-valued properties, while a static depth counter, reset by
 * ComputeHash, limits nesting. Past four levels an object contributes only its ToString, and
 * property names in the exclusion list are skipped.
 */
using System;
using System.Reflection;
using System.Collections;
using System.Text;
#nullable enable

internal sealed class ObjectHasher
{
	private const int MaxDepth = 4;

	private static int depth;

	private ObjectHasher()
	{
	}

	internal static int ComputeHash(object target, string[] excludedProperties)
	{
		ObjectHasher.depth = 0;
		StringBuilder stringBuilder = new StringBuilder(8192);
		ArrayList arrayList = new ArrayList(excludedProperties);
		// Sorting is required because exclusions are looked up with BinarySearch, which only finds
		// names reliably in a sorted list.
		arrayList.Sort();
		ObjectHasher.AppendObject(stringBuilder, target, arrayList);
		return stringBuilder.ToString().GetHashCode();
	}

	private static void AppendObject(StringBuilder builder, object target, ArrayList excluded)
	{
		ObjectHasher.depth++;
		Type type = target.GetType();
		// The top-level target runs at depth 1, so objects at depth 5 or deeper are written with
		// ToString instead of being expanded.
		if (type.IsPrimitive || ObjectHasher.depth > ObjectHasher.MaxDepth)
		{
			builder.Append(target.ToString());
		}
		else
		{
			PropertyInfo[] properties = type.GetProperties();
			if (properties.Length <= 0)
			{
				builder.Append(target.ToString());
			}
			else
			{
				for (int i = 0; i < properties.Length; i++)
				{
					if (!properties[i].CanRead || excluded.BinarySearch(properties[i].Name) >= 0)
					{
						continue;
					}
					try
					{
						object value = properties[i].GetValue(target, new object[0]);
						if (value == null)
						{
							builder.Append(Module.Decode("", 3));
						}
						else if (value is string)
						{
							builder.Append(value.ToString());
						}
						else
						{
							ICollection collection = value as ICollection;
							if (collection != null)
							{
								IEnumerator enumerator = collection.GetEnumerator();
								enumerator.Reset();
								while (enumerator.MoveNext())
								{
									ObjectHasher.AppendObject(builder, enumerator.Current, excluded);
								}
							}
							else if (value.GetType().IsPrimitive)
							{
								builder.Append(value.ToString());
							}
							else
							{
								ObjectHasher.AppendObject(builder, value, excluded);
							}
						}
					}
					catch (Exception)
					{
					}
				}
			}
		}
		ObjectHasher.depth--;
	}
}
