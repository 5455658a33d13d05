internal delegate void NotifyEventHandler(object sender);
