using System.Collections;

namespace Valrozo.Documents.Xls
{
	/// <summary>The members of the drawing the shapes and the kinds call under their own names.</summary>
	internal abstract partial class ContainerNode
	{
		/// <summary>The shape of a kind read from a shape container; the drawings that hold shapes of several kinds override it.</summary>
		internal virtual ChartLayoutCore CreateNode(ItemType kind, FrameElement frame, ControlSite site, ArrayList items, int index)
		{
			return null;
		}

		/// <summary>A copy of <paramref name="shape"/> added to this drawing; <paramref name="copies"/> collects it.</summary>
		internal IDeepCopyable eh(ChartLayoutCore shape, Hashtable map, ArrayList copies)
		{
			ChartLayoutCore copy = (ChartLayoutCore)shape.Copy(this, map, null, true);
			copy.p(0u);
			this.AddChild(copy);
			if (copies != null)
			{
				copies.Add(copy);
			}
			return copy;
		}

		/// <summary>The worksheet of the drawing; null on a chart sheet.</summary>
		internal Worksheet u()
		{
			return this.AsTextDocument();
		}

		internal Worksheet r()
		{
			return this.AsTextDocument();
		}

		internal int IndexOf(object item)
		{
			return this.InnerList.IndexOf(item);
		}
	}
}
