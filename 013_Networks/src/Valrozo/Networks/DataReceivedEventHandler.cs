/*
 * Public delegate taking a sender and DataReceivedEventArgs; returns nothing.
 */
namespace Valrozo.Networks;

public delegate void DataReceivedEventHandler(object sender, DataReceivedEventArgs e);
