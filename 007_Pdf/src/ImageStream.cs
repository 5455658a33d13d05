/*
 * Builds an Indexed color space entry whose lookup bytes live in a separate content stream. Create
 * assembles the array from the base color space, the integer in _Palette and a reference to that
 * stream. Init installs the array as the resource source, or uses a cached version when the
 * document cache has one. Each setter stores its value and reruns Init, so the array follows the
 * latest state. The stream's bytes are refilled from _Lookup whenever it raises its data-changed
 * event.
 */
using System;

class ImageStream : ColorSpace
{
	#region Fields
	private Byte[] _Lookup;
	private Int32 _Palette;
	/// <summary>
	/// Base color space; it stays DeviceRGB until SetColorSpace replaces it.
	/// </summary>
	private ColorSpace _DefinitionInit = new DeviceColorSpace(DeviceKind.DeviceRGB);
	private ContentStream _Definition = new ContentStream();
	#endregion

	#region Constructors
	public ImageStream()
	{
		// Registered here so every data-changed event on the definition stream refills it through
		// WriteData.
		_Definition.AddDataChanged(new DataChangedHandler(_Definition_WriteEntity));

		Init();
	}
	#endregion

	#region Private methods
	private PdfArray Create()
	{
		PdfArray ret = new PdfArray();
		PdfName nm = new PdfName("Indexed");
		ret.Add(nm);

		PdfReference d = new PdfReference(_Definition);

		// Calibrated gray, ICC and Lab bases are added as references and device bases as names;
		// any other kind adds nothing. With a null base, only /Indexed and the stream reference
		// are added. For example, the default RGB base with _Palette 0 gives [/Indexed /DeviceRGB
		// 0 ref].
		if (_DefinitionInit != null)
		{
			if (_DefinitionInit is CalibratedGray)
			{
				PdfReference nd = new PdfReference((IColorSpace)_DefinitionInit);
				ret.Add(nd);
			}
			else if (_DefinitionInit is IccColorSpace)
			{
				PdfReference nd = new PdfReference((IColorSpace)_DefinitionInit);
				ret.Add(nd);
			}
			else if (_DefinitionInit is LabColorSpace)
			{
				PdfReference nd = new PdfReference((IColorSpace)_DefinitionInit);
				ret.Add(nd);
			}
			else if (_DefinitionInit is DeviceColorSpace)
			{
				DeviceColorSpace s = _DefinitionInit as DeviceColorSpace;
				switch(s.Kind)
				{
					case DeviceKind.DeviceRGB:
						PdfName nm1 = new PdfName("DeviceRGB");
						ret.Add(nm1);
						break;
					case DeviceKind.DeviceCmyk:
						PdfName nm2 = new PdfName("DeviceCMYK");
						ret.Add(nm2);
						break;
					case DeviceKind.DeviceGray:
						PdfName nm3 = new PdfName("DeviceGray");
						ret.Add(nm3);
					break;
				}
			}

			ret.Add(new PdfInteger(_Palette));
		}

		ret.Add(d);
		
		return ret;

	}

	private void Init()
	{
		lock(ColorSpace.SyncLock)
		{
			// The lock makes the cache lookup and SetSource one step for every caller that shares
			// SyncLock.
			var v = Document.GetCache().GetVersion(this);

			ContentEntry vd = null;
			if (v == null)
			{
				vd = Create();
			}
			else
				vd = v.Create();

			((IPdfResource)this).SetSource(vd);
		}
	}

	protected void WriteData()
	{
		Byte[] buf = null;
		if(_Lookup == null)
		{
			buf = GetDefaultImageData();
		}
		else
			buf = _Lookup;

		_Definition.ResetData();
		_Definition.GetDataStream().Write(buf, 0, buf.Length);
	}

	private void _Definition_WriteEntity(object sender, WriterEventArgs e)
	{
		WriteData();
	}
	#endregion

	#region Public methods
	public Byte[] GetDefaultImageData()
	{
		return _Lookup;
	}
	#endregion

	#region Properties
	public ColorSpace GetColorSpace()
	{
		return _DefinitionInit;
	}

	public void SetColorSpace(ColorSpace value)
	{
		_DefinitionInit = value; Init();
	}

	public Byte[] GetImageData()
	{
		return _Lookup;
	}

	public void SetImageData(Byte[] value)
	{
		_Lookup = value; Init();
	}

	public Int32 GetBitsPerComponent()
	{
		return _Palette;
	}

	public void SetBitsPerComponent(Int32 value)
	{
		_Palette = value; Init();
	}
	#endregion
}
