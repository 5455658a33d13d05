/// <summary>
/// The work of an asynchronous send, run with the state object of the operation.
/// </summary>
internal delegate void CommandRequest(object state);
