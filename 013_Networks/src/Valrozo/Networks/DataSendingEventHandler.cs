/*
 * Public delegate taking a sender and DataSendingEventArgs; returns nothing.
 */
namespace Valrozo.Networks;

public delegate void DataSendingEventHandler(object sender, DataSendingEventArgs e);
