internal delegate void ChangeHandler2(object sender, kr args);
