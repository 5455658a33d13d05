/*
 * Locates a pattern as a contiguous run inside a list. Every IndexOfSubsequence overload ends in
 * the predicate form. That form copies the pattern into an array, tries each start position in
 * turn and returns the first full match. MatchingIndices only creates and configures an index
 * iterator over the list and pattern, and returns that iterator as the result; no matching happens
 * in these methods.
 */
using System;
using System.Collections.Generic;

internal partial class CollectionHelpers {
    internal static partial class Sequences {
        /// <summary>
        /// 从头开始用顺序的方式查找指定的子序列，并返回匹配的索引值。
        /// </summary>
        public static int IndexOfSubsequence<T>(IList<T> Source, IEnumerable<T> Pattern) {
            return IndexOfSubsequence(Source, Pattern, EqualityComparer<T>.Default);
        }
        /// <summary>
        /// 从头开始用顺序的方式查找指定的子序列，并返回匹配的索引值。
        /// </summary>
        /// <param name="Source">已知序列。</param>
        /// <param name="Pattern">匹配序列。</param>
        /// <param name="Comparer">一个比较接口。</param>
        public static int IndexOfSubsequence<T>(IList<T> Source, IEnumerable<T> Pattern, IEqualityComparer<T> Comparer) {
            if (Comparer == null)
                throw new ArgumentNullException();
            // The null test comes first because binding Comparer.Equals into a PairPredicate needs
            // a real comparer. The delegate then carries the comparer's two-argument Equals into
            // the predicate overload.
            return IndexOfSubsequence(Source, Pattern, new PairPredicate<T>(Comparer.Equals));
        }
        /// <summary>
        /// 从头开始用顺序的方式查找指定的子序列，并返回匹配的索引值。
        /// 匹配序列为空时返回 0，找不到时返回 -1。
        /// </summary>
        /// <param name="Source">已知序列。</param>
        /// <param name="Pattern">匹配序列。</param>
        /// <param name="Comparer">一个比较函数。</param>
        public static int IndexOfSubsequence<T>(IList<T> Source, IEnumerable<T> Pattern, PairPredicate<T> Comparer) {
            if (Source == null)
                throw new ArgumentNullException();
            if (Pattern == null)
                throw new ArgumentNullException();
            if (Comparer == null)
                throw new ArgumentNullException();
            // The pattern is materialized once so that it can be indexed by position and its
            // length is known. Pattern is enumerated only here.
            var match = GetArray(Pattern);
            var count = Source.Count;
            var length = match.Length;
            // An empty pattern matches at 0 even when Source is also empty. A non-empty pattern
            // against an empty Source yields -1.
            if (length == 0)
                return 0;
            if (count == 0)
                return -1;
            // Start positions stop at count - length so that i + j stays inside Source, and when
            // the pattern is longer than Source the loop never runs and -1 results. For Source [a,
            // b, a, b, c] and pattern [a, b, c], start 0 fails at j = 2, start 1 fails at j = 0,
            // and start 2 matches and is returned.
            for (int i = 0; i <= count - length; i++) {
                int j;
                for (j = 0; j < length; j++) {
                    if (!Comparer(Source[i + j], match[j]))
                        break;
                }
                // j reaches length only when no comparison broke the inner loop, which means every
                // pattern element matched.
                if (j == length)
                    return i;
            }
            return -1;
        }
        /// <summary>
        /// 以线性方式查找指定的序列，并返回匹配的索引值。
        /// </summary>
        public static IEnumerable<int> MatchingIndices<T>(IList<T> Source, IEnumerable<T> Pattern) {
            return MatchingIndices(Source, Pattern, EqualityComparer<T>.Default);
        }
        /// <summary>
        /// 以线性方式查找指定的序列，并返回匹配的索引值。
        /// </summary>
        /// <param name="Source">已知序列。</param>
        /// <param name="Pattern">匹配序列。</param>
        /// <param name="Comparer">一个比较接口。</param>
        public static IEnumerable<int> MatchingIndices<T>(IList<T> Source, IEnumerable<T> Pattern, IEqualityComparer<T> Comparer) {
            // No argument is checked here. The list, pattern and comparer are only stored on the
            // iterator, which is itself the returned sequence.
            var iterator = new ExceptIndexIterator<T>(-2);
            iterator.InputSource = Source;
            iterator.ExcludeCopy = Pattern;
            iterator.Comparer = Comparer;
            return iterator;
        }
        /// <summary>
        /// 以线性方式查找指定的序列，并返回匹配的索引值。
        /// </summary>
        /// <param name="Source">已知序列。</param>
        /// <param name="Pattern">匹配序列。</param>
        /// <param name="Comparer">一个比较函数。</param>
        public static IEnumerable<int> MatchingIndices<T>(IList<T> Source, IEnumerable<T> Pattern, PairPredicate<T> Comparer) {
            // The predicate overload uses a different iterator type and hands it the list, pattern
            // and predicate in the same way.
            var iterator = new CombinedIndexIterator<T>(-2);
            iterator.InputSource = Source;
            iterator.OtherCopy = Pattern;
            iterator.TestCopy = Comparer;
            return iterator;
        }
    }
}
