/*
 * Finds the first index in a list whose element satisfies a predicate against any element of a
 * pattern, or returns -1 when none does. It walks Source through its enumerator, keeps its own
 * position count, and walks Pattern again for each Source element.
 */
using System;
using System.Collections.Generic;

internal partial class CollectionHelpers {

    internal static partial class Sequences {
        /// <summary>
        /// 顺向查找已知序列中第一个与匹配序列任一元素相符的元素，并返回其索引值；找不到时返回 -1。
        /// </summary>
        /// <param name="Source">已知序列。</param>
        /// <param name="Pattern">匹配序列。</param>
        /// <param name="Comparer">一个比较函数。</param>
        public static int IndexOfSequence<T>(IList<T> Source, IEnumerable<T> Pattern, PairPredicate<T> Comparer) {
            if (Source == null)
                throw new ArgumentNullException();
            if (Pattern == null)
                throw new ArgumentNullException();
            if (Comparer == null)
                throw new ArgumentNullException();
            int indexSrc = 0;
            using (var enumeratorSrc = Source.GetEnumerator()) {
                while (enumeratorSrc.MoveNext()) {
                    var current = enumeratorSrc.Current;
                    // Pattern is enumerated afresh for each Source element, so it must allow
                    // repeated enumeration. An empty Pattern never matches and yields -1.
                    using (var enumeratorPtn = Pattern.GetEnumerator()) {
                        while (enumeratorPtn.MoveNext()) {
                            if (Comparer(current, enumeratorPtn.Current))
                                return indexSrc;
                        }
                    }
                    // The counter advances only after the whole pattern has been tried, so it
                    // still holds the position of current whenever a match returns.
                    indexSrc++;
                }
            }
            return -1;
        }
    }

}
