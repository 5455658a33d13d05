/*
 * Declares the public handler signature for RTF picture-data events.
 */
namespace Valrozo.Documents.Transform {
  public delegate void RtfPictureDataEventHandler(object sender, RtfPictureDataEvent e);
}
