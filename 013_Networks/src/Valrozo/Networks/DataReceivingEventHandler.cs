/*
 * Public delegate taking a sender and DataReceivingEventArgs; returns nothing.
 */
namespace Valrozo.Networks;

public delegate void DataReceivingEventHandler(object sender, DataReceivingEventArgs e);
