/*
 * Hands out one shared PdfPen per named System.Drawing color, built lazily on first request and
 * cached in a static Hashtable keyed by KnownColor. Each color property locks that table, looks up
 * its own key, and on a miss calls CreatePen, which wraps the color in a Canvas and a PdfPen and
 * stores the result before returning it. Every read and write of the table in this class happens
 * while the single lock on the table is held. As a result, the first caller for a color builds its
 * pen and every later caller, on any thread, gets that same instance. The class has only static
 * members and cannot be instantiated.
 */
namespace Valrozo.Documents.Pdf
{
    using System.Collections;
    using System.Drawing;
    using System.Threading;

    /// <summary>
    /// Sealed, with a private constructor and only static members, so it holds no instance state
    /// and is used only through its color properties.
    /// </summary>
    public sealed class PdfPens
    {
        /// <summary>
        /// Maps a KnownColor key to the PdfPen built for it. It starts empty and gains an entry the
        /// first time each property is read. No member of the class removes entries, so a pen stays
        /// reachable as long as this static field does. The table object is also the lock object
        /// for every getter, so it must not be reassigned while getters may be running.
        /// </summary>
        private static Hashtable pens = new Hashtable();

        /// <summary>
        /// Private and empty, so no instance can be created from outside the class.
        /// </summary>
        private PdfPens()
        {
        }

        /// <summary>
        /// Builds a pen for one color and records it in the cache under knownColor. It neither
        /// takes the lock nor checks for an existing entry. It relies on being called from a getter
        /// that holds the lock on pens and has just seen a miss, and that is the only way it is
        /// called here. The key decides which cached slot is filled and the color decides what the
        /// pen draws, so callers must pass a matching pair.
        /// </summary>
        private static PdfPen CreatePen(Color color, KnownColor knownColor)
        {
            // Converts the System.Drawing color to the library's RgbColor and wraps it in a
            // Canvas. The second argument is the same true for every pen built here, so the pens
            // differ only in color.
            Canvas canvas = new Canvas(RgbColor.FromColor(color), true);
            // Each cache miss gets a fresh Canvas, and each Canvas belongs to exactly one pen.
            PdfPen pen = new PdfPen(canvas);
            // The pen is stored only after the Canvas and PdfPen constructors have both returned,
            // so if either throws, nothing is cached and the next read of that color tries again.
            // The indexer setter replaces an existing entry instead of throwing on a duplicate key
            // as Hashtable.Add would.
            pens[knownColor] = pen;
            // Returns the object just stored, so the first caller receives the same reference that
            // later callers will read back from the table.
            return pen;
        }

        /// <summary>
        /// Returns the cached AliceBlue pen, creating it on first use. Every color property below
        /// repeats this shape with its own key and color: lock the table, look up, create on a
        /// miss, return, release.
        /// </summary>
        public static PdfPen AliceBlue
        {
            get
            {
                // Keeps the exact object that was locked, so the Exit in the finally block
                // releases that same object and matches the Enter one for one.
                Hashtable sync;
                // Takes the single shared lock; together with the try/finally below this does what
                // a C# lock statement does. The lock is held across both the lookup and the
                // insert. Because of that, two threads asking for the same color at once cannot
                // both see a miss and each build a pen: the second one waits and then finds the
                // first one's entry.
                Monitor.Enter(sync = pens);
                // The try starts only after Monitor.Enter has returned, so the finally never runs
                // an Exit for a lock that was not taken.
                try
                {
                    PdfPen pen;
                    // The Hashtable indexer returns null for an absent key instead of throwing,
                    // and the as-cast returns null for anything that is not a PdfPen. A null here
                    // therefore means no pen has been cached for this color yet. Only CreatePen
                    // writes to the table, so the stored values are PdfPen objects.
                    if ((pen = pens[KnownColor.AliceBlue] as PdfPen) == null)
                    {
                        // On a cache miss, the pen is built and stored while the lock is still
                        // held. Example: the first read of AliceBlue finds no such key, calls
                        // CreatePen, and leaves one more entry in the table. A second read hits
                        // that entry and returns the same object without building another Canvas.
                        pen = CreatePen(Color.AliceBlue, KnownColor.AliceBlue);
                    }
                    // The return value is taken inside the try; the finally then releases the lock
                    // before the caller receives the pen.
                    return pen;
                }
                finally
                {
                    // This runs on a normal return and on an exception, including one thrown from
                    // CreatePen, so a failed construction does not leave the lock held and block
                    // later reads of every color.
                    Monitor.Exit(sync);
                }
            }
        }

