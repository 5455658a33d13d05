/*
 * Public delegate taking a sender and the standard AsyncCompletedEventArgs.
 */
using System.ComponentModel;

namespace Valrozo.Networks.Smtp;

public delegate void SendCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
