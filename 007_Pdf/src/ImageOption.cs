/*
 * Stores one integer alongside the image stream that is passed to the base class.
 */
using System;

class ImageOption : ColorSpaceHolder
{
	#region Fields
	private Int32 _HiVal;
	#endregion

	#region Constructors
	public ImageOption(ImageStream Base)
		: base(Base)
	{

	}
	#endregion

	#region Properties
	public Int32 GetValue()
	{
		return _HiVal;
	}

	public void SetValue(Int32 value)
	{
		_HiVal = value;
	}
	#endregion

}
