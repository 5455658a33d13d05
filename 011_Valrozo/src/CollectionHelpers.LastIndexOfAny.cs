/*
 * Finds the highest index in a list whose element matches some element of a pattern, or -1 when
 * none does. The comparer overload gathers the pattern into an ItemSet once and then probes it for
 * each list element. LastIndexOfSequence instead walks the whole pattern again for each list index
 * and tests each pair with a caller-supplied predicate. The two-argument overload only supplies
 * EqualityComparer<T>.Default.
 */
using System;
using System.Collections.Generic;

internal partial class CollectionHelpers {
    internal static partial class Sequences {
        /// <summary>
        /// 逆向查找已知序列中最后一个包含于匹配序列的元素，并返回其索引值。
        /// </summary>
        /// <param name="Source">已知序列。</param>
        /// <param name="Pattern">匹配序列。</param>
        public static int LastIndexOfAny<T>(IList<T> Source, IEnumerable<T> Pattern) {
            return LastIndexOfAny(Source, Pattern, EqualityComparer<T>.Default);
        }
        /// <summary>
        /// 逆向查找已知序列中最后一个包含于匹配序列的元素，并返回其索引值；找不到时返回 -1。
        /// </summary>
        /// <param name="Source">已知序列。</param>
        /// <param name="Pattern">匹配序列。</param>
        /// <param name="Comparer">一个比较接口。</param>
        public static int LastIndexOfAny<T>(IList<T> Source, IEnumerable<T> Pattern, IEqualityComparer<T> Comparer) {
            if (Source == null)
                throw new ArgumentNullException();
            if (Pattern == null)
                throw new ArgumentNullException();
            if (Comparer == null)
                throw new ArgumentNullException();
            // The pattern is gathered into a set once, so each list element costs one Contains
            // probe instead of a full walk over Pattern, and Pattern is enumerated only here.
            var setPtn = new ItemSet<T>(Pattern, Comparer);
            // Walking downward means the first hit is the answer: for Source [x, y, z, y] and a
            // pattern holding y, index 3 is tested first and returned. An empty Source skips the
            // loop and yields -1.
            for (int indexSrc = Source.Count - 1; indexSrc >= 0; indexSrc--) {
                if (setPtn.Contains(Source[indexSrc]))
                    return indexSrc;
            }
            return -1;
        }
        /// <summary>
        /// 逆向查找已知序列中最后一个与匹配序列任一元素相符的元素，并返回其索引值；找不到时返回 -1。
        /// </summary>
        /// <param name="Source">已知序列。</param>
        /// <param name="Pattern">匹配序列。</param>
        /// <param name="Comparer">一个比较函数。</param>
        public static int LastIndexOfSequence<T>(IList<T> Source, IEnumerable<T> Pattern, PairPredicate<T> Comparer) {
            if (Source == null)
                throw new ArgumentNullException();
            if (Pattern == null)
                throw new ArgumentNullException();
            if (Comparer == null)
                throw new ArgumentNullException();
            for (int indexSrc = Source.Count - 1; indexSrc >= 0; indexSrc--) {
                // A fresh enumerator is taken for every index, so Pattern must allow repeated
                // enumeration. The using block disposes each enumerator, including on an early
                // return.
                using (var enumeratorPtn = Pattern.GetEnumerator()) {
                    while (enumeratorPtn.MoveNext()) {
                        // The list element is always passed first and the pattern element second,
                        // which matters when the predicate is not symmetric.
                        if (Comparer(Source[indexSrc], enumeratorPtn.Current))
                            return indexSrc;
                    }
                }
            }
            return -1;
        }
    }
}
