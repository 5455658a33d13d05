using System;
using System.Collections;
using System.Drawing;
using System.IO;

/// <summary>
/// The pictures of a sheet: the picture shapes of its drawing (<see cref="ShapeCollection"/>), in the
/// order they were added, and the pictures of its headers and footers by their key (kept in the
/// header and footer drawing, <see cref="CommentList"/>).
/// </summary>
internal class CellImageSet : ProxyWrapper
{
	private const string PicturePrefix = "Picture ";

	private readonly ArrayList items = new ArrayList();
	private readonly SheetBase sheet;

	public CellImageSet(OwnerContext owner, SheetBase sheet)
		: base(owner, sheet)
	{
		this.sheet = sheet;
	}

	internal int Count
	{
		get { return this.items.Count; }
	}

	internal CaptureBuffer a(int index)
	{
		return (CaptureBuffer)this.items[index];
	}

	/// <summary>Takes a picture the drawing added.</summary>
	internal void Add(CaptureBuffer picture)
	{
		if (!this.items.Contains(picture))
		{
			this.items.Add(picture);
		}
	}

	private ShapeCollection Shapes()
	{
		return this.sheet.GetShapes();
	}

	/// <summary>Adds the picture of a file.</summary>
	internal CaptureBuffer a(string fileName)
	{
		return this.Shapes().Find(fileName);
	}

	internal CaptureBuffer a(Image image, string name)
	{
		return this.Shapes().Insert(image, name, Flavor.Auto);
	}

	/// <summary>Adds a picture with its top left corner at a cell (1-based).</summary>
	internal CaptureBuffer a(int row, int column, Image image)
	{
		string name = ObservableList.NextUniqueName((ICollection)this.Shapes(), PicturePrefix);
		CaptureBuffer picture = this.Shapes().Insert(image, name, Flavor.Auto);
		((ChartLayoutCore)picture).j(column - 1);
		((ChartLayoutCore)picture).r(row - 1);
		return picture;
	}

	internal CaptureBuffer a(int row, int column, string fileName)
	{
		CaptureBuffer picture = this.a(row, column, Image.FromFile(fileName));
		picture.SetName(Path.GetFileNameWithoutExtension(fileName));
		return picture;
	}

	/// <summary>Adds a picture shape to the drawing of the sheet.</summary>
	internal void b(CaptureBuffer picture)
	{
		if (!this.items.Contains(picture))
		{
			this.Shapes().AddShape(picture);
		}
	}

	/// <summary>Removes a picture from the sheet and, when nothing else shows it, from the picture store.</summary>
	internal void a(CaptureBuffer picture)
	{
		this.items.Remove(picture);
		this.Shapes().RemoveChild(picture);
		if (picture.GetImageId() > 0u)
		{
			this.sheet.ownerWorkbook.GetImageEncoder().RemoveImage(picture.GetImageId(), true);
		}
	}

	internal void RemoveAt(int index)
	{
		this.a(this.a(index));
	}

	internal void Clear()
	{
		while (this.items.Count > 0)
		{
			this.RemoveAt(this.items.Count - 1);
		}
	}

	private CommentList HeaderPictures(bool create)
	{
		CommentList pictures = this.sheet.GetComments();
		if (pictures == null && create)
		{
			pictures = new CommentList(this.Owner(), this.sheet);
			this.sheet.a(pictures);
		}
		return pictures;
	}

	/// <summary>The header or footer picture with the given key.</summary>
	internal IDeepCopyable Find(string key)
	{
		CommentList pictures = this.HeaderPictures(false);
		return pictures == null ? null : pictures[key];
	}

	/// <summary>Sets (or, with no image, removes) the header or footer picture with the given key.</summary>
	internal void SetImage(string key, Image image)
	{
		this.Replace(key, image, -1, true);
	}

	internal void Replace(string key, Image image, int imageId, bool initDefaults)
	{
		CommentList pictures = this.HeaderPictures(image != null);
		if (pictures != null)
		{
			pictures.AddImage(key, image, imageId, initDefaults);
		}
	}
}
