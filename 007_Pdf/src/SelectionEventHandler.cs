internal delegate void SelectionEventHandler(object sender, ru e);
