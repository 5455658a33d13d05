using System;
using System.Drawing;
using System.IO;

/// <summary>
/// A picture shape (shape type 75, picture frame): it shows picture <see cref="GetImageId"/> (1-based)
/// of the workbook's picture store (<see cref="ImageEncoder"/>), named by its file name.
/// </summary>
internal class CaptureBuffer : ChartLayoutCore
{
	private const int PictureFrame = 75;
	private const int BlipKey = 260;
	private const int BlipNameKey = 261;

	private uint imageId;
	private string fileName;
	private bool keepsFileName;
	private Stream firstContent;
	private Stream secondContent;
	private Stream shapeProperties;

	public CaptureBuffer(OwnerContext owner, object parent)
		: base(owner, parent)
	{
		this.a(CommandId2.Picture);
	}

	/// <summary>A picture of a header or footer drawing; <paramref name="initDefaults"/> gives it no line.</summary>
	public CaptureBuffer(OwnerContext owner, object parent, bool initDefaults)
		: this(owner, parent)
	{
		if (initDefaults)
		{
			this.ek().SetVisible(false);
		}
	}

	public CaptureBuffer(OwnerContext owner, object parent, FrameElement frame)
		: base(owner, parent, frame)
	{
		this.a(CommandId2.Picture);
		if (this.y != null)
		{
			AttributeList.RecordReader[] entries = this.y.b();
			for (int i = 0; i < entries.Length; i++)
			{
				if ((int)entries[i].b() == BlipKey)
				{
					this.imageId = entries[i].f();
				}
				else if ((int)entries[i].b() == BlipNameKey && entries[i].h() != null)
				{
					this.fileName = System.Text.Encoding.Unicode.GetString(entries[i].h()).TrimEnd('\0');
					this.keepsFileName = true;
				}
			}
		}
	}

	/// <summary>A picture read from an XML part for a sheet's picture set.</summary>
	public CaptureBuffer(ShapeCollection shapes, CellImageSet pictures)
		: this(shapes.GetOwner(), shapes)
	{
		pictures.Add(this);
	}

	internal override void InitializeAppearance()
	{
		this.shapeRecord = (BitFlagRecord)Valrozo.Documents.Xls.ElementFactory.a(CommandId.z);
		((Record)this.shapeRecord).i(2);
		((Record)this.shapeRecord).j(PictureFrame);
		this.shapeRecord.SetPersistent(true);
		this.shapeRecord.SetDefault(true);
	}

	internal override void WriteProperties(AttributeList properties)
	{
		if (properties == null)
		{
			throw new ArgumentNullException(Module.Decode("", 3));
		}
		ChartLayoutCore.a((IBinaryWriter)properties, (AttributeKeys)BlipKey, (int)this.imageId, null, false);
		AttributeList.RecordReader[] entries = properties.b();
		entries[entries.Length - 1].SetBlipId(true);
		if (this.keepsFileName && this.fileName != null)
		{
			this.a(properties, (AttributeKeys)BlipNameKey, this.fileName);
		}
	}

	/// <summary>The picture.</summary>
	internal Image u()
	{
		if (this.imageId == 0)
		{
			return null;
		}
		PictureRecord picture = this.fj().GetImageEncoder().GetImage((int)this.imageId);
		IImageHolder holder = picture.GetChildObject();
		return holder == null ? null : holder.GetSignature();
	}

	internal Image ToImage()
	{
		return this.u();
	}

	internal uint GetImageId()
	{
		return this.imageId;
	}

	internal void SetImageId(uint value)
	{
		this.imageId = value;
		this.propertiesChanged = true;
	}

	internal uint n()
	{
		return this.GetImageId();
	}

	internal void a(uint value)
	{
		this.SetImageId(value);
	}

	internal void SetImageIndex(uint value)
	{
		this.SetImageId(value);
	}

	internal int fn()
	{
		return (int)this.imageId;
	}

	internal string GetFileName()
	{
		return this.fileName;
	}

	internal void SetFileName(string value)
	{
		this.fileName = value;
	}

	internal void h(string value)
	{
		this.SetFileName(value);
	}

	/// <summary>Whether the file name is written with the picture.</summary>
	internal void m(bool value)
	{
		this.keepsFileName = value;
	}

	/// <summary>The markup of the picture read from a drawing part.</summary>
	internal void c(Stream value)
	{
		this.SetDataStream(value);
	}

	internal Stream GetFirstContent()
	{
		return this.firstContent;
	}

	internal Stream GetSecondContent()
	{
		return this.secondContent;
	}

	internal Stream GetShapeProperties()
	{
		return this.shapeProperties;
	}
}
