using System;
using System.Windows.Forms;
using System.Drawing;

/// <summary>
/// Klasse als Hilfsmittel für die PictureBox-Klasse.
/// </summary>
public static class PictureBoxHelper
{
    /// <summary>
    /// Liefert dasjenige Rechteck, in welchem sich das Bild in der Steuerelement befindet.
    /// </summary>
    /// <param name="pictureBox">Picturebox-Steuerelement.</param>
    /// <returns>Rechteck des Bildes in der Steuerelement. <see cref="System.Drawing.Rectangle.Empty"/>, falls die
    /// PictureBox kein Bild enthät.</returns>
    public static Rectangle GetImageBounds(PictureBox pictureBox)
    {
        // Empty is kept as the result when no image is loaded, so callers get a zero-size
        // rectangle at the origin.
        Rectangle bounds = Rectangle.Empty;
        if (pictureBox.Image != null)
        {
            // The image position and size follow the control's SizeMode. In Normal mode a
            // 200x80 image gives (0,0,200,80) whatever the control's size.
            int left = 0;
            int top = 0;
            int width = pictureBox.Image.Width;
            int height = pictureBox.Image.Height;
            Size client = pictureBox.ClientSize;
            switch (pictureBox.SizeMode)
            {
                case PictureBoxSizeMode.CenterImage:
                    left = (client.Width - width) / 2;
                    top = (client.Height - height) / 2;
                    break;
                case PictureBoxSizeMode.StretchImage:
                    width = client.Width;
                    height = client.Height;
                    break;
                case PictureBoxSizeMode.Zoom:
                    float ratio = Math.Min((float)client.Width / width, (float)client.Height / height);
                    width = (int)(width * ratio);
                    height = (int)(height * ratio);
                    left = (client.Width - width) / 2;
                    top = (client.Height - height) / 2;
                    break;
            }
            bounds = new Rectangle(left, top, width, height);
        }
        return bounds;
    }

    /// <summary>
    /// Liefert die Zeichenkoordinaten innerhalb des Bildes, kontrolliert, ob der Mausklick über dem Bild stattfand.
    /// </summary>
    /// <param name="pictureBox">Zielpicturebox</param>
    /// <param name="x">X-Koordinate des Mausklicks innerhalb der PictureBox.</param>
    /// <param name="y">Y-Koordinate des Mausklicks innerhalb der PictureBox.</param>
    /// <returns>Koordinate im Bild. <see cref="Point.Empty"/>, falls das Bild nicht angeklickt wurde.</returns>
    public static Point GetImagePoint(PictureBox pictureBox, int x, int y)
    {
        Rectangle bounds = GetImageBounds(pictureBox);
        // Rectangle.Contains leaves out the right and bottom edges. With a width of 200, a click
        // at x=200 counts as outside the image.
        if (!bounds.Contains(x, y))
        {
            // Point.Empty equals (0,0). A click on the image's top-left pixel returns the same
            // value, so the value alone cannot tell a miss from that pixel.
            return Point.Empty;
        }
        else
        {
            // Subtracting the image origin and scaling by the drawn size turns control coordinates
            // into image coordinates. With the origin at (0,0) and no scaling, a click at (15,7) maps to (15,7).
            return new Point((x - bounds.X) * pictureBox.Image.Width / bounds.Width,
                             (y - bounds.Y) * pictureBox.Image.Height / bounds.Height);
        }
    }
}
