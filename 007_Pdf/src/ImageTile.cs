/*
 * Stores one tile's rectangle, image, integer index, optional caption and boolean flag, each read
 * and written through its own get/set method pair; the getters for bounds, picture and index are
 * public, while all setters and the flag and caption getters are internal.
 */
using System.Drawing;

internal class ImageTile
{
    /// <summary>
    /// No constructor assigns this, so it starts false until SetFlag changes it.
    /// </summary>
    private bool flag;
    private RectangleF bounds;
    private Image picture;
    private int index;
    private string caption;

    /// <summary>
    /// Leaves bounds as an empty RectangleF, picture and caption null, and index zero.
    /// </summary>
    internal ImageTile()
    {
    }

    /// <summary>
    /// Caption stays null here, so GetCaption returns null until SetCaption is called.
    /// </summary>
    internal ImageTile(RectangleF tileBounds, Image tilePicture, int tileIndex)
    {
        bounds = tileBounds;
        picture = tilePicture;
        index = tileIndex;
    }

    internal ImageTile(RectangleF tileBounds, Image tilePicture, int tileIndex, string tileCaption)
    {
        bounds = tileBounds;
        picture = tilePicture;
        index = tileIndex;
        caption = tileCaption;
    }

    public RectangleF GetBounds()
    {
        return bounds;
    }

    internal void SetBounds(RectangleF value)
    {
        bounds = value;
    }

    public Image GetPicture()
    {
        return picture;
    }

    internal void SetPicture(Image value)
    {
        picture = value;
    }

    public int GetIndex()
    {
        return index;
    }

    internal void SetIndex(int value)
    {
        index = value;
    }

    internal bool GetFlag()
    {
        return flag;
    }

    internal void SetFlag(bool value)
    {
        flag = value;
    }

    internal string GetCaption()
    {
        return caption;
    }

    internal void SetCaption(string value)
    {
        caption = value;
    }
}
