/*
 * Holds a static Registry reference and an untyped Hashtable of entries, created only inside the
 * class.
 */
using System.Collections;

internal partial class Registry {
    internal static Registry Instance;

    private Hashtable entries = new Hashtable();

    /// <summary>
    /// 新しいRegistryオブジェクトを初期化します。
    /// </summary>
    private Registry() {
        this.b();
    }
}
