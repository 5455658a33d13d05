internal delegate void ProgressEventHandler(object sender, po e);
