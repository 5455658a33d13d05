/*
 * Hands out one Canvas per named System.Drawing KnownColor, such as AliceBlue or Yellow, through
 * static read-only properties, and builds each Canvas only when it is first requested. Each getter
 * locks the shared dictionary and looks up its own KnownColor key. On a miss it calls CreateColor,
 * which converts the System.Drawing Color to an RgbColor, wraps it in a new Canvas and stores it
 * under that key. Lookup and creation run under the same lock, and entries are never removed, so
 * every later read of a property returns the exact object its first read built. Colors that are
 * never read never get an entry.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Threading;

/// <summary>
/// The class is static and internal, so its cache lives as long as the class is in use, and only
/// the properties below reach the cache from inside this assembly.
/// </summary>
internal static class NamedColors {
    /// <summary>
    /// Builds the Canvas for one KnownColor and records it in the cache before returning it. It
    /// takes no lock itself. Callers must already hold the monitor on the cache, as every property
    /// getter does; otherwise the dictionary write could race with another getter's lookup.
    /// </summary>
    private static Canvas CreateColor(KnownColor knownColor) {
        // Color.FromKnownColor resolves the enum member to a System.Drawing Color that carries
        // that name. Every value passed here is one of the named members used by the getters.
        var color = Color.FromKnownColor(knownColor);
        new RgbColor(color);
        // The Canvas wraps the RgbColor built from the System.Drawing color. If this line throws,
        // nothing is stored and the exception reaches the getter, whose finally block still
        // releases the lock.
        var canvas = new Canvas(RgbColor.FromColor(color), true);
        // This uses indexer assignment rather than Add, so writing a key that already exists
        // replaces the entry instead of throwing. The getters only reach this point when their key
        // is missing or holds no Canvas.
        NamedColors.cache[knownColor] = canvas;
        // Returns the same instance it just stored, so the first caller and every later caller
        // share one object per color.
        return canvas;
    }

    /// <summary>
    /// Maps boxed KnownColor values to Canvas instances and doubles as the lock object for every
    /// getter. Keys compare by enum value, so KnownColor.Red boxed twice still finds one entry. The
    /// field initializer runs before any getter can read the field, so a getter never sees it null.
    /// </summary>
    static private Dictionary<object, object> cache = new Dictionary<object, object>();

    /// <summary>
    /// On the first read of AliceBlue the key is absent and CreateColor builds and stores the
    /// Canvas. Every later read returns that stored object under the same lock.
    /// </summary>
    public static Canvas AliceBlue {
        get {
            // The reference is copied into a local so that Monitor.Exit in the finally block
            // releases exactly the object that Monitor.Enter locked.
            var syncObject = cache;
            // The lock is entered before the try, so if entering fails, the finally block does not
            // exit a lock this thread never took. All getters lock this one object, so a read of
            // any color waits while another thread is building a different one.
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                // ContainsKey guards the indexer, which would throw KeyNotFoundException on a
                // first read while the key is still absent.
                if (cache.ContainsKey(KnownColor.AliceBlue)) {
                    // The as cast yields null rather than throwing if the stored value is not a
                    // Canvas, so the next check treats that case like a miss.
                    canvas = cache[KnownColor.AliceBlue] as Canvas;
                }
                // Null here means either there is no entry yet or the entry is unusable. Only then
                // is a new Canvas built, so a populated key never triggers a second construction.
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.AliceBlue);
                }
                // The return value is fixed before the finally block runs. The lock is released
                // only after the Canvas has been chosen and, on a first read, stored.
                return canvas;
            } finally {
                // This runs both on the normal return and on an exception from CreateColor, so a
                // failed build never leaves the cache locked for other threads.
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// First read of AntiqueWhite: the cache has no KnownColor.AntiqueWhite key, so canvas stays
    /// null and CreateColor builds and stores one. The second read finds the key and returns that
    /// stored object.
    /// </summary>
    public static Canvas AntiqueWhite {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.AntiqueWhite)) {
                    canvas = cache[KnownColor.AntiqueWhite] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.AntiqueWhite);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// Aqua and Cyan share one RGB value in System.Drawing, but their KnownColor keys differ. Each
    /// property therefore builds and caches its own Canvas, and reading both leaves two entries
    /// holding two separate objects.
    /// </summary>
    public static Canvas Aqua {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.Aqua)) {
                    canvas = cache[KnownColor.Aqua] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.Aqua);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// The key checked, the key read and the key passed to CreateColor are all
    /// KnownColor.Aquamarine. If one of them were changed, reads would miss the stored entry and
    /// build a fresh Canvas every time.
    /// </summary>
    public static Canvas Aquamarine {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.Aquamarine)) {
                    canvas = cache[KnownColor.Aquamarine] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.Aquamarine);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// Two threads reading Azure at once cannot both build it. The second blocks on the cache
    /// monitor, then finds the entry the first stored and returns that same Canvas.
    /// </summary>
    public static Canvas Azure {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.Azure)) {
                    canvas = cache[KnownColor.Azure] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.Azure);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// If building the Beige Canvas throws, no entry is written and the finally block releases the
    /// lock. The next read of Beige then tries the construction again from scratch.
    /// </summary>
    public static Canvas Beige {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.Beige)) {
                    canvas = cache[KnownColor.Beige] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.Beige);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// After the first read, every caller of Bisque gets the same object reference, so comparing
    /// two results with ReferenceEquals gives true.
    /// </summary>
    public static Canvas Bisque {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.Bisque)) {
                    canvas = cache[KnownColor.Bisque] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.Bisque);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// Reading Black writes only the KnownColor.Black entry. This getter neither creates nor
    /// replaces the entries of other colors.
    /// </summary>
    public static Canvas Black {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.Black)) {
                    canvas = cache[KnownColor.Black] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.Black);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// A successful read costs two dictionary lookups, ContainsKey and then the indexer, both under
    /// the lock. A first read adds a third access: the store inside CreateColor.
    /// </summary>
    public static Canvas BlanchedAlmond {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.BlanchedAlmond)) {
                    canvas = cache[KnownColor.BlanchedAlmond] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.BlanchedAlmond);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// While the lock is held for Blue, any other getter for any color waits. The lock also covers
    /// the Canvas construction on a first read.
    /// </summary>
    public static Canvas Blue {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.Blue)) {
                    canvas = cache[KnownColor.Blue] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.Blue);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// KnownColor.BlueViolet is boxed when passed as a dictionary key. Boxed enums compare by
    /// value, so the boxes made on separate reads still match the stored key.
    /// </summary>
    public static Canvas BlueViolet {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.BlueViolet)) {
                    canvas = cache[KnownColor.BlueViolet] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.BlueViolet);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// Nothing is prebuilt. Until Brown is read the dictionary holds no Brown entry, so the cache
    /// only grows by the colors actually requested.
    /// </summary>
    public static Canvas Brown {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.Brown)) {
                    canvas = cache[KnownColor.Brown] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.Brown);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// The local canvas starts null, so an absent KnownColor.BurlyWood key falls straight through
    /// to CreateColor.
    /// </summary>
    public static Canvas BurlyWood {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.BurlyWood)) {
                    canvas = cache[KnownColor.BurlyWood] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.BurlyWood);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// The getter never returns null. Either the cast finds a stored Canvas or CreateColor returns
    /// the new one it built; an exception is the only other outcome.
    /// </summary>
    public static Canvas CadetBlue {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.CadetBlue)) {
                    canvas = cache[KnownColor.CadetBlue] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.CadetBlue);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// Entries are never removed, so once Chartreuse has been read its Canvas stays cached and
    /// reachable through the static dictionary.
    /// </summary>
    public static Canvas Chartreuse {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.Chartreuse)) {
                    canvas = cache[KnownColor.Chartreuse] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.Chartreuse);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// Trace: with an empty cache, Chocolate is read. ContainsKey(KnownColor.Chocolate) is false,
    /// so canvas stays null, CreateColor stores the new Canvas and it is returned. The cache now
    /// holds one entry.
    /// </summary>
    public static Canvas Chocolate {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.Chocolate)) {
                    canvas = cache[KnownColor.Chocolate] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.Chocolate);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// Reading Coral after other colors changes none of them. The lookup only compares against the
    /// KnownColor.Coral key, and a hit skips CreateColor entirely.
    /// </summary>
    public static Canvas Coral {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.Coral)) {
                    canvas = cache[KnownColor.Coral] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.Coral);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// The try begins right after Monitor.Enter. From the moment the lock is held, every way out of
    /// the getter, return or throw, passes through Monitor.Exit.
    /// </summary>
    public static Canvas CornflowerBlue {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.CornflowerBlue)) {
                    canvas = cache[KnownColor.CornflowerBlue] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.CornflowerBlue);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// The lookup and the optional store happen inside one held lock. No other getter can add or
    /// replace the Cornsilk entry between the check and the build.
    /// </summary>
    public static Canvas Cornsilk {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.Cornsilk)) {
                    canvas = cache[KnownColor.Cornsilk] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.Cornsilk);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// Crimson is built by the same CreateColor path with the same Canvas constructor arguments as
    /// every other color; only the KnownColor passed in differs.
    /// </summary>
    public static Canvas Crimson {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.Crimson)) {
                    canvas = cache[KnownColor.Crimson] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.Crimson);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// Cyan and Aqua are separate enum members, so they never share a cache slot. This getter
    /// stores under KnownColor.Cyan even if Aqua's Canvas already exists.
    /// </summary>
    public static Canvas Cyan {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.Cyan)) {
                    canvas = cache[KnownColor.Cyan] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.Cyan);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// A second read of DarkBlue takes the fast path: the key is found, the cast to Canvas
    /// succeeds, the null check is skipped and the cached object is returned.
    /// </summary>
    public static Canvas DarkBlue {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.DarkBlue)) {
                    canvas = cache[KnownColor.DarkBlue] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.DarkBlue);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// The lock is taken on every read, not just the first. Even cached reads of DarkCyan wait if
    /// another thread is inside any getter.
    /// </summary>
    public static Canvas DarkCyan {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.DarkCyan)) {
                    canvas = cache[KnownColor.DarkCyan] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.DarkCyan);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// CreateColor is called only when the local is still null after the lookup. This keeps
    /// construction to at most one successful run per key.
    /// </summary>
    public static Canvas DarkGoldenrod {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.DarkGoldenrod)) {
                    canvas = cache[KnownColor.DarkGoldenrod] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.DarkGoldenrod);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// DarkGray and Gray have separate keys and separate cached Canvas objects, so reading one
    /// never populates the other.
    /// </summary>
    public static Canvas DarkGray {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.DarkGray)) {
                    canvas = cache[KnownColor.DarkGray] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.DarkGray);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// .NET monitors are reentrant, so a thread that already holds the cache monitor can enter it
    /// again here. Each Exit undoes one Enter, and the finally block keeps this getter's pair
    /// balanced.
    /// </summary>
    public static Canvas DarkGreen {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.DarkGreen)) {
                    canvas = cache[KnownColor.DarkGreen] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.DarkGreen);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// On a first read of DarkKhaki the local goes from null to the Canvas that CreateColor
    /// returns. That is the same object now stored in the cache.
    /// </summary>
    public static Canvas DarkKhaki {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.DarkKhaki)) {
                    canvas = cache[KnownColor.DarkKhaki] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.DarkKhaki);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// DarkMagenta's entry is keyed by its own enum value, so it cannot collide with the Magenta or
    /// MediumVioletRed entries even though the names overlap.
    /// </summary>
    public static Canvas DarkMagenta {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.DarkMagenta)) {
                    canvas = cache[KnownColor.DarkMagenta] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.DarkMagenta);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// The dictionary is typed object to object, so the value comes back untyped and needs the as
    /// cast before it can be returned as a Canvas.
    /// </summary>
    public static Canvas DarkOliveGreen {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.DarkOliveGreen)) {
                    canvas = cache[KnownColor.DarkOliveGreen] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.DarkOliveGreen);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// A failure in Color.FromKnownColor or in the conversion for DarkOrange reaches the caller
    /// unchanged. The getter catches nothing; it only guarantees the unlock.
    /// </summary>
    public static Canvas DarkOrange {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.DarkOrange)) {
                    canvas = cache[KnownColor.DarkOrange] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.DarkOrange);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// Reads of DarkOrchid from many threads are serialized on the cache monitor. Each one leaves
    /// with the single Canvas created by whichever read came first.
    /// </summary>
    public static Canvas DarkOrchid {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.DarkOrchid)) {
                    canvas = cache[KnownColor.DarkOrchid] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.DarkOrchid);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// The result is decided inside the try. The value in canvas at the return statement is what
    /// the caller receives, after the lock has been released.
    /// </summary>
    public static Canvas DarkRed {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.DarkRed)) {
                    canvas = cache[KnownColor.DarkRed] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.DarkRed);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// Example with two colors: read DarkSalmon, then LightSalmon. Each misses once and stores
    /// under its own key, and the cache ends with two entries.
    /// </summary>
    public static Canvas DarkSalmon {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.DarkSalmon)) {
                    canvas = cache[KnownColor.DarkSalmon] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.DarkSalmon);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// Each key is looked up before it is written. Because CreateColor stores unconditionally
    /// through the indexer, this ordering keeps it from replacing a Canvas that is already present.
    /// </summary>
    public static Canvas DarkSeaGreen {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.DarkSeaGreen)) {
                    canvas = cache[KnownColor.DarkSeaGreen] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.DarkSeaGreen);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// The local canvas is declared inside the try, so each read starts from null. Nothing carries
    /// over between calls except what the dictionary holds.
    /// </summary>
    public static Canvas DarkSlateBlue {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.DarkSlateBlue)) {
                    canvas = cache[KnownColor.DarkSlateBlue] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.DarkSlateBlue);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// DarkSlateGray follows the shared sequence: take the lock, probe KnownColor.DarkSlateGray,
    /// build on a miss, return, and release in finally.
    /// </summary>
    public static Canvas DarkSlateGray {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.DarkSlateGray)) {
                    canvas = cache[KnownColor.DarkSlateGray] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.DarkSlateGray);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// After the first read, DarkTurquoise never reaches CreateColor again. Color.FromKnownColor
    /// and the Canvas constructor therefore run once for this color.
    /// </summary>
    public static Canvas DarkTurquoise {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.DarkTurquoise)) {
                    canvas = cache[KnownColor.DarkTurquoise] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.DarkTurquoise);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// All getters share the monitor, so a slow first build of DarkViolet delays concurrent reads
    /// of any other color until it finishes.
    /// </summary>
    public static Canvas DarkViolet {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.DarkViolet)) {
                    canvas = cache[KnownColor.DarkViolet] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.DarkViolet);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// A read of DeepPink during another thread's first read of DeepPink blocks. It then sees the
    /// stored entry and reuses it instead of constructing a duplicate.
    /// </summary>
    public static Canvas DeepPink {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.DeepPink)) {
                    canvas = cache[KnownColor.DeepPink] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.DeepPink);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// DeepSkyBlue, SkyBlue and LightSkyBlue each get an independent entry. The getter matches the
    /// exact KnownColor member, not a name prefix.
    /// </summary>
    public static Canvas DeepSkyBlue {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.DeepSkyBlue)) {
                    canvas = cache[KnownColor.DeepSkyBlue] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.DeepSkyBlue);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// The ContainsKey test and the indexer read are separate calls. They are consistent with each
    /// other only because both run inside the held lock.
    /// </summary>
    public static Canvas DimGray {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.DimGray)) {
                    canvas = cache[KnownColor.DimGray] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.DimGray);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// Returning from inside the try still runs the finally block, so no separate unlock is needed
    /// before the return.
    /// </summary>
    public static Canvas DodgerBlue {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.DodgerBlue)) {
                    canvas = cache[KnownColor.DodgerBlue] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.DodgerBlue);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// Trace for a repeated read: ContainsKey(KnownColor.Firebrick) is true and the indexer returns
    /// the stored object. The as cast keeps it, canvas is non-null, and it is returned unchanged.
    /// </summary>
    public static Canvas Firebrick {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.Firebrick)) {
                    canvas = cache[KnownColor.Firebrick] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.Firebrick);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// The property has no setter, so callers cannot place their own Canvas under
    /// KnownColor.FloralWhite. Only CreateColor writes the entry.
    /// </summary>
    public static Canvas FloralWhite {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.FloralWhite)) {
                    canvas = cache[KnownColor.FloralWhite] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.FloralWhite);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// On the normal path each call enters and exits the monitor exactly once, keeping the Enter
    /// and Exit counts balanced for this thread.
    /// </summary>
    public static Canvas ForestGreen {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.ForestGreen)) {
                    canvas = cache[KnownColor.ForestGreen] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.ForestGreen);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// Fuchsia and Magenta have the same RGB in System.Drawing, but the cache keys on enum members,
    /// so each name yields its own Canvas object.
    /// </summary>
    public static Canvas Fuchsia {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.Fuchsia)) {
                    canvas = cache[KnownColor.Fuchsia] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.Fuchsia);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// Gainsboro's Canvas is created on demand. A program that never reads this property never pays
    /// for its conversion or its dictionary slot.
    /// </summary>
    public static Canvas Gainsboro {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.Gainsboro)) {
                    canvas = cache[KnownColor.Gainsboro] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.Gainsboro);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// The ContainsKey check under the same lock rules out a missing-key exception from the
    /// indexer. On this path, CreateColor is the step that can throw.
    /// </summary>
    public static Canvas GhostWhite {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.GhostWhite)) {
                    canvas = cache[KnownColor.GhostWhite] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.GhostWhite);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// Gold and Goldenrod are distinct keys. Reading Gold stores only under KnownColor.Gold and
    /// leaves Goldenrod to be built on its own first read.
    /// </summary>
    public static Canvas Gold {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.Gold)) {
                    canvas = cache[KnownColor.Gold] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.Gold);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// Goldenrod shares its prefix with DarkGoldenrod, LightGoldenrodYellow and PaleGoldenrod, but
    /// each is a separate enum value with a separate cache entry.
    /// </summary>
    public static Canvas Goldenrod {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.Goldenrod)) {
                    canvas = cache[KnownColor.Goldenrod] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.Goldenrod);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// The first read of Gray pays for one Color lookup, one conversion and one Canvas
    /// construction. Later reads cost two dictionary probes under the lock.
    /// </summary>
    public static Canvas Gray {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.Gray)) {
                    canvas = cache[KnownColor.Gray] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.Gray);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// KnownColor.Green is the key for both the probe and the store, so a read after a successful
    /// build always lands on the entry CreateColor wrote.
    /// </summary>
    public static Canvas Green {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.Green)) {
                    canvas = cache[KnownColor.Green] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.Green);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// GreenYellow and YellowGreen are different enum members. Swapping one for the other in this
    /// getter would return the wrong cached Canvas without raising any error.
    /// </summary>
    public static Canvas GreenYellow {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.GreenYellow)) {
                    canvas = cache[KnownColor.GreenYellow] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.GreenYellow);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// The static dictionary holds a strong reference to the Honeydew Canvas once it is built. That
    /// reference is what keeps later reads returning the same object.
    /// </summary>
    public static Canvas Honeydew {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.Honeydew)) {
                    canvas = cache[KnownColor.Honeydew] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.Honeydew);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// A caller that keeps the returned HotPink Canvas and later reads the property again receives
    /// that identical instance, not a new one.
    /// </summary>
    public static Canvas HotPink {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.HotPink)) {
                    canvas = cache[KnownColor.HotPink] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.HotPink);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// If a previous IndianRed build threw, the key is still absent. This read then repeats the
    /// whole creation path as though it were the first.
    /// </summary>
    public static Canvas IndianRed {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.IndianRed)) {
                    canvas = cache[KnownColor.IndianRed] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.IndianRed);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// Indigo's getter touches the dictionary only while the monitor is held, like every other
    /// member that accesses the cache. That is what keeps concurrent lookups and inserts from
    /// overlapping.
    /// </summary>
    public static Canvas Indigo {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.Indigo)) {
                    canvas = cache[KnownColor.Indigo] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.Indigo);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// Worked case: three threads read Ivory together. One enters and builds; the other two queue
    /// on the monitor, then each finds the key and returns that one Canvas.
    /// </summary>
    public static Canvas Ivory {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.Ivory)) {
                    canvas = cache[KnownColor.Ivory] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.Ivory);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// Khaki and DarkKhaki map to different keys. Reading DarkKhaki first still leaves this getter
    /// on its creation path for its own first call.
    /// </summary>
    public static Canvas Khaki {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.Khaki)) {
                    canvas = cache[KnownColor.Khaki] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.Khaki);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// The only side effect of this getter is the possible insert of KnownColor.Lavender. A cached
    /// read leaves the dictionary unchanged.
    /// </summary>
    public static Canvas Lavender {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.Lavender)) {
                    canvas = cache[KnownColor.Lavender] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.Lavender);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// LavenderBlush is not derived from Lavender's entry. Each builds from its own System.Drawing
    /// Color through Color.FromKnownColor.
    /// </summary>
    public static Canvas LavenderBlush {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.LavenderBlush)) {
                    canvas = cache[KnownColor.LavenderBlush] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.LavenderBlush);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// On a miss the code falls through to CreateColor without reading the indexer, because
    /// ContainsKey has already reported the key absent.
    /// </summary>
    public static Canvas LawnGreen {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.LawnGreen)) {
                    canvas = cache[KnownColor.LawnGreen] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.LawnGreen);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// The lock spans the whole getter body, so the cache state for LemonChiffon cannot change
    /// between the probe and the return.
    /// </summary>
    public static Canvas LemonChiffon {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.LemonChiffon)) {
                    canvas = cache[KnownColor.LemonChiffon] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.LemonChiffon);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// LightBlue's first read adds an entry keyed by the boxed KnownColor.LightBlue. Later boxes of
    /// that same value hash and compare equal to it.
    /// </summary>
    public static Canvas LightBlue {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.LightBlue)) {
                    canvas = cache[KnownColor.LightBlue] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.LightBlue);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// LightCoral is independent of Coral. The two getters probe different keys, and each builds
    /// its Canvas only on its own first call.
    /// </summary>
    public static Canvas LightCoral {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.LightCoral)) {
                    canvas = cache[KnownColor.LightCoral] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.LightCoral);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// If another thread holds the monitor, this read of LightCyan blocks at Monitor.Enter, outside
    /// the try, before touching the dictionary.
    /// </summary>
    public static Canvas LightCyan {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.LightCyan)) {
                    canvas = cache[KnownColor.LightCyan] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.LightCyan);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// The three KnownColor.LightGoldenrodYellow references must stay identical. A mismatch in any
    /// of them would break the one-Canvas-per-color behaviour for this property.
    /// </summary>
    public static Canvas LightGoldenrodYellow {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.LightGoldenrodYellow)) {
                    canvas = cache[KnownColor.LightGoldenrodYellow] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.LightGoldenrodYellow);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// LightGray, Gray, DarkGray and DimGray occupy four separate keys. Reading all four leaves
    /// four entries and four Canvas objects.
    /// </summary>
    public static Canvas LightGray {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.LightGray)) {
                    canvas = cache[KnownColor.LightGray] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.LightGray);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// A read of LightGreen either returns the stored Canvas or creates one. No branch leaves the
    /// lock held or returns without a value.
    /// </summary>
    public static Canvas LightGreen {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.LightGreen)) {
                    canvas = cache[KnownColor.LightGreen] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.LightGreen);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// CreateColor stores only Canvas values, so the cast cannot turn a written entry into null.
    /// The second check is therefore reached only when the key was absent.
    /// </summary>
    public static Canvas LightPink {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.LightPink)) {
                    canvas = cache[KnownColor.LightPink] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.LightPink);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// LightSalmon, Salmon and DarkSalmon are built separately. The getter has no fallback that
    /// borrows another color's Canvas.
    /// </summary>
    public static Canvas LightSalmon {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.LightSalmon)) {
                    canvas = cache[KnownColor.LightSalmon] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.LightSalmon);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// CreateColor both stores and returns, so right after a first read the local canvas and the
    /// cached value refer to one object.
    /// </summary>
    public static Canvas LightSeaGreen {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.LightSeaGreen)) {
                    canvas = cache[KnownColor.LightSeaGreen] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.LightSeaGreen);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// Repeated reads of LightSkyBlue cost two hash lookups on a dictionary keyed by enum values,
    /// plus the monitor enter and exit.
    /// </summary>
    public static Canvas LightSkyBlue {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.LightSkyBlue)) {
                    canvas = cache[KnownColor.LightSkyBlue] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.LightSkyBlue);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// Dictionary does not support a write concurrent with other access. The shared monitor keeps
    /// LightSlateGray's probe from overlapping another getter's insert.
    /// </summary>
    public static Canvas LightSlateGray {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.LightSlateGray)) {
                    canvas = cache[KnownColor.LightSlateGray] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.LightSlateGray);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// Once inserted, LightSteelBlue's entry is never overwritten, because later reads find a
    /// non-null Canvas and skip CreateColor.
    /// </summary>
    public static Canvas LightSteelBlue {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.LightSteelBlue)) {
                    canvas = cache[KnownColor.LightSteelBlue] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.LightSteelBlue);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// An exception thrown while building LightYellow propagates out of the property getter. The
    /// caller sees it directly, with the lock already released.
    /// </summary>
    public static Canvas LightYellow {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.LightYellow)) {
                    canvas = cache[KnownColor.LightYellow] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.LightYellow);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// Lime and LimeGreen are separate members. The getter keys on KnownColor.Lime only, so a
    /// cached LimeGreen does not satisfy this lookup.
    /// </summary>
    public static Canvas Lime {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.Lime)) {
                    canvas = cache[KnownColor.Lime] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.Lime);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// LimeGreen's creation runs while the shared lock is held, so no other cache access can run
    /// until its Canvas exists and is stored.
    /// </summary>
    public static Canvas LimeGreen {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.LimeGreen)) {
                    canvas = cache[KnownColor.LimeGreen] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.LimeGreen);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// First read of Linen: the probe misses, CreateColor inserts and the getter returns. The
    /// dictionary count rises by one, and no later read of Linen raises it again.
    /// </summary>
    public static Canvas Linen {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.Linen)) {
                    canvas = cache[KnownColor.Linen] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.Linen);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// Magenta's key is distinct from Fuchsia's and DarkMagenta's, so each of those three names
    /// owns a separate cached Canvas.
    /// </summary>
    public static Canvas Magenta {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.Magenta)) {
                    canvas = cache[KnownColor.Magenta] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.Magenta);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// The probe uses the field while the lock uses the local copy. The two stay the same
    /// dictionary because the field is assigned only by its initializer.
    /// </summary>
    public static Canvas Maroon {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.Maroon)) {
                    canvas = cache[KnownColor.Maroon] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.Maroon);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// MediumAquamarine and Aquamarine never share an entry, because each getter compares against
    /// its own exact enum value.
    /// </summary>
    public static Canvas MediumAquamarine {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.MediumAquamarine)) {
                    canvas = cache[KnownColor.MediumAquamarine] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.MediumAquamarine);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// A MediumBlue read that finds the key returns without calling Color.FromKnownColor. The
    /// System.Drawing lookup runs only on the read that creates the entry.
    /// </summary>
    public static Canvas MediumBlue {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.MediumBlue)) {
                    canvas = cache[KnownColor.MediumBlue] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.MediumBlue);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// The getter returns a non-null Canvas for KnownColor.MediumOrchid, and the same object on
    /// every successful call; otherwise it throws while building that Canvas.
    /// </summary>
    public static Canvas MediumOrchid {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.MediumOrchid)) {
                    canvas = cache[KnownColor.MediumOrchid] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.MediumOrchid);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// The null check routes a missing MediumPurple key into CreateColor. Without it, the getter
    /// would return null on a first read.
    /// </summary>
    public static Canvas MediumPurple {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.MediumPurple)) {
                    canvas = cache[KnownColor.MediumPurple] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.MediumPurple);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// MediumSeaGreen, SeaGreen, DarkSeaGreen and LightSeaGreen are four keys with four lazily
    /// built objects.
    /// </summary>
    public static Canvas MediumSeaGreen {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.MediumSeaGreen)) {
                    canvas = cache[KnownColor.MediumSeaGreen] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.MediumSeaGreen);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// Under contention, a read of MediumSlateBlue may wait behind the first build of any color,
    /// because creation happens while the shared monitor is held.
    /// </summary>
    public static Canvas MediumSlateBlue {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.MediumSlateBlue)) {
                    canvas = cache[KnownColor.MediumSlateBlue] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.MediumSlateBlue);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// MediumSpringGreen and SpringGreen are looked up by different keys. Populating one leaves the
    /// other to its own first read.
    /// </summary>
    public static Canvas MediumSpringGreen {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.MediumSpringGreen)) {
                    canvas = cache[KnownColor.MediumSpringGreen] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.MediumSpringGreen);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// The getter never iterates the dictionary and touches only the MediumTurquoise key, so the
    /// size of the cache does not affect which object is returned.
    /// </summary>
    public static Canvas MediumTurquoise {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.MediumTurquoise)) {
                    canvas = cache[KnownColor.MediumTurquoise] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.MediumTurquoise);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// Example: read MediumVioletRed twice. Call one creates and stores; call two hits the cache,
    /// and both return references that compare equal.
    /// </summary>
    public static Canvas MediumVioletRed {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.MediumVioletRed)) {
                    canvas = cache[KnownColor.MediumVioletRed] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.MediumVioletRed);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// The lock is released in finally, so an exception while building MidnightBlue still lets the
    /// next caller enter and retry.
    /// </summary>
    public static Canvas MidnightBlue {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.MidnightBlue)) {
                    canvas = cache[KnownColor.MidnightBlue] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.MidnightBlue);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// MintCream's Canvas goes into the same dictionary as every other color. There is one cache
    /// for the whole class, not one per property.
    /// </summary>
    public static Canvas MintCream {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.MintCream)) {
                    canvas = cache[KnownColor.MintCream] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.MintCream);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// If MistyRose's entry exists, the local is assigned from the indexer and returned as is. The
    /// getter does not validate or rebuild a Canvas that is present.
    /// </summary>
    public static Canvas MistyRose {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.MistyRose)) {
                    canvas = cache[KnownColor.MistyRose] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.MistyRose);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// Moccasin's first read and its later reads differ only in whether CreateColor runs. The lock
    /// and release steps are identical on both paths.
    /// </summary>
    public static Canvas Moccasin {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.Moccasin)) {
                    canvas = cache[KnownColor.Moccasin] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.Moccasin);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// NavajoWhite's cached value is shared across all callers and threads, because the dictionary
    /// is static rather than per caller.
    /// </summary>
    public static Canvas NavajoWhite {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.NavajoWhite)) {
                    canvas = cache[KnownColor.NavajoWhite] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.NavajoWhite);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// Navy's probe and build both use KnownColor.Navy. Keeping the stored key and the looked-up
    /// key identical is what makes the second read a hit.
    /// </summary>
    public static Canvas Navy {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.Navy)) {
                    canvas = cache[KnownColor.Navy] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.Navy);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// The OldLace entry maps a boxed enum key to an object. The getter narrows it back to Canvas
    /// with as before returning it.
    /// </summary>
    public static Canvas OldLace {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.OldLace)) {
                    canvas = cache[KnownColor.OldLace] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.OldLace);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// Olive, OliveDrab and DarkOliveGreen are separate keys. Reading Olive neither creates nor
    /// reuses the other two.
    /// </summary>
    public static Canvas Olive {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.Olive)) {
                    canvas = cache[KnownColor.Olive] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.Olive);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// OliveDrab's creation cannot interleave with another thread's lookup of any color, because
    /// both happen only while the one monitor is held.
    /// </summary>
    public static Canvas OliveDrab {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.OliveDrab)) {
                    canvas = cache[KnownColor.OliveDrab] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.OliveDrab);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// Orange, DarkOrange and OrangeRed each own one slot. The first read of each performs a build,
    /// and all later reads are lookups.
    /// </summary>
    public static Canvas Orange {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.Orange)) {
                    canvas = cache[KnownColor.Orange] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.Orange);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// If an OrangeRed build throws, the slot stays empty. The property then stays on the creation
    /// path until a build succeeds.
    /// </summary>
    public static Canvas OrangeRed {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.OrangeRed)) {
                    canvas = cache[KnownColor.OrangeRed] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.OrangeRed);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// Orchid's getter hands out a shared instance, so any code holding it has the same object that
    /// other callers received.
    /// </summary>
    public static Canvas Orchid {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.Orchid)) {
                    canvas = cache[KnownColor.Orchid] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.Orchid);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// Construction runs inside the locked region, so at most one thread is building PaleGoldenrod
    /// at any moment.
    /// </summary>
    public static Canvas PaleGoldenrod {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.PaleGoldenrod)) {
                    canvas = cache[KnownColor.PaleGoldenrod] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.PaleGoldenrod);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// PaleGreen's value is not computed from LightGreen or Green. Color.FromKnownColor supplies it
    /// directly from the enum member.
    /// </summary>
    public static Canvas PaleGreen {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.PaleGreen)) {
                    canvas = cache[KnownColor.PaleGreen] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.PaleGreen);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// Trace under contention: thread A misses PaleTurquoise and builds it. Thread B, blocked at
    /// Monitor.Enter, wakes after A's Exit, finds the key and returns A's Canvas.
    /// </summary>
    public static Canvas PaleTurquoise {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.PaleTurquoise)) {
                    canvas = cache[KnownColor.PaleTurquoise] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.PaleTurquoise);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// PaleVioletRed and MediumVioletRed are distinct keys, so caching one has no effect on the
    /// other's first read.
    /// </summary>
    public static Canvas PaleVioletRed {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.PaleVioletRed)) {
                    canvas = cache[KnownColor.PaleVioletRed] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.PaleVioletRed);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// The getter returns after the finally block has released the monitor. Callers never hold the
    /// cache lock once they have the PapayaWhip Canvas.
    /// </summary>
    public static Canvas PapayaWhip {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.PapayaWhip)) {
                    canvas = cache[KnownColor.PapayaWhip] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.PapayaWhip);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// A PeachPuff read that hits the cache allocates only the boxes made when the enum key is
    /// passed to the two dictionary calls.
    /// </summary>
    public static Canvas PeachPuff {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.PeachPuff)) {
                    canvas = cache[KnownColor.PeachPuff] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.PeachPuff);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// Peru is resolved by enum member, not by string, so no name parsing happens. The KnownColor
    /// value is both the dictionary key and the source of the Color.
    /// </summary>
    public static Canvas Peru {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.Peru)) {
                    canvas = cache[KnownColor.Peru] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.Peru);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// Pink, LightPink, HotPink and DeepPink each miss once and then hit. None of them share a
    /// Canvas.
    /// </summary>
    public static Canvas Pink {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.Pink)) {
                    canvas = cache[KnownColor.Pink] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.Pink);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// The order inside the getter matters. The probe must come before CreateColor, because
    /// CreateColor stores unconditionally and would replace an existing Plum Canvas with a new one.
    /// </summary>
    public static Canvas Plum {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.Plum)) {
                    canvas = cache[KnownColor.Plum] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.Plum);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// Once built, PowderBlue is returned by reference with no copy made, so every caller shares
    /// the stored object.
    /// </summary>
    public static Canvas PowderBlue {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.PowderBlue)) {
                    canvas = cache[KnownColor.PowderBlue] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.PowderBlue);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// Purple and MediumPurple are separate members. A cached MediumPurple does not satisfy this
    /// lookup, and the reverse is also true.
    /// </summary>
    public static Canvas Purple {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.Purple)) {
                    canvas = cache[KnownColor.Purple] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.Purple);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// Red, DarkRed and IndianRed each have their own key. Reading Red writes only under
    /// KnownColor.Red.
    /// </summary>
    public static Canvas Red {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.Red)) {
                    canvas = cache[KnownColor.Red] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.Red);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// The getter takes no arguments, so its color is fixed by the KnownColor.RosyBrown literal
    /// repeated in its three calls.
    /// </summary>
    public static Canvas RosyBrown {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.RosyBrown)) {
                    canvas = cache[KnownColor.RosyBrown] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.RosyBrown);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// A first RoyalBlue read holds the monitor through Color.FromKnownColor, the RgbColor
    /// conversion and the Canvas construction, then releases it.
    /// </summary>
    public static Canvas RoyalBlue {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.RoyalBlue)) {
                    canvas = cache[KnownColor.RoyalBlue] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.RoyalBlue);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// SaddleBrown, SandyBrown, RosyBrown and Brown are four keys. Each is built only by its own
    /// getter on its own first read.
    /// </summary>
    public static Canvas SaddleBrown {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.SaddleBrown)) {
                    canvas = cache[KnownColor.SaddleBrown] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.SaddleBrown);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// Salmon's cached read path never calls into System.Drawing; it uses only the dictionary and
    /// the monitor.
    /// </summary>
    public static Canvas Salmon {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.Salmon)) {
                    canvas = cache[KnownColor.Salmon] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.Salmon);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// If SandyBrown is read before any other color, the cache goes from empty to one entry. The
    /// dictionary it locks is the same object that later getters lock.
    /// </summary>
    public static Canvas SandyBrown {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.SandyBrown)) {
                    canvas = cache[KnownColor.SandyBrown] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.SandyBrown);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// The probe for SeaGreen happens with the lock held. A false result therefore cannot be
    /// invalidated by another thread inserting SeaGreen before CreateColor runs.
    /// </summary>
    public static Canvas SeaGreen {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.SeaGreen)) {
                    canvas = cache[KnownColor.SeaGreen] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.SeaGreen);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// SeaShell's first read adds one entry whose value is the returned object. No other
    /// bookkeeping is kept.
    /// </summary>
    public static Canvas SeaShell {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.SeaShell)) {
                    canvas = cache[KnownColor.SeaShell] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.SeaShell);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// Sienna is looked up by its exact enum value. When the key is missing, the getter builds the
    /// Canvas rather than falling back to some default.
    /// </summary>
    public static Canvas Sienna {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.Sienna)) {
                    canvas = cache[KnownColor.Sienna] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.Sienna);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// Silver and Gray are different members with different keys. This getter only stores under
    /// KnownColor.Silver.
    /// </summary>
    public static Canvas Silver {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.Silver)) {
                    canvas = cache[KnownColor.Silver] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.Silver);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// SkyBlue's first build may run while other threads wait on the monitor. Once it stores the
    /// Canvas, all of them return that same object.
    /// </summary>
    public static Canvas SkyBlue {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.SkyBlue)) {
                    canvas = cache[KnownColor.SkyBlue] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.SkyBlue);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// SlateBlue, DarkSlateBlue and MediumSlateBlue are separate entries. One getter never fills
    /// another's slot.
    /// </summary>
    public static Canvas SlateBlue {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.SlateBlue)) {
                    canvas = cache[KnownColor.SlateBlue] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.SlateBlue);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// A SlateGray read cannot return a half-built object. The Canvas is fully constructed before
    /// CreateColor stores it, and the store and return both happen under the lock.
    /// </summary>
    public static Canvas SlateGray {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.SlateGray)) {
                    canvas = cache[KnownColor.SlateGray] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.SlateGray);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// On a hit the local is set from the indexer; on a miss it is set from CreateColor. For a
    /// stored Canvas only the indexer assignment happens.
    /// </summary>
    public static Canvas Snow {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.Snow)) {
                    canvas = cache[KnownColor.Snow] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.Snow);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// SpringGreen's entry persists for the rest of the program's use of this class, because the
    /// dictionary is static and nothing removes entries.
    /// </summary>
    public static Canvas SpringGreen {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.SpringGreen)) {
                    canvas = cache[KnownColor.SpringGreen] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.SpringGreen);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// SteelBlue and LightSteelBlue are separate keys, and each is filled on its own first read.
    /// </summary>
    public static Canvas SteelBlue {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.SteelBlue)) {
                    canvas = cache[KnownColor.SteelBlue] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.SteelBlue);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// Tan is looked up and stored under the same boxed value, so the second read's ContainsKey
    /// returns true and skips construction.
    /// </summary>
    public static Canvas Tan {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.Tan)) {
                    canvas = cache[KnownColor.Tan] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.Tan);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// Teal's getter reads and writes no state besides the dictionary and the monitor. Its result
    /// depends only on whether KnownColor.Teal is already cached.
    /// </summary>
    public static Canvas Teal {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.Teal)) {
                    canvas = cache[KnownColor.Teal] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.Teal);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// If the Thistle build keeps throwing, every read attempts creation again. Once a build
    /// succeeds, later reads return the stored object.
    /// </summary>
    public static Canvas Thistle {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.Thistle)) {
                    canvas = cache[KnownColor.Thistle] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.Thistle);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// The same monitor enter and exit pair wraps both the hit path and the miss path for Tomato.
    /// </summary>
    public static Canvas Tomato {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.Tomato)) {
                    canvas = cache[KnownColor.Tomato] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.Tomato);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// Color.FromKnownColor(KnownColor.Transparent) yields a fully transparent System.Drawing
    /// color. The getter caches it exactly like the opaque colors, under its own key.
    /// </summary>
    public static Canvas Transparent {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.Transparent)) {
                    canvas = cache[KnownColor.Transparent] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.Transparent);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// Turquoise, DarkTurquoise, MediumTurquoise and PaleTurquoise each map to their own key and
    /// their own Canvas.
    /// </summary>
    public static Canvas Turquoise {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.Turquoise)) {
                    canvas = cache[KnownColor.Turquoise] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.Turquoise);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// Violet, DarkViolet and BlueViolet are independent entries, and this getter matches
    /// KnownColor.Violet exactly.
    /// </summary>
    public static Canvas Violet {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.Violet)) {
                    canvas = cache[KnownColor.Violet] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.Violet);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// Wheat's cached Canvas is the object first returned. Every later read yields it without
    /// further construction.
    /// </summary>
    public static Canvas Wheat {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.Wheat)) {
                    canvas = cache[KnownColor.Wheat] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.Wheat);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// White, WhiteSmoke, GhostWhite, FloralWhite, AntiqueWhite and NavajoWhite are separate keys,
    /// so reading White never populates the others.
    /// </summary>
    public static Canvas White {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.White)) {
                    canvas = cache[KnownColor.White] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.White);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// The finally block releases the monitor even if a step inside the WhiteSmoke try throws, so
    /// other getters can still enter.
    /// </summary>
    public static Canvas WhiteSmoke {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.WhiteSmoke)) {
                    canvas = cache[KnownColor.WhiteSmoke] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.WhiteSmoke);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// Yellow's first read inserts KnownColor.Yellow. Together with LightYellow, GreenYellow and
    /// YellowGreen it makes four distinct entries.
    /// </summary>
    public static Canvas Yellow {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.Yellow)) {
                    canvas = cache[KnownColor.Yellow] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.Yellow);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
    /// <summary>
    /// YellowGreen uses the same lock, probe, build-on-miss and release sequence as every getter
    /// above. Its Canvas is built once and then shared.
    /// </summary>
    public static Canvas YellowGreen {
        get {
            var syncObject = cache;
            Monitor.Enter(syncObject);
            try {
                Canvas canvas = null;
                if (cache.ContainsKey(KnownColor.YellowGreen)) {
                    canvas = cache[KnownColor.YellowGreen] as Canvas;
                }
                if (canvas == null) {
                    canvas = CreateColor(KnownColor.YellowGreen);
                }
                return canvas;
            } finally {
                Monitor.Exit(syncObject);
            }
        }
    }
}
