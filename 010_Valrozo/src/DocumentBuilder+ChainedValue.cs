internal partial class DocumentBuilder {
    internal partial struct ChainedValue<T> {
        /// <summary>
        /// Writes one value into the six slots First through Sixth, so each side starts equal until
        /// a keyed setter overrides one.
        /// </summary>
        public void Assign(T value) {
            this.Sixth = value;
            this.Fifth = value;
            this.Fourth = value;
            this.Second = value;
            this.Third = value;
            this.First = value;
        }
    }
}