        /// <summary>
        /// Worked trace: with an empty table, the first read of AntiqueWhite misses and creates and
        /// caches one pen, after which the table holds one entry. Any later read, from any thread,
        /// finds that entry and returns the identical reference, so ReferenceEquals on two reads
        /// gives true.
        /// </summary>
        public static PdfPen AntiqueWhite
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.AntiqueWhite] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.AntiqueWhite, KnownColor.AntiqueWhite);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        /// <summary>
        /// Cached under KnownColor.Aqua only. Cyan below has its own key and its own pen object, so
        /// the two properties never return the same reference, even though their getters have the
        /// same shape.
        /// </summary>
        public static PdfPen Aqua
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.Aqua] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.Aqua, KnownColor.Aqua);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        /// <summary>
        /// The KnownColor key and the Color passed to CreatePen must name the same entry. If the
        /// key here were KnownColor.Aqua, this property and Aqua would share one slot, and
        /// whichever was read first would fix the color that both return.
        /// </summary>
        public static PdfPen Aquamarine
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.Aquamarine] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.Aquamarine, KnownColor.Aquamarine);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        /// <summary>
        /// All colors share the one lock on pens. A read of Azure therefore waits while another
        /// thread is inside any other getter, even when Azure is already cached. The lock is held
        /// only for a lookup and, at most once per color on success, a pen construction.
        /// </summary>
        public static PdfPen Azure
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.Azure] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.Azure, KnownColor.Azure);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        /// <summary>
        /// If building the Beige pen throws, the exception reaches the caller after the finally has
        /// released the lock. No entry is stored, so the next read of Beige attempts the
        /// construction again rather than returning null.
        /// </summary>
        public static PdfPen Beige
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.Beige] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.Beige, KnownColor.Beige);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        /// <summary>
        /// The getter hands out the cached reference itself, not a new pen. Any state a caller
        /// changes on the returned PdfPen is therefore seen by every later reader of Bisque.
        /// </summary>
        public static PdfPen Bisque
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.Bisque] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.Bisque, KnownColor.Bisque);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        /// <summary>
        /// Nothing is built until this property is first read. A program that never reads Black
        /// never creates a Canvas for it, and the table never gets that key.
        /// </summary>
        public static PdfPen Black
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.Black] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.Black, KnownColor.Black);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        /// <summary>
        /// The KnownColor key is boxed into the Hashtable. Boxed enums compare by value, so the new
        /// box made on each read of BlanchedAlmond still finds the entry stored on the first read.
        /// </summary>
        public static PdfPen BlanchedAlmond
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.BlanchedAlmond] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.BlanchedAlmond, KnownColor.BlanchedAlmond);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        /// <summary>
        /// Monitor locks are reentrant. If code run while building a pen read another color
        /// property on the same thread, it would re-enter the lock rather than block on itself, and
        /// the finally blocks keep the Enter and Exit counts paired.
        /// </summary>
        public static PdfPen Blue
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.Blue] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.Blue, KnownColor.Blue);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        /// <summary>
        /// The null test works as the cache check because CreatePen never stores null: it stores a
        /// PdfPen made with new. Once an entry exists, every later read sees a non-null value and
        /// skips creation.
        /// </summary>
        public static PdfPen BlueViolet
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.BlueViolet] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.BlueViolet, KnownColor.BlueViolet);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        /// <summary>
        /// On a normal return the pen comes either from the table or from CreatePen, so it is not
        /// null; a failed construction surfaces as an exception instead.
        /// </summary>
        public static PdfPen Brown
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.Brown] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.Brown, KnownColor.Brown);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        /// <summary>
        /// A cache hit still pays for Monitor.Enter and Exit, because the lookup itself is done
        /// under the lock; there is no unlocked path.
        /// </summary>
        public static PdfPen BurlyWood
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.BurlyWood] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.BurlyWood, KnownColor.BurlyWood);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        /// <summary>
        /// The cache is keyed by KnownColor name, not by the ARGB value of Color.CadetBlue. Two
        /// names with identical color values would still get two separate pens.
        /// </summary>
        public static PdfPen CadetBlue
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.CadetBlue] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.CadetBlue, KnownColor.CadetBlue);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        /// <summary>
        /// The table grows by at most one entry for each distinct key a getter uses. Repeated reads
        /// of Chartreuse add nothing after the first successful one.
        /// </summary>
        public static PdfPen Chartreuse
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.Chartreuse] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.Chartreuse, KnownColor.Chartreuse);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        /// <summary>
        /// pens is private and no member removes entries. Once the Chocolate pen is built, it
        /// therefore stays reachable from the static table for as long as the class is loaded.
        /// </summary>
        public static PdfPen Chocolate
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.Chocolate] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.Chocolate, KnownColor.Chocolate);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        /// <summary>
        /// Without the lock around this check-then-create, two threads could each see a miss and
        /// both build a pen. The later store would overwrite the earlier one, and the two callers
        /// would hold different objects for Coral.
        /// </summary>
        public static PdfPen Coral
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.Coral] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.Coral, KnownColor.Coral);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        /// <summary>
        /// The getter takes no input, so there is no null, empty or out-of-range case to check. The
        /// only possible failures are exceptions thrown while the pen is built.
        /// </summary>
        public static PdfPen CornflowerBlue
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.CornflowerBlue] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.CornflowerBlue, KnownColor.CornflowerBlue);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen Cornsilk
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.Cornsilk] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.Cornsilk, KnownColor.Cornsilk);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        /// <summary>
        /// The lookup, the miss handling and the return all sit between one Enter and one Exit. No
        /// path through the getter leaves the lock or takes it twice.
        /// </summary>
        public static PdfPen Crimson
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.Crimson] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.Crimson, KnownColor.Crimson);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        /// <summary>
        /// Has its own key, so its pen is separate from Aqua's; comparing the two references gives
        /// different objects.
        /// </summary>
        public static PdfPen Cyan
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.Cyan] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.Cyan, KnownColor.Cyan);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        /// <summary>
        /// Reads of different colors can interleave freely across threads. Each one sees either no
        /// entry or a fully built pen, because the store in CreatePen and the lookup here happen
        /// inside the same lock.
        /// </summary>
        public static PdfPen DarkBlue
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.DarkBlue] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.DarkBlue, KnownColor.DarkBlue);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        /// <summary>
        /// Example: if only DarkBlue and DarkCyan have been read, the table holds entries under
        /// those two keys. Reading DarkCyan again finds its own entry and leaves the count at two.
        /// </summary>
        public static PdfPen DarkCyan
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.DarkCyan] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.DarkCyan, KnownColor.DarkCyan);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        /// <summary>
        /// A new color property must use a key that no other getter uses, paired with the matching
        /// Color. The cache needs nothing else, because entries are created on demand by the
        /// lookup-then-create pattern.
        /// </summary>
        public static PdfPen DarkGoldenrod
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.DarkGoldenrod] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.DarkGoldenrod, KnownColor.DarkGoldenrod);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        /// <summary>
        /// The local pen holds either the cached object or the new one, so a single return serves
        /// both the hit and the miss.
        /// </summary>
        public static PdfPen DarkGray
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.DarkGray] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.DarkGray, KnownColor.DarkGray);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        /// <summary>
        /// CreatePen, and with it the RgbColor conversion and Canvas construction, runs only on the
        /// miss path. That work is paid once per color on success, not once per read.
        /// </summary>
        public static PdfPen DarkGreen
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.DarkGreen] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.DarkGreen, KnownColor.DarkGreen);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen DarkKhaki
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.DarkKhaki] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.DarkKhaki, KnownColor.DarkKhaki);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        /// <summary>
        /// The lookup and the store both use KnownColor.DarkMagenta; the Color value is used only
        /// on a miss, to build the pen.
        /// </summary>
        public static PdfPen DarkMagenta
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.DarkMagenta] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.DarkMagenta, KnownColor.DarkMagenta);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen DarkOliveGreen
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.DarkOliveGreen] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.DarkOliveGreen, KnownColor.DarkOliveGreen);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        /// <summary>
        /// The lookup must come before CreatePen, because CreatePen replaces any existing entry.
        /// Calling it unconditionally would swap in a new pen and leave earlier callers holding a
        /// different object from later ones.
        /// </summary>
        public static PdfPen DarkOrange
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.DarkOrange] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.DarkOrange, KnownColor.DarkOrange);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen DarkOrchid
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.DarkOrchid] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.DarkOrchid, KnownColor.DarkOrchid);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        /// <summary>
        /// The assignment inside the if condition fetches the cached value into pen and tests it in
        /// one step, so a hit returns without a second table access.
        /// </summary>
        public static PdfPen DarkRed
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.DarkRed] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.DarkRed, KnownColor.DarkRed);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen DarkSalmon
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.DarkSalmon] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.DarkSalmon, KnownColor.DarkSalmon);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen DarkSeaGreen
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.DarkSeaGreen] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.DarkSeaGreen, KnownColor.DarkSeaGreen);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen DarkSlateBlue
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.DarkSlateBlue] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.DarkSlateBlue, KnownColor.DarkSlateBlue);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen DarkSlateGray
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.DarkSlateGray] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.DarkSlateGray, KnownColor.DarkSlateGray);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen DarkTurquoise
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.DarkTurquoise] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.DarkTurquoise, KnownColor.DarkTurquoise);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen DarkViolet
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.DarkViolet] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.DarkViolet, KnownColor.DarkViolet);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen DeepPink
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.DeepPink] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.DeepPink, KnownColor.DeepPink);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen DeepSkyBlue
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.DeepSkyBlue] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.DeepSkyBlue, KnownColor.DeepSkyBlue);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        /// <summary>
        /// The lock is held only for the lookup and a possible creation, and is released before the
        /// pen reaches the caller. Drawing with the pen afterwards does not involve this lock.
        /// </summary>
        public static PdfPen DimGray
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.DimGray] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.DimGray, KnownColor.DimGray);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen DodgerBlue
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.DodgerBlue] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.DodgerBlue, KnownColor.DodgerBlue);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen Firebrick
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.Firebrick] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.Firebrick, KnownColor.Firebrick);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen FloralWhite
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.FloralWhite] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.FloralWhite, KnownColor.FloralWhite);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen ForestGreen
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.ForestGreen] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.ForestGreen, KnownColor.ForestGreen);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        /// <summary>
        /// Fuchsia and Magenta use different KnownColor members as keys, so each is built and
        /// cached separately and they return different references.
        /// </summary>
        public static PdfPen Fuchsia
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.Fuchsia] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.Fuchsia, KnownColor.Fuchsia);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen Gainsboro
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.Gainsboro] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.Gainsboro, KnownColor.Gainsboro);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen GhostWhite
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.GhostWhite] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.GhostWhite, KnownColor.GhostWhite);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        /// <summary>
        /// The getters differ only in the KnownColor key and the Color they pass. A change to the
        /// locking or caching steps has to be made in each of them to keep all colors behaving
        /// alike.
        /// </summary>
        public static PdfPen Gold
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.Gold] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.Gold, KnownColor.Gold);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen Goldenrod
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.Goldenrod] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.Goldenrod, KnownColor.Goldenrod);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        /// <summary>
        /// Reading Gray neither creates nor touches the entry of any other color; each getter fills
        /// only its own key's slot.
        /// </summary>
        public static PdfPen Gray
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.Gray] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.Gray, KnownColor.Gray);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        /// <summary>
        /// The pen's color is whatever Color.Green yields from System.Drawing; this class adds no
        /// color values of its own.
        /// </summary>
        public static PdfPen Green
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.Green] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.Green, KnownColor.Green);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen GreenYellow
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.GreenYellow] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.GreenYellow, KnownColor.GreenYellow);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen Honeydew
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.Honeydew] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.Honeydew, KnownColor.Honeydew);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen HotPink
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.HotPink] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.HotPink, KnownColor.HotPink);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        /// <summary>
        /// Monitor.Enter is called without a timeout. A read of IndianRed waits as long as another
        /// thread is inside any getter, and continues once that thread's lookup or construction
        /// finishes.
        /// </summary>
        public static PdfPen IndianRed
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.IndianRed] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.IndianRed, KnownColor.IndianRed);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen Indigo
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.Indigo] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.Indigo, KnownColor.Indigo);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen Ivory
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.Ivory] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.Ivory, KnownColor.Ivory);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen Khaki
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.Khaki] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.Khaki, KnownColor.Khaki);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen Lavender
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.Lavender] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.Lavender, KnownColor.Lavender);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen LavenderBlush
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.LavenderBlush] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.LavenderBlush, KnownColor.LavenderBlush);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen LawnGreen
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.LawnGreen] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.LawnGreen, KnownColor.LawnGreen);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen LemonChiffon
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.LemonChiffon] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.LemonChiffon, KnownColor.LemonChiffon);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen LightBlue
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.LightBlue] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.LightBlue, KnownColor.LightBlue);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen LightCoral
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.LightCoral] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.LightCoral, KnownColor.LightCoral);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen LightCyan
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.LightCyan] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.LightCyan, KnownColor.LightCyan);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen LightGoldenrodYellow
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.LightGoldenrodYellow] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.LightGoldenrodYellow, KnownColor.LightGoldenrodYellow);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        /// <summary>
        /// Example: reading LightGray first and DarkGray second leaves two entries. The order of
        /// first reads across colors does not change which pen each property returns.
        /// </summary>
        public static PdfPen LightGray
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.LightGray] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.LightGray, KnownColor.LightGray);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen LightGreen
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.LightGreen] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.LightGreen, KnownColor.LightGreen);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen LightPink
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.LightPink] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.LightPink, KnownColor.LightPink);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen LightSalmon
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.LightSalmon] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.LightSalmon, KnownColor.LightSalmon);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen LightSeaGreen
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.LightSeaGreen] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.LightSeaGreen, KnownColor.LightSeaGreen);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen LightSkyBlue
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.LightSkyBlue] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.LightSkyBlue, KnownColor.LightSkyBlue);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen LightSlateGray
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.LightSlateGray] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.LightSlateGray, KnownColor.LightSlateGray);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen LightSteelBlue
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.LightSteelBlue] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.LightSteelBlue, KnownColor.LightSteelBlue);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen LightYellow
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.LightYellow] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.LightYellow, KnownColor.LightYellow);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen Lime
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.Lime] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.Lime, KnownColor.Lime);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen LimeGreen
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.LimeGreen] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.LimeGreen, KnownColor.LimeGreen);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen Linen
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.Linen] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.Linen, KnownColor.Linen);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        /// <summary>
        /// Magenta's pen is independent of Fuchsia's because the two use different keys, so
        /// building one never fills or replaces the other.
        /// </summary>
        public static PdfPen Magenta
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.Magenta] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.Magenta, KnownColor.Magenta);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen Maroon
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.Maroon] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.Maroon, KnownColor.Maroon);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen MediumAquamarine
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.MediumAquamarine] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.MediumAquamarine, KnownColor.MediumAquamarine);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen MediumBlue
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.MediumBlue] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.MediumBlue, KnownColor.MediumBlue);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen MediumOrchid
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.MediumOrchid] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.MediumOrchid, KnownColor.MediumOrchid);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen MediumPurple
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.MediumPurple] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.MediumPurple, KnownColor.MediumPurple);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen MediumSeaGreen
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.MediumSeaGreen] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.MediumSeaGreen, KnownColor.MediumSeaGreen);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen MediumSlateBlue
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.MediumSlateBlue] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.MediumSlateBlue, KnownColor.MediumSlateBlue);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen MediumSpringGreen
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.MediumSpringGreen] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.MediumSpringGreen, KnownColor.MediumSpringGreen);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen MediumTurquoise
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.MediumTurquoise] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.MediumTurquoise, KnownColor.MediumTurquoise);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen MediumVioletRed
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.MediumVioletRed] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.MediumVioletRed, KnownColor.MediumVioletRed);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen MidnightBlue
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.MidnightBlue] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.MidnightBlue, KnownColor.MidnightBlue);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen MintCream
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.MintCream] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.MintCream, KnownColor.MintCream);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen MistyRose
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.MistyRose] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.MistyRose, KnownColor.MistyRose);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen Moccasin
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.Moccasin] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.Moccasin, KnownColor.Moccasin);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen NavajoWhite
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.NavajoWhite] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.NavajoWhite, KnownColor.NavajoWhite);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        /// <summary>
        /// When several threads read Navy for the first time together, one runs CreatePen while the
        /// rest block on Monitor.Enter. The rest then find the entry and return the same pen, so
        /// only one Navy pen is built on that path unless construction throws.
        /// </summary>
        public static PdfPen Navy
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.Navy] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.Navy, KnownColor.Navy);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen OldLace
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.OldLace] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.OldLace, KnownColor.OldLace);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen Olive
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.Olive] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.Olive, KnownColor.Olive);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen OliveDrab
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.OliveDrab] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.OliveDrab, KnownColor.OliveDrab);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen Orange
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.Orange] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.Orange, KnownColor.Orange);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen OrangeRed
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.OrangeRed] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.OrangeRed, KnownColor.OrangeRed);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen Orchid
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.Orchid] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.Orchid, KnownColor.Orchid);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen PaleGoldenrod
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.PaleGoldenrod] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.PaleGoldenrod, KnownColor.PaleGoldenrod);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen PaleGreen
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.PaleGreen] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.PaleGreen, KnownColor.PaleGreen);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen PaleTurquoise
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.PaleTurquoise] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.PaleTurquoise, KnownColor.PaleTurquoise);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen PaleVioletRed
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.PaleVioletRed] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.PaleVioletRed, KnownColor.PaleVioletRed);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen PapayaWhip
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.PapayaWhip] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.PapayaWhip, KnownColor.PapayaWhip);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen PeachPuff
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.PeachPuff] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.PeachPuff, KnownColor.PeachPuff);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen Peru
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.Peru] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.Peru, KnownColor.Peru);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        /// <summary>
        /// PdfPen is compared with null after an as-cast and declared without a nullable marker, so
        /// it is a reference type. The table therefore stores and returns references, not copies.
        /// </summary>
        public static PdfPen Pink
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.Pink] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.Pink, KnownColor.Pink);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen Plum
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.Plum] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.Plum, KnownColor.Plum);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen PowderBlue
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.PowderBlue] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.PowderBlue, KnownColor.PowderBlue);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen Purple
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.Purple] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.Purple, KnownColor.Purple);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        /// <summary>
        /// The static field initializer of pens runs before the class's static members are first
        /// used, so pens already refers to a Hashtable when Monitor.Enter is reached here.
        /// </summary>
        public static PdfPen Red
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.Red] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.Red, KnownColor.Red);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen RosyBrown
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.RosyBrown] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.RosyBrown, KnownColor.RosyBrown);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen RoyalBlue
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.RoyalBlue] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.RoyalBlue, KnownColor.RoyalBlue);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen SaddleBrown
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.SaddleBrown] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.SaddleBrown, KnownColor.SaddleBrown);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen Salmon
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.Salmon] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.Salmon, KnownColor.Salmon);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen SandyBrown
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.SandyBrown] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.SandyBrown, KnownColor.SandyBrown);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen SeaGreen
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.SeaGreen] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.SeaGreen, KnownColor.SeaGreen);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen SeaShell
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.SeaShell] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.SeaShell, KnownColor.SeaShell);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen Sienna
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.Sienna] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.Sienna, KnownColor.Sienna);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        /// <summary>
        /// A Silver pen obtained earlier stays the cached one after other colors are added, because
        /// adding other keys does not replace existing entries.
        /// </summary>
        public static PdfPen Silver
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.Silver] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.Silver, KnownColor.Silver);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen SkyBlue
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.SkyBlue] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.SkyBlue, KnownColor.SkyBlue);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen SlateBlue
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.SlateBlue] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.SlateBlue, KnownColor.SlateBlue);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen SlateGray
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.SlateGray] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.SlateGray, KnownColor.SlateGray);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen Snow
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.Snow] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.Snow, KnownColor.Snow);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen SpringGreen
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.SpringGreen] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.SpringGreen, KnownColor.SpringGreen);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen SteelBlue
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.SteelBlue] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.SteelBlue, KnownColor.SteelBlue);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen Tan
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.Tan] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.Tan, KnownColor.Tan);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen Teal
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.Teal] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.Teal, KnownColor.Teal);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen Thistle
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.Thistle] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.Thistle, KnownColor.Thistle);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen Tomato
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.Tomato] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.Tomato, KnownColor.Tomato);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        /// <summary>
        /// Color.Transparent, whose alpha is zero, goes through RgbColor.FromColor and CreatePen
        /// exactly like every other color; this getter has no special case for it.
        /// </summary>
        public static PdfPen Transparent
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.Transparent] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.Transparent, KnownColor.Transparent);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen Turquoise
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.Turquoise] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.Turquoise, KnownColor.Turquoise);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen Violet
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.Violet] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.Violet, KnownColor.Violet);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen Wheat
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.Wheat] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.Wheat, KnownColor.Wheat);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        /// <summary>
        /// The cache check compares keys, not colors. The White pen is found again by
        /// KnownColor.White, not by searching for an entry with a white RgbColor.
        /// </summary>
        public static PdfPen White
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.White] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.White, KnownColor.White);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        public static PdfPen WhiteSmoke
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.WhiteSmoke] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.WhiteSmoke, KnownColor.WhiteSmoke);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        /// <summary>
        /// Yellow and YellowGreen use distinct keys, so the first read of one does not populate the
        /// other; each triggers its own CreatePen on its own first read.
        /// </summary>
        public static PdfPen Yellow
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.Yellow] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.Yellow, KnownColor.Yellow);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }

        /// <summary>
        /// This is the last getter. Like each one above, it touches only its own slot and releases
        /// the shared lock in its finally block before the caller gets the cached pen.
        /// </summary>
        public static PdfPen YellowGreen
        {
            get
            {
                Hashtable sync;
                Monitor.Enter(sync = pens);
                try
                {
                    PdfPen pen;
                    if ((pen = pens[KnownColor.YellowGreen] as PdfPen) == null)
                    {
                        pen = CreatePen(Color.YellowGreen, KnownColor.YellowGreen);
                    }
                    return pen;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }
    }
}
