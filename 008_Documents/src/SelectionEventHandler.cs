internal delegate void SelectionEventHandler(object sender, b3j e);
