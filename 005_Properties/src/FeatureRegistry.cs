/*
 * Maps long bit-flag keys to factories that build decoder arrays for a GrayImage, and gathers the
 * decoders for a requested set of flags. The static constructor fills a Hashtable of factories and
 * a parallel ArrayList of the same keys. Collect walks that list, calls every factory whose key
 * shares a bit with the flags, and merges the results into one RuleSet. It then drops any decoder
 * whose ComputeHash repeats an earlier one.
 */
using System.Collections;

internal class FeatureRegistry {
    /// <summary>
    /// Builds the decoders for one image; Collect concatenates what every matching factory returns.
    /// </summary>
    internal delegate DecoderBase[] HandlerFactory(GrayImage image);

    /// <summary>
    /// Registration order of the keys. Collect iterates this list, not the unordered Hashtable, so
    /// decoders come out in this order and the first of any duplicates is the one kept.
    /// </summary>
    private static ArrayList keys = new ArrayList();
    private static Hashtable factories = new Hashtable();
    private static FeatureRegistry instance = new FeatureRegistry();

    private FeatureRegistry() {
    }

    static FeatureRegistry() {
        // Each factories.Add is paired with a keys.Add so both collections hold the same keys.
        // Some factories, such as MarkerRule.b and OutlineRule.b, are registered under more than
        // one key.
        lock (factories.SyncRoot) {
            factories.Add(17179869184L, new FeatureRegistry.HandlerFactory(BoundaryRule.b));
            keys.Add(17179869184L);
            factories.Add(268435584L, new HandlerFactory(ThickLineRule.b));
            keys.Add(268435584L);
            factories.Add(1L, new HandlerFactory(FillRule.b));
            keys.Add(1L);
            factories.Add(2L, new HandlerFactory(GridRule.b));
            keys.Add(2L);
            factories.Add(4L, new HandlerFactory(DashRule.c));
            keys.Add(4L);
            factories.Add(16L, new HandlerFactory(ArrowRule.b));
            keys.Add(16L);
            factories.Add(16777216L, new HandlerFactory(ClipRule.b));
            keys.Add(16777216L);
            factories.Add(32L, new HandlerFactory(MarkerRule.b));
            keys.Add(32L);
            factories.Add(33554432L, new HandlerFactory(MarkerRule.b));
            keys.Add(33554432L);
            factories.Add(524288L, new HandlerFactory(DataBarDecoder.Create));
            keys.Add(524288L);
            factories.Add(1048576L, new HandlerFactory(NoteRule.b));
            keys.Add(1048576L);
            factories.Add(64L, new HandlerFactory(HatchRule.b));
            keys.Add(64L);
            factories.Add(128L, new HandlerFactory(ThickLineRule.b));
            keys.Add(128L);
            factories.Add(2147483652L, new HandlerFactory(DashRule.c));
            keys.Add(2147483652L);
            factories.Add(256L, new HandlerFactory(EdgeRule.b));
            keys.Add(256L);
            factories.Add(512L, new HandlerFactory(OutlineRule.b));
            keys.Add(512L);
            factories.Add(1024L, new HandlerFactory(OutlineRule.b));
            keys.Add(1024L);
            factories.Add(36864L, new HandlerFactory(StripeRule.b));
            keys.Add(36864L);
            factories.Add(67108864L, new HandlerFactory(l.b));
            keys.Add(67108864L);
            factories.Add(8589934592L, new HandlerFactory(GlowRule.b));
            keys.Add(8589934592L);
            factories.Add(2048L, new HandlerFactory(PatchPattern.Create));
            keys.Add(2048L);
            factories.Add(8192L, new HandlerFactory(LinearBarcodeDecoder.CreateEan13Decoders));
            keys.Add(8192L);
            factories.Add(16384L, new HandlerFactory(LinearBarcodeDecoder.CreateUpcDecoders));
            keys.Add(16384L);
            factories.Add(131072L, new HandlerFactory(MeasureRule.b));
            keys.Add(131072L);
            factories.Add(4294967300L, new HandlerFactory(DashRule.b));
            keys.Add(4294967300L);
            factories.Add(134217728L, new HandlerFactory(OutlineRule.b));
            keys.Add(134217728L);
            factories.Add(4194304L, new HandlerFactory(TextRule.b));
            keys.Add(4194304L);
            factories.Add(8388608L, new HandlerFactory(PatternRule.b));
            keys.Add(8388608L);
        }
    }

    internal static FeatureRegistry GetInstance() {
        return instance;
    }

    internal RuleSet Collect(long flags, GrayImage image) {
        RuleSet result = new RuleSet();
        for (int index = 0; index < keys.Count; index++) {
            // A key matches when any of its bits is in flags, not only on an exact match. For
            // flags 4, keys 4, 2147483652 and 4294967300 all share that bit, so the factories for
            // all three keys run.
            if ((flags & (long)keys[index]) != 0L) {
                FeatureRegistry.HandlerFactory factory = factories[keys[index]] as FeatureRegistry.HandlerFactory;
                if (factory != null) {
                    DecoderBase[] decoders = factory(image);
                    result.a(decoders);
                }
            }
        }
        this.RemoveDuplicates(result);
        return result;
    }

    /// <summary>
    /// Keeps the first decoder for each ComputeHash value, in Collect's order. It rewrites the
    /// passed RuleSet in place so the caller's reference sees the result. Decoders with equal
    /// hashes count as duplicates even if they differ in other ways.
    /// </summary>
    private void RemoveDuplicates(RuleSet rules) {
        Hashtable seen = new Hashtable();
        RuleSet unique = new RuleSet();
        foreach (DecoderBase decoder in rules) {
            if (!seen.ContainsKey(decoder.ComputeHash())) {
                seen.Add(decoder.ComputeHash(), decoder);
                unique.e(decoder);
            }
        }
        rules.Clear();
        rules.a(unique);
    }
}
