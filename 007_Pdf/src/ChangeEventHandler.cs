/*
 * Event handler shape taking a sender object and a gf argument.
 */
using System.Drawing.Imaging;

internal delegate void ChangeEventHandler(object sender, gf e);
