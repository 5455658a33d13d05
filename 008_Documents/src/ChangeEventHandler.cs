internal delegate void ChangeEventHandler(object sender, bm2 e);
