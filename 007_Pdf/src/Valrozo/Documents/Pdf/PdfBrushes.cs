/*
 * Hands out one cached solid PDF brush per named System.Drawing color, built on first request and
 * reused afterwards. Each public static property takes the monitor on the shared brushCache
 * dictionary, looks up its KnownColor key, and calls CreateBrush only when no PdfBrush is stored
 * there yet. CreateBrush turns the KnownColor into a Color, wraps it in a PdfSolidBrush and writes
 * it into the same dictionary. The class cannot be instantiated, so the static properties are the
 * only way in. Callers asking for the same color get the same object back until the dictionary
 * entry is replaced.
 */
namespace Valrozo.Documents.Pdf
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.Threading;

    /// <summary>
    /// Only static members are reachable; the private constructor below keeps callers from creating
    /// instances, and sealed stops subclasses from adding an accessible one.
    /// </summary>
    public sealed class PdfBrushes
    {
        /// <summary>
        /// Private and empty, so no caller outside this class can construct it; any instance would
        /// have no state anyway, since everything lives in the static brushCache.
        /// </summary>
        private PdfBrushes()
        {
        }

        /// <summary>
        /// Builds the brush for a cache miss and records it. It writes to brushCache without taking
        /// the lock itself, so it must only be called while the caller holds the monitor on
        /// brushCache, as each property getter here does.
        /// </summary>
        private static PdfBrush CreateBrush(KnownColor knownColor)
        {
            // Resolves the enum member to a Color value once per cache miss; later reads of the
            // same property skip this and return the stored brush.
            Color color = Color.FromKnownColor(knownColor);
            // The second argument is passed as true for every cached brush; what it controls is
            // decided inside PdfSolidBrush, not here.
            PdfBrush brush = new PdfSolidBrush(color, true);
            // Indexer assignment adds or overwrites, so a key that already holds null or a
            // non-PdfBrush value is replaced rather than causing a duplicate-key exception. The
            // store happens only after construction succeeds, so a throwing constructor leaves the
            // cache unchanged.
            brushCache[knownColor] = brush;
            // Returning the new instance lets the getter use it directly without a second
            // dictionary read.
            return brush;
        }

        /// <summary>
        /// First read for AliceBlue creates and stores its brush; every later read returns that
        /// same stored instance.
        /// </summary>
        public static PdfBrush AliceBlue
        {
            get
            {
                Dictionary<object, object> cache;
                // The lock object is copied into a local so that the finally block exits exactly
                // the object that was entered, even if the static field were pointed at another
                // dictionary in between.
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    // ContainsKey is checked first because the indexer throws KeyNotFoundException
                    // for a missing key; the KnownColor argument is boxed to match the object key
                    // type, and boxed enums compare by value, so the lookup finds the stored
                    // entry.
                    if (brushCache.ContainsKey(KnownColor.AliceBlue))
                    {
                        brush = brushCache[KnownColor.AliceBlue] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.AliceBlue);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// AntiqueWhite follows the lookup-then-create path; while the lock is held, a second
        /// thread asking for the same color waits and then finds the entry the first thread stored,
        /// so only one brush is built.
        /// </summary>
        public static PdfBrush AntiqueWhite
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.AntiqueWhite))
                    {
                        // The as cast yields null instead of throwing when the stored value is not
                        // a PdfBrush; that null then sends control to CreateBrush, which
                        // overwrites the entry.
                        brush = brushCache[KnownColor.AntiqueWhite] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.AntiqueWhite);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// Aqua has its own key, so it gets its own brush instance even though KnownColor.Cyan
        /// names the same color; the two properties never share a dictionary entry.
        /// </summary>
        public static PdfBrush Aqua
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.Aqua))
                    {
                        brush = brushCache[KnownColor.Aqua] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        // Reached on the first read of Aqua, or when the entry holds null; the
                        // call runs inside the lock, which CreateBrush needs because it writes
                        // without locking.
                        brush = CreateBrush(KnownColor.Aqua);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// Aquamarine is served from the cache after its first read, so repeated use in a document
        /// costs one locked dictionary lookup rather than a new brush.
        /// </summary>
        public static PdfBrush Aquamarine
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.Aquamarine))
                    {
                        brush = brushCache[KnownColor.Aquamarine] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.Aquamarine);
                    }
                    return brush;
                }
                finally
                {
                    // Runs on every exit path, including when CreateBrush throws, so the monitor
                    // on brushCache is never left held by a failed Aquamarine request.
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// Azure: first call creates and caches, later calls return the cached object; the returned
        /// brush is shared by every caller, not a private copy.
        /// </summary>
        public static PdfBrush Azure
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.Azure))
                    {
                        brush = brushCache[KnownColor.Azure] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.Azure);
                    }
                    // The return value is computed inside the try, then the finally releases the
                    // lock before the caller receives the brush.
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// Beige is keyed by KnownColor.Beige; the dictionary holds at most one entry per enum
        /// member because assignment by indexer replaces rather than adds.
        /// </summary>
        public static PdfBrush Beige
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.Beige))
                    {
                        // Both the existence check and this read happen under the same lock, so no
                        // other getter can insert or replace the Beige entry between them.
                        brush = brushCache[KnownColor.Beige] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.Beige);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// Bisque uses the same guarded lazy creation; the monitor serializes it with every other
        /// color getter, since all of them lock the one shared dictionary.
        /// </summary>
        public static PdfBrush Bisque
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.Bisque))
                    {
                        brush = brushCache[KnownColor.Bisque] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        // Example: the first Bisque read finds no key, brush stays null, this call
                        // stores a new PdfSolidBrush; a second read finds the key and returns that
                        // object.
                        brush = CreateBrush(KnownColor.Bisque);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// Black is created on demand like the rest; nothing is built for it until this getter is
        /// first read.
        /// </summary>
        public static PdfBrush Black
        {
            get
            {
                Dictionary<object, object> cache;
                // Monitor.Enter blocks until any other thread reading or creating a brush releases
                // the dictionary, because the dictionary itself is not synchronized.
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.Black))
                    {
                        brush = brushCache[KnownColor.Black] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.Black);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// BlanchedAlmond: lookup under lock, create only on miss, return the stored or new
        /// instance.
        /// </summary>
        public static PdfBrush BlanchedAlmond
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.BlanchedAlmond))
                    {
                        brush = brushCache[KnownColor.BlanchedAlmond] as PdfBrush;
                    }
                    // A present key with a null value and an absent key both land here, since both
                    // leave brush null; either way the entry ends up holding a fresh PdfBrush.
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.BlanchedAlmond);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// Blue returns the one cached instance for KnownColor.Blue; reads from different threads
        /// receive the same reference once it exists.
        /// </summary>
        public static PdfBrush Blue
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.Blue))
                    {
                        brush = brushCache[KnownColor.Blue] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.Blue);
                    }
                    return brush;
                }
                finally
                {
                    // Monitor is re-entrant for the owning thread, but nothing inside this block
                    // locks again, so a single Exit balances the single Enter.
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// BlueViolet is looked up by its boxed enum value; the key compares equal to the one
        /// CreateBrush stored because both box the same KnownColor member.
        /// </summary>
        public static PdfBrush BlueViolet
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.BlueViolet))
                    {
                        brush = brushCache[KnownColor.BlueViolet] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        // Only a miss reaches this line, so the Color lookup and brush
                        // construction happen once per color under normal use.
                        brush = CreateBrush(KnownColor.BlueViolet);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// Brown: if CreateBrush throws here, nothing is stored and the exception reaches the
        /// caller after the finally releases the lock, so the next read tries again.
        /// </summary>
        public static PdfBrush Brown
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.Brown))
                    {
                        // The dictionary is typed object to object, so the stored value has to be
                        // cast back; as gives null rather than an exception on a mismatch.
                        brush = brushCache[KnownColor.Brown] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.Brown);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// BurlyWood shares the one dictionary with every other color; its getter holds the lock
        /// only for the lookup and, on a miss, one brush construction.
        /// </summary>
        public static PdfBrush BurlyWood
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.BurlyWood))
                    {
                        brush = brushCache[KnownColor.BurlyWood] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        // Stores under KnownColor.BurlyWood before returning, so the next read of
                        // this property takes the cached branch.
                        brush = CreateBrush(KnownColor.BurlyWood);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// CadetBlue is built the first time this property is read and reused on every later read.
        /// </summary>
        public static PdfBrush CadetBlue
        {
            get
            {
                Dictionary<object, object> cache;
                // Assigning inside the Enter call both records the lock target in cache and passes
                // it; the finally block uses that local, not the field.
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.CadetBlue))
                    {
                        brush = brushCache[KnownColor.CadetBlue] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.CadetBlue);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// Chartreuse: lock, check for a cached PdfBrush, create on miss, release in finally.
        /// </summary>
        public static PdfBrush Chartreuse
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.Chartreuse))
                    {
                        // Reads the value stored by an earlier CreateBrush call for Chartreuse;
                        // under the lock it cannot be half-written by another thread.
                        brush = brushCache[KnownColor.Chartreuse] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.Chartreuse);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// Chocolate has a single cached brush; its first reader pays for Color.FromKnownColor and
        /// the PdfSolidBrush constructor, later readers only the lookup.
        /// </summary>
        public static PdfBrush Chocolate
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.Chocolate))
                    {
                        brush = brushCache[KnownColor.Chocolate] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.Chocolate);
                    }
                    return brush;
                }
                finally
                {
                    // Releasing here, not after the return, is what lets other color getters
                    // proceed once this one has its result.
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// Coral is fetched lazily; the getter never removes entries, so once stored the Coral
        /// brush stays for the life of the dictionary.
        /// </summary>
        public static PdfBrush Coral
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.Coral))
                    {
                        brush = brushCache[KnownColor.Coral] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        // Reached at most once per color in a run unless the entry is overwritten
                        // with a non-brush value elsewhere.
                        brush = CreateBrush(KnownColor.Coral);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// CornflowerBlue: two dictionary operations, ContainsKey then the indexer, both inside one
        /// lock so their results agree.
        /// </summary>
        public static PdfBrush CornflowerBlue
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.CornflowerBlue))
                    {
                        // The cast result is used directly; a stored PdfBrush is returned without
                        // being copied, so every caller shares that reference.
                        brush = brushCache[KnownColor.CornflowerBlue] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.CornflowerBlue);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// Cornsilk is created once under the lock; a second thread arriving during creation blocks
        /// on Monitor.Enter and then sees the stored brush.
        /// </summary>
        public static PdfBrush Cornsilk
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.Cornsilk))
                    {
                        brush = brushCache[KnownColor.Cornsilk] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.Cornsilk);
                    }
                    return brush;
                }
                finally
                {
                    // The finally guarantees the monitor count returns to zero for this thread
                    // whether the Cornsilk getter returns or throws.
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// Crimson uses the shared cache keyed by KnownColor.Crimson; callers should treat the
        /// returned brush as shared rather than private.
        /// </summary>
        public static PdfBrush Crimson
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.Crimson))
                    {
                        brush = brushCache[KnownColor.Crimson] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        // Same worked path as the other colors: empty cache, ContainsKey false,
                        // brush null, this call builds, stores and returns the Crimson brush.
                        brush = CreateBrush(KnownColor.Crimson);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// Cyan keeps a separate entry from Aqua because the enum members differ, so the two
        /// properties return different brush objects.
        /// </summary>
        public static PdfBrush Cyan
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.Cyan))
                    {
                        brush = brushCache[KnownColor.Cyan] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        // The lock is already held here, meeting CreateBrush's requirement that
                        // the dictionary write happen under the monitor.
                        brush = CreateBrush(KnownColor.Cyan);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// DarkBlue is served lazily; if the dictionary already holds it, no Color or brush is
        /// constructed during this read.
        /// </summary>
        public static PdfBrush DarkBlue
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.DarkBlue))
                    {
                        // Only valid because ContainsKey returned true just above; without that
                        // check, the indexer would throw for an absent key.
                        brush = brushCache[KnownColor.DarkBlue] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.DarkBlue);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// DarkCyan: the getter returns non-null in every non-throwing path, since a null lookup
        /// result is replaced by a newly created brush.
        /// </summary>
        public static PdfBrush DarkCyan
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.DarkCyan))
                    {
                        brush = brushCache[KnownColor.DarkCyan] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.DarkCyan);
                    }
                    return brush;
                }
                finally
                {
                    // Exiting on the captured local keeps Enter and Exit paired on one object;
                    // exiting a monitor not held would throw SynchronizationLockException.
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// DarkGoldenrod is keyed by its own enum value, so its entry is independent of Goldenrod
        /// and LightGoldenrodYellow.
        /// </summary>
        public static PdfBrush DarkGoldenrod
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.DarkGoldenrod))
                    {
                        brush = brushCache[KnownColor.DarkGoldenrod] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        // On a miss, builds the DarkGoldenrod brush and stores it before the lock
                        // is released, so no other thread can see the key missing afterwards.
                        brush = CreateBrush(KnownColor.DarkGoldenrod);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// DarkGray: lookup and optional creation happen atomically with respect to every other
        /// color getter in this class.
        /// </summary>
        public static PdfBrush DarkGray
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.DarkGray))
                    {
                        // A stored value that is not a PdfBrush casts to null here and is then
                        // replaced, so this getter never returns a value of another type.
                        brush = brushCache[KnownColor.DarkGray] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.DarkGray);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// DarkGreen is created only when first requested; colors never read never get a dictionary
        /// entry.
        /// </summary>
        public static PdfBrush DarkGreen
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.DarkGreen))
                    {
                        brush = brushCache[KnownColor.DarkGreen] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.DarkGreen);
                    }
                    return brush;
                }
                finally
                {
                    // Runs after the return expression is evaluated, so the DarkGreen brush is
                    // already chosen when the lock is released.
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// DarkKhaki shares the lock with all other getters; heavy concurrent first reads of
        /// different colors are therefore serialized, one construction at a time.
        /// </summary>
        public static PdfBrush DarkKhaki
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.DarkKhaki))
                    {
                        brush = brushCache[KnownColor.DarkKhaki] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        // Creates the DarkKhaki brush from Color.FromKnownColor and records it
                        // under the same key that the ContainsKey check above used.
                        brush = CreateBrush(KnownColor.DarkKhaki);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// DarkMagenta: one lock, one or two dictionary reads, at most one construction per call.
        /// </summary>
        public static PdfBrush DarkMagenta
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.DarkMagenta))
                    {
                        // The indexer returns object; the as cast recovers the PdfBrush reference
                        // without an exception on a type mismatch.
                        brush = brushCache[KnownColor.DarkMagenta] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.DarkMagenta);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// DarkOliveGreen is cached after first use; the same reference is handed to every later
        /// caller.
        /// </summary>
        public static PdfBrush DarkOliveGreen
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.DarkOliveGreen))
                    {
                        brush = brushCache[KnownColor.DarkOliveGreen] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        // A failure here leaves the DarkOliveGreen key absent, because the store
                        // in CreateBrush comes after construction, so the next read retries
                        // creation.
                        brush = CreateBrush(KnownColor.DarkOliveGreen);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// DarkOrange is resolved through the shared dictionary, with boxed-enum value equality
        /// making the lookup match the stored key.
        /// </summary>
        public static PdfBrush DarkOrange
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.DarkOrange))
                    {
                        brush = brushCache[KnownColor.DarkOrange] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.DarkOrange);
                    }
                    return brush;
                }
                finally
                {
                    // Without this finally, an exception from CreateBrush would leave the monitor
                    // held and block every later brush request on any thread.
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// DarkOrchid: standard lazy path, create on the first read and return the stored instance
        /// thereafter.
        /// </summary>
        public static PdfBrush DarkOrchid
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    // Checking existence before reading avoids KeyNotFoundException on the first
                    // DarkOrchid request, when the dictionary has no such key.
                    if (brushCache.ContainsKey(KnownColor.DarkOrchid))
                    {
                        brush = brushCache[KnownColor.DarkOrchid] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.DarkOrchid);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// DarkRed returns a shared instance; because the lookup, creation and store all happen
        /// inside the lock, two concurrent first reads cannot create two brushes.
        /// </summary>
        public static PdfBrush DarkRed
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.DarkRed))
                    {
                        brush = brushCache[KnownColor.DarkRed] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        // Example: thread A enters, misses, builds DarkRed and stores it; thread
                        // B, blocked on Enter meanwhile, then finds the key and returns A's brush.
                        brush = CreateBrush(KnownColor.DarkRed);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// DarkSalmon is looked up under the monitor because Dictionary is not synchronized and
        /// concurrent writes could corrupt it.
        /// </summary>
        public static PdfBrush DarkSalmon
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.DarkSalmon))
                    {
                        brush = brushCache[KnownColor.DarkSalmon] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        // Only runs when the lookup produced no PdfBrush, so a cached DarkSalmon
                        // brush is never rebuilt.
                        brush = CreateBrush(KnownColor.DarkSalmon);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// DarkSeaGreen: its brush is stored under KnownColor.DarkSeaGreen and reused by every
        /// later read of this property.
        /// </summary>
        public static PdfBrush DarkSeaGreen
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.DarkSeaGreen))
                    {
                        brush = brushCache[KnownColor.DarkSeaGreen] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.DarkSeaGreen);
                    }
                    return brush;
                }
                finally
                {
                    // Paired with the Enter above on the same local reference; moving Exit out of
                    // the finally would skip it whenever CreateBrush throws.
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// DarkSlateBlue gets a separate entry from SlateBlue and MediumSlateBlue because each enum
        /// member is its own key.
        /// </summary>
        public static PdfBrush DarkSlateBlue
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.DarkSlateBlue))
                    {
                        brush = brushCache[KnownColor.DarkSlateBlue] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        // Builds the DarkSlateBlue brush while still holding the lock, which
                        // CreateBrush relies on since it does not lock by itself.
                        brush = CreateBrush(KnownColor.DarkSlateBlue);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// DarkSlateGray is created once and then read back from the cache on each later call.
        /// </summary>
        public static PdfBrush DarkSlateGray
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.DarkSlateGray))
                    {
                        // Read happens only after ContainsKey confirmed the key; the cast then
                        // filters out any value that is not a PdfBrush.
                        brush = brushCache[KnownColor.DarkSlateGray] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.DarkSlateGray);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// DarkTurquoise: lookup or create under the dictionary's monitor, then release in the
        /// finally.
        /// </summary>
        public static PdfBrush DarkTurquoise
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.DarkTurquoise))
                    {
                        brush = brushCache[KnownColor.DarkTurquoise] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.DarkTurquoise);
                    }
                    return brush;
                }
                finally
                {
                    // Releasing here lets the next queued getter, for any color, acquire the
                    // dictionary.
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// DarkViolet is produced lazily and shared; the getter never hands out a second instance
        /// while the entry holds a PdfBrush.
        /// </summary>
        public static PdfBrush DarkViolet
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.DarkViolet))
                    {
                        brush = brushCache[KnownColor.DarkViolet] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        // On first access the stored value is missing, so the DarkViolet brush is
                        // built here and written into the dictionary.
                        brush = CreateBrush(KnownColor.DarkViolet);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// DeepPink: the getter result is either the cached PdfBrush or a new one that CreateBrush
        /// has just stored.
        /// </summary>
        public static PdfBrush DeepPink
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.DeepPink))
                    {
                        // The stored DeepPink value is returned by reference; nothing here clones
                        // it.
                        brush = brushCache[KnownColor.DeepPink] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.DeepPink);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// DeepSkyBlue is keyed separately from SkyBlue and LightSkyBlue, so each of these
        /// properties owns its own cached brush.
        /// </summary>
        public static PdfBrush DeepSkyBlue
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.DeepSkyBlue))
                    {
                        brush = brushCache[KnownColor.DeepSkyBlue] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        // A miss for DeepSkyBlue goes through CreateBrush, which both stores and
                        // returns the instance, saving a second lookup.
                        brush = CreateBrush(KnownColor.DeepSkyBlue);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// DimGray: first read builds the brush, later reads return the same reference from the
        /// dictionary.
        /// </summary>
        public static PdfBrush DimGray
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.DimGray))
                    {
                        brush = brushCache[KnownColor.DimGray] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.DimGray);
                    }
                    return brush;
                }
                finally
                {
                    // The lock is held across construction on a miss, so other getters wait for
                    // DimGray's brush to be built and stored.
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// DodgerBlue follows the guarded lookup; nothing is allocated on a cache hit.
        /// </summary>
        public static PdfBrush DodgerBlue
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    // The KnownColor value is boxed to an object for this call; the boxed value
                    // equals the key stored earlier because enum equality compares the underlying
                    // value.
                    if (brushCache.ContainsKey(KnownColor.DodgerBlue))
                    {
                        brush = brushCache[KnownColor.DodgerBlue] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.DodgerBlue);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// Firebrick is served from the shared cache after its first request.
        /// </summary>
        public static PdfBrush Firebrick
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.Firebrick))
                    {
                        brush = brushCache[KnownColor.Firebrick] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        // Creates and records the Firebrick brush on a miss; an exception here
                        // propagates after the finally has released the lock.
                        brush = CreateBrush(KnownColor.Firebrick);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// FloralWhite: same lazy-creation contract, a single stored brush reused for every caller.
        /// </summary>
        public static PdfBrush FloralWhite
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.FloralWhite))
                    {
                        brush = brushCache[KnownColor.FloralWhite] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.FloralWhite);
                    }
                    return brush;
                }
                finally
                {
                    // Exits the same object that was entered, recorded in the cache local before
                    // the try began.
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// ForestGreen is built only once the property is first read; until then no entry exists
        /// for it.
        /// </summary>
        public static PdfBrush ForestGreen
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.ForestGreen))
                    {
                        // With the lock held, this read sees exactly the state ContainsKey just
                        // reported for ForestGreen.
                        brush = brushCache[KnownColor.ForestGreen] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.ForestGreen);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// Fuchsia keeps its own entry apart from Magenta, since the keys are different enum
        /// members even where the color matches.
        /// </summary>
        public static PdfBrush Fuchsia
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.Fuchsia))
                    {
                        brush = brushCache[KnownColor.Fuchsia] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        // First Fuchsia read lands here and stores the brush under
                        // KnownColor.Fuchsia, not under Magenta's key.
                        brush = CreateBrush(KnownColor.Fuchsia);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// Gainsboro is fetched lazily through the shared dictionary under its monitor.
        /// </summary>
        public static PdfBrush Gainsboro
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.Gainsboro))
                    {
                        brush = brushCache[KnownColor.Gainsboro] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.Gainsboro);
                    }
                    return brush;
                }
                finally
                {
                    // Lock release for the Gainsboro getter; it runs whether the try block
                    // returned or threw.
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// GhostWhite: cached after first use, with the same reference returned to every caller.
        /// </summary>
        public static PdfBrush GhostWhite
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.GhostWhite))
                    {
                        brush = brushCache[KnownColor.GhostWhite] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        // Builds the GhostWhite brush only when no PdfBrush is stored for it, so a
                        // cached entry is never replaced by this line.
                        brush = CreateBrush(KnownColor.GhostWhite);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// Gold is independent of Goldenrod, DarkGoldenrod and the other gold-named members, since
        /// each property locks, looks up and creates only its own key.
        /// </summary>
        public static PdfBrush Gold
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.Gold))
                    {
                        // Example: after one earlier Gold read, ContainsKey is true, this cast
                        // returns the stored brush, the null test fails and the same object is
                        // returned.
                        brush = brushCache[KnownColor.Gold] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.Gold);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// Goldenrod is built on demand and then reused from the dictionary.
        /// </summary>
        public static PdfBrush Goldenrod
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.Goldenrod))
                    {
                        brush = brushCache[KnownColor.Goldenrod] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.Goldenrod);
                    }
                    return brush;
                }
                finally
                {
                    // Balancing Exit for the Goldenrod getter's Enter; every getter needs exactly
                    // one per Enter or the monitor stays owned.
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// Gray: the first call allocates the brush, and every later call returns that stored
        /// reference.
        /// </summary>
        public static PdfBrush Gray
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.Gray))
                    {
                        brush = brushCache[KnownColor.Gray] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        // Runs under the lock on a Gray miss; the resulting brush is stored before
                        // any other thread can look for it.
                        brush = CreateBrush(KnownColor.Gray);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// Green is keyed by KnownColor.Green, separate from Lime, LimeGreen and the other
        /// green-named members.
        /// </summary>
        public static PdfBrush Green
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.Green))
                    {
                        // The indexer read is reached only for an existing key, so it cannot throw
                        // KeyNotFoundException here.
                        brush = brushCache[KnownColor.Green] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.Green);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// GreenYellow: lazy creation on miss, cached reuse on hit, all inside the dictionary's
        /// monitor.
        /// </summary>
        public static PdfBrush GreenYellow
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.GreenYellow))
                    {
                        brush = brushCache[KnownColor.GreenYellow] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.GreenYellow);
                    }
                    return brush;
                }
                finally
                {
                    // Without this release, the first exception during GreenYellow creation would
                    // block every later color request on every thread.
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// Honeydew is served from the single shared dictionary after its first read.
        /// </summary>
        public static PdfBrush Honeydew
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.Honeydew))
                    {
                        brush = brushCache[KnownColor.Honeydew] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        // Stores and returns the Honeydew brush; later reads go through the cached
                        // branch instead.
                        brush = CreateBrush(KnownColor.Honeydew);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// HotPink: the lookup, the optional creation and the return all happen while holding the
        /// dictionary's monitor.
        /// </summary>
        public static PdfBrush HotPink
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.HotPink))
                    {
                        // A cached HotPink brush is returned as the same reference that was
                        // stored, not as a new object.
                        brush = brushCache[KnownColor.HotPink] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.HotPink);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// IndianRed is created once per dictionary and reused by every later caller.
        /// </summary>
        public static PdfBrush IndianRed
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.IndianRed))
                    {
                        brush = brushCache[KnownColor.IndianRed] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.IndianRed);
                    }
                    return brush;
                }
                finally
                {
                    // The captured local makes the release target the dictionary locked above, not
                    // whatever the field holds at this moment.
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// Indigo follows the same lookup-or-create sequence; a read for another color waits while
        /// this one holds the lock.
        /// </summary>
        public static PdfBrush Indigo
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.Indigo))
                    {
                        brush = brushCache[KnownColor.Indigo] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        // Reached only on a miss for Indigo; the call allocates a new
                        // PdfSolidBrush and writes it into brushCache.
                        brush = CreateBrush(KnownColor.Indigo);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// Ivory: on first use its brush is built from the KnownColor and cached under that key.
        /// </summary>
        public static PdfBrush Ivory
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.Ivory))
                    {
                        // The cast guards against a non-brush value under the Ivory key; such a
                        // value becomes null and is replaced below.
                        brush = brushCache[KnownColor.Ivory] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.Ivory);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// Khaki is independent of DarkKhaki; each has its own key and its own brush instance.
        /// </summary>
        public static PdfBrush Khaki
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.Khaki))
                    {
                        brush = brushCache[KnownColor.Khaki] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.Khaki);
                    }
                    return brush;
                }
                finally
                {
                    // Lock release after the Khaki lookup; it also runs when the Color or brush
                    // construction throws.
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// Lavender: lazily created, stored once, then returned by reference on every later read.
        /// </summary>
        public static PdfBrush Lavender
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.Lavender))
                    {
                        brush = brushCache[KnownColor.Lavender] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        // First Lavender request builds and stores the brush while other getters
                        // wait on the monitor.
                        brush = CreateBrush(KnownColor.Lavender);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// LavenderBlush gets an entry distinct from Lavender, because KnownColor.LavenderBlush is
        /// a separate key.
        /// </summary>
        public static PdfBrush LavenderBlush
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.LavenderBlush))
                    {
                        // This value was written by an earlier CreateBrush call for LavenderBlush,
                        // under the same lock that guards this read.
                        brush = brushCache[KnownColor.LavenderBlush] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.LavenderBlush);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// LawnGreen is created on demand; reading the property is the only thing that adds its
        /// entry.
        /// </summary>
        public static PdfBrush LawnGreen
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.LawnGreen))
                    {
                        brush = brushCache[KnownColor.LawnGreen] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.LawnGreen);
                    }
                    return brush;
                }
                finally
                {
                    // Exits the monitor on the dictionary; this keeps lock ownership bounded to
                    // this getter.
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// LemonChiffon: cache hit returns the stored brush; a miss builds one and stores it before
        /// returning.
        /// </summary>
        public static PdfBrush LemonChiffon
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.LemonChiffon))
                    {
                        brush = brushCache[KnownColor.LemonChiffon] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        // An exception from this construction leaves LemonChiffon uncached, so the
                        // next read repeats the attempt.
                        brush = CreateBrush(KnownColor.LemonChiffon);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// LightBlue is separate from Blue and LightSteelBlue, each keyed by its own enum member.
        /// </summary>
        public static PdfBrush LightBlue
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.LightBlue))
                    {
                        // Safe from KeyNotFoundException only because of the ContainsKey test
                        // above; reordering these two would break first reads.
                        brush = brushCache[KnownColor.LightBlue] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.LightBlue);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// LightCoral is cached after first use and shared among callers.
        /// </summary>
        public static PdfBrush LightCoral
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.LightCoral))
                    {
                        brush = brushCache[KnownColor.LightCoral] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.LightCoral);
                    }
                    return brush;
                }
                finally
                {
                    // Releases the lock whether the LightCoral brush came from the cache or was
                    // just created.
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// LightCyan: the single cached brush for this key is returned on every call after the
        /// first.
        /// </summary>
        public static PdfBrush LightCyan
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.LightCyan))
                    {
                        brush = brushCache[KnownColor.LightCyan] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        // Builds LightCyan's brush on a miss; CreateBrush's write is covered by
                        // the lock taken at the top of this getter.
                        brush = CreateBrush(KnownColor.LightCyan);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// LightGoldenrodYellow is keyed by its own long enum name and cached like every other
        /// color.
        /// </summary>
        public static PdfBrush LightGoldenrodYellow
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.LightGoldenrodYellow))
                    {
                        // A stored PdfBrush is returned unchanged; a stored null or other type
                        // casts to null and is rebuilt.
                        brush = brushCache[KnownColor.LightGoldenrodYellow] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.LightGoldenrodYellow);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// LightGray is lazily created and then reused from the cache.
        /// </summary>
        public static PdfBrush LightGray
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.LightGray))
                    {
                        brush = brushCache[KnownColor.LightGray] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.LightGray);
                    }
                    return brush;
                }
                finally
                {
                    // Exit mirrors the Enter above on the captured dictionary, releasing it for
                    // every other getter.
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// LightGreen: lookup under lock, construction only on a miss, reuse afterwards.
        /// </summary>
        public static PdfBrush LightGreen
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.LightGreen))
                    {
                        brush = brushCache[KnownColor.LightGreen] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        // After this runs once, the LightGreen key maps to a PdfBrush and later
                        // reads skip this branch.
                        brush = CreateBrush(KnownColor.LightGreen);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// LightPink is served from its own dictionary entry, separate from Pink and HotPink.
        /// </summary>
        public static PdfBrush LightPink
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.LightPink))
                    {
                        // Read under the same lock as ContainsKey, so another thread cannot remove
                        // or replace the LightPink entry between the two calls.
                        brush = brushCache[KnownColor.LightPink] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.LightPink);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// LightSalmon is constructed on first read and reused on all later reads.
        /// </summary>
        public static PdfBrush LightSalmon
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.LightSalmon))
                    {
                        brush = brushCache[KnownColor.LightSalmon] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.LightSalmon);
                    }
                    return brush;
                }
                finally
                {
                    // The finally hands the monitor back even if the LightSalmon getter fails
                    // halfway through creation.
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// LightSeaGreen: lazy, cached, and returned as a shared reference.
        /// </summary>
        public static PdfBrush LightSeaGreen
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.LightSeaGreen))
                    {
                        brush = brushCache[KnownColor.LightSeaGreen] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        // Example: an empty cache means ContainsKey returns false, brush stays
                        // null and this call adds the LightSeaGreen entry, so the count grows by
                        // one.
                        brush = CreateBrush(KnownColor.LightSeaGreen);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// LightSkyBlue has an entry distinct from SkyBlue and DeepSkyBlue.
        /// </summary>
        public static PdfBrush LightSkyBlue
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.LightSkyBlue))
                    {
                        // Cast back from object; the getter's return type is PdfBrush, so a value
                        // of any other type must not pass through.
                        brush = brushCache[KnownColor.LightSkyBlue] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.LightSkyBlue);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// LightSlateGray is created once under the lock and served from the dictionary afterwards.
        /// </summary>
        public static PdfBrush LightSlateGray
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.LightSlateGray))
                    {
                        brush = brushCache[KnownColor.LightSlateGray] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.LightSlateGray);
                    }
                    return brush;
                }
                finally
                {
                    // Releasing here after the return expression has been evaluated means the
                    // caller receives the brush with the lock already free.
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// LightSteelBlue: one cached brush per key, built on the first read.
        /// </summary>
        public static PdfBrush LightSteelBlue
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.LightSteelBlue))
                    {
                        brush = brushCache[KnownColor.LightSteelBlue] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        // Runs only when no usable brush is stored for LightSteelBlue; the call
                        // both writes the dictionary and provides the return value.
                        brush = CreateBrush(KnownColor.LightSteelBlue);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// LightYellow is looked up by its boxed enum key and created lazily if absent.
        /// </summary>
        public static PdfBrush LightYellow
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.LightYellow))
                    {
                        // Returns the reference stored earlier for LightYellow; repeated calls
                        // observe the same object.
                        brush = brushCache[KnownColor.LightYellow] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.LightYellow);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// Lime is keyed separately from LimeGreen and Green, so each has its own brush.
        /// </summary>
        public static PdfBrush Lime
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.Lime))
                    {
                        brush = brushCache[KnownColor.Lime] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.Lime);
                    }
                    return brush;
                }
                finally
                {
                    // Monitor release for the Lime getter, paired with the Enter on the same
                    // captured dictionary.
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// LimeGreen: created on first request, then read from the cache.
        /// </summary>
        public static PdfBrush LimeGreen
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.LimeGreen))
                    {
                        brush = brushCache[KnownColor.LimeGreen] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        // Builds and stores the LimeGreen brush while the lock is held, so no
                        // second instance can be created by a racing reader.
                        brush = CreateBrush(KnownColor.LimeGreen);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// Linen is lazily created and shared by every caller.
        /// </summary>
        public static PdfBrush Linen
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.Linen))
                    {
                        // Only reached after ContainsKey found the Linen key; the cast then
                        // ensures the value really is a PdfBrush.
                        brush = brushCache[KnownColor.Linen] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.Linen);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// Magenta keeps its own entry separate from Fuchsia, so the two properties return
        /// different instances.
        /// </summary>
        public static PdfBrush Magenta
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.Magenta))
                    {
                        brush = brushCache[KnownColor.Magenta] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        // Creates Magenta's brush under its own key; an existing Fuchsia entry is
                        // not consulted.
                        brush = CreateBrush(KnownColor.Magenta);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// Maroon: first read builds and caches the brush, later reads return that object.
        /// </summary>
        public static PdfBrush Maroon
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.Maroon))
                    {
                        brush = brushCache[KnownColor.Maroon] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.Maroon);
                    }
                    return brush;
                }
                finally
                {
                    // Without the finally, a failed Maroon creation would leave the dictionary
                    // locked for the rest of the process.
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// MediumAquamarine has an entry separate from Aquamarine; the Medium prefix is part of the
        /// distinct enum member.
        /// </summary>
        public static PdfBrush MediumAquamarine
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.MediumAquamarine))
                    {
                        // The stored MediumAquamarine value is retrieved under the lock and cast
                        // back from object.
                        brush = brushCache[KnownColor.MediumAquamarine] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.MediumAquamarine);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// MediumBlue is cached on first use and returned by reference thereafter.
        /// </summary>
        public static PdfBrush MediumBlue
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.MediumBlue))
                    {
                        brush = brushCache[KnownColor.MediumBlue] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        // On a MediumBlue miss, this builds the brush and records it before the
                        // lock is given up.
                        brush = CreateBrush(KnownColor.MediumBlue);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// MediumOrchid: the same guarded lookup, independent of the Orchid and DarkOrchid entries.
        /// </summary>
        public static PdfBrush MediumOrchid
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.MediumOrchid))
                    {
                        brush = brushCache[KnownColor.MediumOrchid] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.MediumOrchid);
                    }
                    return brush;
                }
                finally
                {
                    // Releases the dictionary monitor after the MediumOrchid getter finishes, on
                    // success or failure.
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// MediumPurple is created lazily and shared through the dictionary.
        /// </summary>
        public static PdfBrush MediumPurple
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.MediumPurple))
                    {
                        // The cast turns an unexpected value type into null rather than an
                        // InvalidCastException, which routes to creation below.
                        brush = brushCache[KnownColor.MediumPurple] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.MediumPurple);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// MediumSeaGreen is keyed apart from SeaGreen, LightSeaGreen and DarkSeaGreen.
        /// </summary>
        public static PdfBrush MediumSeaGreen
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.MediumSeaGreen))
                    {
                        brush = brushCache[KnownColor.MediumSeaGreen] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        // First MediumSeaGreen read builds its brush here; the stored entry serves
                        // every later read.
                        brush = CreateBrush(KnownColor.MediumSeaGreen);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// MediumSlateBlue: one brush per key, created under the lock only when missing.
        /// </summary>
        public static PdfBrush MediumSlateBlue
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.MediumSlateBlue))
                    {
                        brush = brushCache[KnownColor.MediumSlateBlue] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.MediumSlateBlue);
                    }
                    return brush;
                }
                finally
                {
                    // Exit on the captured local, so the monitor released is the one taken at the
                    // top of this getter.
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// MediumSpringGreen is cached separately from SpringGreen.
        /// </summary>
        public static PdfBrush MediumSpringGreen
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.MediumSpringGreen))
                    {
                        // Reads the MediumSpringGreen entry while holding the lock, which
                        // Dictionary needs because it has no internal synchronization.
                        brush = brushCache[KnownColor.MediumSpringGreen] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.MediumSpringGreen);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// MediumTurquoise is created on demand and reused afterwards.
        /// </summary>
        public static PdfBrush MediumTurquoise
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.MediumTurquoise))
                    {
                        brush = brushCache[KnownColor.MediumTurquoise] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        // A miss leads here; after CreateBrush stores the brush, the
                        // MediumTurquoise key is present for every later reader.
                        brush = CreateBrush(KnownColor.MediumTurquoise);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// MediumVioletRed has its own key, separate from PaleVioletRed.
        /// </summary>
        public static PdfBrush MediumVioletRed
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.MediumVioletRed))
                    {
                        brush = brushCache[KnownColor.MediumVioletRed] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.MediumVioletRed);
                    }
                    return brush;
                }
                finally
                {
                    // The finally keeps the lock scoped to this getter even if constructing the
                    // MediumVioletRed brush throws.
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// MidnightBlue: lazily built and shared among all callers.
        /// </summary>
        public static PdfBrush MidnightBlue
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.MidnightBlue))
                    {
                        // Example: a second MidnightBlue read finds the key, casts the stored
                        // brush here, skips creation and returns the same object as the first
                        // read.
                        brush = brushCache[KnownColor.MidnightBlue] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.MidnightBlue);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// MintCream is cached on first access.
        /// </summary>
        public static PdfBrush MintCream
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.MintCream))
                    {
                        brush = brushCache[KnownColor.MintCream] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        // Construction for MintCream happens here at most once under normal use,
                        // because the stored entry then satisfies later lookups.
                        brush = CreateBrush(KnownColor.MintCream);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// MistyRose: guarded lookup and lazy creation on the shared dictionary.
        /// </summary>
        public static PdfBrush MistyRose
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.MistyRose))
                    {
                        brush = brushCache[KnownColor.MistyRose] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.MistyRose);
                    }
                    return brush;
                }
                finally
                {
                    // Releases the lock for MistyRose; other getters blocked on Monitor.Enter may
                    // then proceed.
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// Moccasin is built once and served from the cache afterwards.
        /// </summary>
        public static PdfBrush Moccasin
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.Moccasin))
                    {
                        // The value under Moccasin is cast to PdfBrush; a matching value skips
                        // creation entirely.
                        brush = brushCache[KnownColor.Moccasin] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.Moccasin);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// NavajoWhite has its own cache entry and shared instance.
        /// </summary>
        public static PdfBrush NavajoWhite
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.NavajoWhite))
                    {
                        brush = brushCache[KnownColor.NavajoWhite] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        // Builds the NavajoWhite brush while holding the lock, so the dictionary
                        // write cannot overlap another getter's write.
                        brush = CreateBrush(KnownColor.NavajoWhite);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// Navy: first read creates, later reads return the cached reference.
        /// </summary>
        public static PdfBrush Navy
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.Navy))
                    {
                        brush = brushCache[KnownColor.Navy] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.Navy);
                    }
                    return brush;
                }
                finally
                {
                    // Paired with Enter on the same captured object; a mismatch would throw
                    // SynchronizationLockException.
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// OldLace is created on demand and stored under its enum key.
        /// </summary>
        public static PdfBrush OldLace
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.OldLace))
                    {
                        // Read only after the existence check, with the lock ensuring the OldLace
                        // entry cannot vanish in between.
                        brush = brushCache[KnownColor.OldLace] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.OldLace);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// Olive is independent of OliveDrab and DarkOliveGreen; each key holds its own brush.
        /// </summary>
        public static PdfBrush Olive
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.Olive))
                    {
                        brush = brushCache[KnownColor.Olive] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        // On the first Olive read this creates the brush and adds the key, so the
                        // following reads find it.
                        brush = CreateBrush(KnownColor.Olive);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// OliveDrab: lazy creation and cached reuse under the dictionary's monitor.
        /// </summary>
        public static PdfBrush OliveDrab
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.OliveDrab))
                    {
                        brush = brushCache[KnownColor.OliveDrab] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.OliveDrab);
                    }
                    return brush;
                }
                finally
                {
                    // The finally releases the monitor for OliveDrab regardless of which branch
                    // produced the brush.
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// Orange is keyed separately from DarkOrange and OrangeRed.
        /// </summary>
        public static PdfBrush Orange
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.Orange))
                    {
                        // Fetches the cached Orange brush; the as cast yields null only if the
                        // stored value is not a PdfBrush.
                        brush = brushCache[KnownColor.Orange] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.Orange);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// OrangeRed is built the first time it is requested and reused after that.
        /// </summary>
        public static PdfBrush OrangeRed
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.OrangeRed))
                    {
                        brush = brushCache[KnownColor.OrangeRed] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        // Adds the OrangeRed entry on a miss; the lock held since the top of the
                        // getter covers this write.
                        brush = CreateBrush(KnownColor.OrangeRed);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// Orchid: one stored brush, returned to every caller once created.
        /// </summary>
        public static PdfBrush Orchid
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.Orchid))
                    {
                        brush = brushCache[KnownColor.Orchid] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.Orchid);
                    }
                    return brush;
                }
                finally
                {
                    // Releases the dictionary lock taken for the Orchid lookup, including on the
                    // exception path.
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// PaleGoldenrod has its own key distinct from the other goldenrod members.
        /// </summary>
        public static PdfBrush PaleGoldenrod
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.PaleGoldenrod))
                    {
                        // The stored PaleGoldenrod value is retrieved and cast; no construction
                        // happens on this path.
                        brush = brushCache[KnownColor.PaleGoldenrod] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.PaleGoldenrod);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// PaleGreen is cached lazily, with a single shared instance.
        /// </summary>
        public static PdfBrush PaleGreen
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.PaleGreen))
                    {
                        brush = brushCache[KnownColor.PaleGreen] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        // A PaleGreen miss builds the brush here; if that throws, nothing is
                        // stored and the lock is still released.
                        brush = CreateBrush(KnownColor.PaleGreen);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// PaleTurquoise: guarded lookup, lazy construction, reuse.
        /// </summary>
        public static PdfBrush PaleTurquoise
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.PaleTurquoise))
                    {
                        brush = brushCache[KnownColor.PaleTurquoise] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.PaleTurquoise);
                    }
                    return brush;
                }
                finally
                {
                    // Exit on the same object used for Enter; this restores access for waiting
                    // threads.
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// PaleVioletRed keeps a separate entry from MediumVioletRed.
        /// </summary>
        public static PdfBrush PaleVioletRed
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.PaleVioletRed))
                    {
                        // Under the lock, the value read here is exactly the one whose key
                        // ContainsKey just reported.
                        brush = brushCache[KnownColor.PaleVioletRed] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.PaleVioletRed);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// PapayaWhip is created when first requested and then served from the cache.
        /// </summary>
        public static PdfBrush PapayaWhip
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.PapayaWhip))
                    {
                        brush = brushCache[KnownColor.PapayaWhip] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        // Creates the PapayaWhip brush only when no PdfBrush was found, so an
                        // existing instance is never replaced.
                        brush = CreateBrush(KnownColor.PapayaWhip);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// PeachPuff: cached brush per key, created inside the lock on the first read.
        /// </summary>
        public static PdfBrush PeachPuff
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.PeachPuff))
                    {
                        brush = brushCache[KnownColor.PeachPuff] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.PeachPuff);
                    }
                    return brush;
                }
                finally
                {
                    // The finally block releases the lock for PeachPuff even if the return path is
                    // skipped by an exception.
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// Peru is produced lazily and shared; later callers get the same reference as the first.
        /// </summary>
        public static PdfBrush Peru
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.Peru))
                    {
                        // Casts the stored Peru value back from object; a matching type returns it
                        // directly.
                        brush = brushCache[KnownColor.Peru] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.Peru);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// Pink is keyed apart from LightPink, HotPink and DeepPink.
        /// </summary>
        public static PdfBrush Pink
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.Pink))
                    {
                        brush = brushCache[KnownColor.Pink] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        // Builds Pink's brush on a miss; CreateBrush records it under
                        // KnownColor.Pink before returning.
                        brush = CreateBrush(KnownColor.Pink);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// Plum: first read constructs the brush, later reads reuse it.
        /// </summary>
        public static PdfBrush Plum
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.Plum))
                    {
                        brush = brushCache[KnownColor.Plum] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.Plum);
                    }
                    return brush;
                }
                finally
                {
                    // Releasing after the Plum lookup lets other color getters take the
                    // dictionary.
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// PowderBlue is cached on first use and returned by reference after that.
        /// </summary>
        public static PdfBrush PowderBlue
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.PowderBlue))
                    {
                        // The PowderBlue entry is read only when present, so the indexer cannot
                        // throw for a missing key.
                        brush = brushCache[KnownColor.PowderBlue] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.PowderBlue);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// Purple has its own entry, separate from MediumPurple.
        /// </summary>
        public static PdfBrush Purple
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.Purple))
                    {
                        brush = brushCache[KnownColor.Purple] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        // On a Purple miss, this call allocates, stores and returns the brush in
                        // one step.
                        brush = CreateBrush(KnownColor.Purple);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// Red is independent of DarkRed, IndianRed and OrangeRed; each property touches only its
        /// own key.
        /// </summary>
        public static PdfBrush Red
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.Red))
                    {
                        brush = brushCache[KnownColor.Red] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.Red);
                    }
                    return brush;
                }
                finally
                {
                    // Releases the lock held during the Red lookup; it runs on both the normal and
                    // exception paths.
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// RosyBrown: lazy creation, cached afterwards, shared among callers.
        /// </summary>
        public static PdfBrush RosyBrown
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.RosyBrown))
                    {
                        // Reads and casts the stored RosyBrown value; a PdfBrush found here is
                        // returned without any construction.
                        brush = brushCache[KnownColor.RosyBrown] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.RosyBrown);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// RoyalBlue is built on the first read and reused thereafter.
        /// </summary>
        public static PdfBrush RoyalBlue
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.RoyalBlue))
                    {
                        brush = brushCache[KnownColor.RoyalBlue] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        // Reached only on a RoyalBlue miss; the new brush is stored before the
                        // lock is released.
                        brush = CreateBrush(KnownColor.RoyalBlue);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// SaddleBrown has its own key and brush instance.
        /// </summary>
        public static PdfBrush SaddleBrown
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.SaddleBrown))
                    {
                        brush = brushCache[KnownColor.SaddleBrown] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.SaddleBrown);
                    }
                    return brush;
                }
                finally
                {
                    // Exit paired with the Enter on the captured dictionary for the SaddleBrown
                    // getter.
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// Salmon: independent of LightSalmon and DarkSalmon, created lazily under the shared lock.
        /// </summary>
        public static PdfBrush Salmon
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.Salmon))
                    {
                        // The cast recovers the Salmon brush from the object-typed dictionary
                        // value.
                        brush = brushCache[KnownColor.Salmon] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.Salmon);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// SandyBrown is cached after its first request.
        /// </summary>
        public static PdfBrush SandyBrown
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.SandyBrown))
                    {
                        brush = brushCache[KnownColor.SandyBrown] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        // Creates SandyBrown's brush under the lock and stores it, so concurrent
                        // first reads end up with one instance.
                        brush = CreateBrush(KnownColor.SandyBrown);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// SeaGreen: its own key, separate from the Light, Medium and Dark sea greens.
        /// </summary>
        public static PdfBrush SeaGreen
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.SeaGreen))
                    {
                        brush = brushCache[KnownColor.SeaGreen] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.SeaGreen);
                    }
                    return brush;
                }
                finally
                {
                    // Lock release for SeaGreen; other threads waiting on Monitor.Enter can then
                    // run their lookups.
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// SeaShell is created on first use and reused after that.
        /// </summary>
        public static PdfBrush SeaShell
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.SeaShell))
                    {
                        // Read under the lock only after confirming the SeaShell key exists.
                        brush = brushCache[KnownColor.SeaShell] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.SeaShell);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// Sienna: lazily constructed and shared by reference among callers.
        /// </summary>
        public static PdfBrush Sienna
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.Sienna))
                    {
                        brush = brushCache[KnownColor.Sienna] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        // Builds the Sienna brush only when no PdfBrush is stored for it; the
                        // stored one serves every later call.
                        brush = CreateBrush(KnownColor.Sienna);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// Silver is keyed by its own enum member and cached once created.
        /// </summary>
        public static PdfBrush Silver
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.Silver))
                    {
                        brush = brushCache[KnownColor.Silver] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.Silver);
                    }
                    return brush;
                }
                finally
                {
                    // Releases the monitor after the Silver lookup, whether it returned or threw.
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// SkyBlue has an entry distinct from LightSkyBlue and DeepSkyBlue.
        /// </summary>
        public static PdfBrush SkyBlue
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.SkyBlue))
                    {
                        // Returns the stored SkyBlue brush when the cast succeeds; a null result
                        // falls through to creation.
                        brush = brushCache[KnownColor.SkyBlue] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.SkyBlue);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// SlateBlue: lazy creation, independent of the Medium and Dark slate blues.
        /// </summary>
        public static PdfBrush SlateBlue
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.SlateBlue))
                    {
                        brush = brushCache[KnownColor.SlateBlue] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        // First SlateBlue read builds and stores its brush while other getters
                        // wait on the lock.
                        brush = CreateBrush(KnownColor.SlateBlue);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// SlateGray is cached separately from LightSlateGray and DarkSlateGray.
        /// </summary>
        public static PdfBrush SlateGray
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.SlateGray))
                    {
                        brush = brushCache[KnownColor.SlateGray] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.SlateGray);
                    }
                    return brush;
                }
                finally
                {
                    // Releases the lock for SlateGray; a missed release would stall every later
                    // brush lookup.
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// Snow: one brush per key, created on first read.
        /// </summary>
        public static PdfBrush Snow
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.Snow))
                    {
                        // The Snow value is read under the lock and cast back to PdfBrush.
                        brush = brushCache[KnownColor.Snow] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.Snow);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// SpringGreen has its own entry, separate from MediumSpringGreen.
        /// </summary>
        public static PdfBrush SpringGreen
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.SpringGreen))
                    {
                        brush = brushCache[KnownColor.SpringGreen] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        // On a SpringGreen miss, builds and stores the brush; subsequent reads
                        // take the cached branch.
                        brush = CreateBrush(KnownColor.SpringGreen);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// SteelBlue is created lazily and shared thereafter.
        /// </summary>
        public static PdfBrush SteelBlue
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.SteelBlue))
                    {
                        brush = brushCache[KnownColor.SteelBlue] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.SteelBlue);
                    }
                    return brush;
                }
                finally
                {
                    // The finally releases the lock taken for SteelBlue on every exit path.
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// Tan: cached after the first read, returned by reference afterwards.
        /// </summary>
        public static PdfBrush Tan
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.Tan))
                    {
                        // Fetches Tan's stored brush; the as cast keeps a wrongly typed value from
                        // being returned.
                        brush = brushCache[KnownColor.Tan] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.Tan);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// Teal is created on first request and shared by every later caller.
        /// </summary>
        public static PdfBrush Teal
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.Teal))
                    {
                        brush = brushCache[KnownColor.Teal] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        // Creates the Teal brush under the held lock; the entry is added only if
                        // construction succeeds.
                        brush = CreateBrush(KnownColor.Teal);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// Thistle follows the same lookup-or-create sequence on its own key.
        /// </summary>
        public static PdfBrush Thistle
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.Thistle))
                    {
                        brush = brushCache[KnownColor.Thistle] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.Thistle);
                    }
                    return brush;
                }
                finally
                {
                    // Releases the dictionary monitor for the Thistle getter.
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// Tomato: lazily built and reused from the dictionary.
        /// </summary>
        public static PdfBrush Tomato
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.Tomato))
                    {
                        // The stored Tomato value is read only after ContainsKey confirms the key,
                        // all under one lock.
                        brush = brushCache[KnownColor.Tomato] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.Tomato);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// Transparent is cached like every other named color; its Color has an alpha of zero, and
        /// how PdfSolidBrush renders that is decided there, not here.
        /// </summary>
        public static PdfBrush Transparent
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.Transparent))
                    {
                        brush = brushCache[KnownColor.Transparent] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        // First Transparent read builds the brush from the zero-alpha Color and
                        // stores it like any other color.
                        brush = CreateBrush(KnownColor.Transparent);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// Turquoise has its own key, separate from the Pale, Medium and Dark turquoises.
        /// </summary>
        public static PdfBrush Turquoise
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.Turquoise))
                    {
                        brush = brushCache[KnownColor.Turquoise] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.Turquoise);
                    }
                    return brush;
                }
                finally
                {
                    // Lock release for Turquoise, executed whether the lookup hit, missed or
                    // threw.
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// Violet is independent of DarkViolet, BlueViolet and the violet-red members.
        /// </summary>
        public static PdfBrush Violet
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.Violet))
                    {
                        // Casts the stored Violet value back to PdfBrush; a match skips creation.
                        brush = brushCache[KnownColor.Violet] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.Violet);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// Wheat: one cached instance, built the first time this property is read.
        /// </summary>
        public static PdfBrush Wheat
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.Wheat))
                    {
                        brush = brushCache[KnownColor.Wheat] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        // A Wheat miss leads here; the brush is created and stored under the lock.
                        brush = CreateBrush(KnownColor.Wheat);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// White is keyed separately from WhiteSmoke, GhostWhite and the other white-named members.
        /// </summary>
        public static PdfBrush White
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.White))
                    {
                        brush = brushCache[KnownColor.White] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.White);
                    }
                    return brush;
                }
                finally
                {
                    // Releases the lock after the White lookup so other getters can proceed.
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// WhiteSmoke is created lazily and shared across callers.
        /// </summary>
        public static PdfBrush WhiteSmoke
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.WhiteSmoke))
                    {
                        // Reads WhiteSmoke's entry under the lock after the existence check.
                        brush = brushCache[KnownColor.WhiteSmoke] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.WhiteSmoke);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// Yellow: its own key, independent of LightYellow, GreenYellow and YellowGreen.
        /// </summary>
        public static PdfBrush Yellow
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.Yellow))
                    {
                        brush = brushCache[KnownColor.Yellow] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        // On a Yellow miss, constructs the brush and stores it so later reads
                        // reuse it.
                        brush = CreateBrush(KnownColor.Yellow);
                    }
                    return brush;
                }
                finally
                {
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// YellowGreen is built on first read and returned from the cache after that.
        /// </summary>
        public static PdfBrush YellowGreen
        {
            get
            {
                Dictionary<object, object> cache;
                Monitor.Enter(cache = brushCache);
                try
                {
                    PdfBrush brush = null;
                    if (brushCache.ContainsKey(KnownColor.YellowGreen))
                    {
                        brush = brushCache[KnownColor.YellowGreen] as PdfBrush;
                    }
                    if (brush == null)
                    {
                        brush = CreateBrush(KnownColor.YellowGreen);
                    }
                    return brush;
                }
                finally
                {
                    // Releases the monitor for YellowGreen on every path out of the try block.
                    Monitor.Exit(cache);
                }
            }
        }

        /// <summary>
        /// The single shared store and lock object for every getter: keys are boxed KnownColor
        /// values, values are the brushes CreateBrush built. The static initializer runs before the
        /// first static member access, so the dictionary exists before any getter locks it, and
        /// entries are never removed by the code shown.
        /// </summary>
        private static Dictionary<object, object> brushCache = new Dictionary<object, object>();
    }
}
