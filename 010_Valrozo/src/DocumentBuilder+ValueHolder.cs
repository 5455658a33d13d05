internal partial class DocumentBuilder {
    internal partial struct ValueHolder<T> {
        /// <summary>
        /// Writes one value to all four slots. ElementState.Clear uses it for the per-cell
        /// defaults.
        /// </summary>
        public void SetValue(T value) {
            this.Fourth = value;
            this.Second = value;
            this.Third = value;
            this.First = value;
        }
    }
}
