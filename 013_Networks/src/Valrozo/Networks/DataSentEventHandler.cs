/*
 * Public delegate taking a sender and DataSentEventArgs; returns nothing.
 */
namespace Valrozo.Networks;

public delegate void DataSentEventHandler(object sender, DataSentEventArgs e);
