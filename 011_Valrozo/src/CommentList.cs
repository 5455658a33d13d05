/*
 * Holds image entries as child nodes keyed by name. AddImage finds an existing child by name and
 * passes its current id to the document's image encoder. It then removes that child for a null
 * image, or updates the child's size, name and id and hands it to AddChild. Children built from a
 * frame go through CreateNode, which only yields a CaptureBuffer for ItemType.i, and WriteContent
 * puts a fixed byte block ahead of the base content.
 */
using System;
using System.Collections;
using System.IO;

internal class CommentList : ContainerNode
{
	public CommentList(OwnerContext owner, object parent) : base(owner, parent)
	{
	}

	public CommentList(OwnerContext owner, object parent, RenderContext renderContext, ControlSite site) : base(owner, parent, renderContext, site)
	{
	}

	/// <summary>
	/// Builds exactly one child of kind i from the frame, so CreateNode never returns null on this
	/// path.
	/// </summary>
	internal override ChartLayoutCore BuildChildren(FrameElement frame, ControlSite site)
	{
		ChartLayoutCore result = null;
		frame.a();
		result = this.CreateNode(ItemType.i, frame, site, null, -1);
		return this.AddChild(result);
	}

	internal override void WriteContent(Stream stream, FixedTagBlock block, ArrayList items, ArrayList parts)
	{
		stream.Write(HFPictureRecord.c, 0, HFPictureRecord.c.Length);
		base.WriteContent(stream, block, items, parts);
	}

	internal override ChartLayoutCore CreateNode(ItemType kind, FrameElement frame, ControlSite site, ArrayList items, int index)
	{
		if (kind != ItemType.i)
		{
			return null;
		}
		return new CaptureBuffer(this.GetOwner(), this, frame);
	}

	public void Attach(HFPictureRecord element, ControlSite site)
	{
		this.BuildChildren(element.g(), site);
	}

	internal override void Refresh()
	{
		this.GetDocument().a(this);
	}

	public ChartLayoutCore AddImage(string imageName, System.Drawing.Image image)
	{
		return this.AddImage(imageName, image, -1);
	}

	public ChartLayoutCore AddImage(string imageName, System.Drawing.Image image, int imageId)
	{
		return this.AddImage(imageName, image, imageId, true);
	}

	/// <summary>
	/// A null image deletes any existing entry of that name and returns null. An imageId of -1
	/// makes the encoder's return value the id; any other value is used as given.
	/// </summary>
	public ChartLayoutCore AddImage(string imageName, System.Drawing.Image image, int imageId, bool option)
	{
		CaptureBuffer buffer = null;
		bool exists;
		ImageEncoder encoder;
		if (imageName == null)
		{
			throw new ArgumentNullException("strImageName");
		}
		if (imageName.Length == 0)
		{
			throw new ArgumentException("strImageName");
		}
		buffer = (this[imageName] as CaptureBuffer);
		exists = (buffer != null);
		encoder = this.CreateFooter();
		if (buffer != null)
		{
			uint id = buffer.n();
			encoder.a(id, true);
		}
		if (image == null)
		{
			if (exists)
			{
				this.RemoveChild((IDeepCopyable)buffer);
			}
			return null;
		}
		if (!exists)
		{
			buffer = new CaptureBuffer(this.GetOwner(), this, option);
		}
		int num;
		if (imageId != -1)
		{
			num = imageId;
		}
		else
		{
			num = encoder.a(image, Flavor.b, imageName);
		}
		buffer.a((uint)num);
		buffer.h(imageName);
		buffer.m(true);
		buffer.ei().d(image.Height);
		buffer.ei().h(image.Width);
		buffer.p(true);
		// An existing entry is updated in place and still goes through AddChild.
		return this.AddChild(buffer);
	}

	public override RecordKind2 CreateHeader()
	{
		return RecordKind2.c5;
	}

	public override ImageEncoder CreateFooter()
	{
		return this.GetDocumentSettings().GetImageEncoder();
	}
}
