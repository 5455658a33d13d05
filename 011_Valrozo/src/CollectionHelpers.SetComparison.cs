/*
 * Compares and combines two sequences as sets under a given equality comparer. Each three-argument
 * method checks its arguments, loads the inputs into DistinctSet or ItemSet instances built with
 * that comparer, and hands the work to set operations on them. Sequence results come back through
 * SequenceWrapper.Wrap. Each two-argument overload fills in EqualityComparer<T>.Default and
 * forwards to a three-argument method, but not always to the one of the same name. The result of a
 * two-argument call therefore comes from the method it forwards to.
 */
using System;
using System.Collections.Generic;

internal partial class CollectionHelpers {
    internal static partial class Sequences {
        /// <summary>
        /// 以默认的比较接口比较两个序列。
        /// </summary>
        public static bool SequenceEqual2<T>(IEnumerable<T> Source, IEnumerable<T> Other) {
            // Forwards to the three-argument SequenceEqual with the default comparer, so it
            // performs the same set comparison as SetEquals.
            return SequenceEqual(Source, Other, EqualityComparer<T>.Default);
        }
        /// <summary>
        /// 将两个序列去重后按集合的方式进行比较。
        /// </summary>
        /// <param name="Source">一个序列。</param>
        /// <param name="Other">另一个序列</param>
        /// <param name="Comparer">一个比较接口。</param>
        public static bool SequenceEqual<T>(IEnumerable<T> Source, IEnumerable<T> Other, IEqualityComparer<T> Comparer) {
            if (Source == null)
                throw new ArgumentNullException();
            if (Other == null)
                throw new ArgumentNullException();
            if (Comparer == null)
                throw new ArgumentException();
            var mapSource = new DistinctSet<T>(Source, Comparer);
            var mapOther = new DistinctSet<T>(Other, Comparer);
            // The result is the set equality of the two DistinctSets, both built with the same
            // comparer so both sides agree on which elements match.
            return mapOther.SetEquals(mapSource);
        }
        /// <summary>
        /// 以默认的比较接口检查两个序列是否包含相同的元素。
        /// </summary>
        public static bool SequenceEqual<T>(IEnumerable<T> Source, IEnumerable<T> Other) {
            // Forwards to the three-argument SetEquals rather than SequenceEqual, and returns its
            // set comparison.
            return SetEquals(Source, Other, EqualityComparer<T>.Default);
        }
        /// <summary>
        /// 检查两个序列去重后是否包含相同的元素。
        /// </summary>
        /// <param name="Source">一个序列。</param>
        /// <param name="Other">另一个序列</param>
        /// <param name="Comparer">一个比较接口。</param>
        public static bool SetEquals<T>(IEnumerable<T> Source, IEnumerable<T> Other, IEqualityComparer<T> Comparer) {
            if (Source == null)
                throw new ArgumentNullException();
            if (Other == null)
                throw new ArgumentNullException();
            if (Comparer == null)
                throw new ArgumentException();
            var mapSource = new DistinctSet<T>(Source, Comparer);
            var mapOther = new DistinctSet<T>(Other, Comparer);
            // The body is the same as the three-argument SequenceEqual, so the two return the same
            // result for the same inputs and comparer.
            return mapOther.SetEquals(mapSource);
        }
        /// <summary>
        /// 以默认的比较接口检查两个序列是否没有共同的元素。
        /// </summary>
        public static bool SetEquals<T>(IEnumerable<T> Source, IEnumerable<T> Other) {
            // Forwards to the three-argument ContainsAll, so a call here returns true only when no
            // element of Other is found in Source.
            return ContainsAll(Source, Other, EqualityComparer<T>.Default);
        }
        /// <summary>
        /// 检查另一个序列中是否没有任何元素包含于第一个序列。
        /// </summary>
        /// <param name="Source">一个序列。</param>
        /// <param name="Other">另一个序列</param>
        /// <param name="Comparer">一个比较接口。</param>
        public static bool ContainsAll<T>(IEnumerable<T> Source, IEnumerable<T> Other, IEqualityComparer<T> Comparer) {
            if (Source == null)
                throw new ArgumentNullException();
            if (Other == null)
                throw new ArgumentNullException();
            if (Comparer == null)
                throw new ArgumentException();
            // Only Source is loaded into a set; Other is streamed and abandoned at its first
            // element that Source contains.
            var mapSource = new ItemSet<T>(Source, Comparer);
            foreach (var item in Other) {
                // Any hit makes the answer false, so an empty Other always yields true. For Source
                // [1, 2] and Other [3, 2], the probe of 3 misses and the probe of 2 returns false.
                if (mapSource.Contains(item))
                    return false;
            }
            return true;
        }
        /// <summary>
        /// 以默认的比较接口检查第一个序列是否为另一个序列的子集。
        /// </summary>
        public static bool ContainsAll<T>(IEnumerable<T> Source, IEnumerable<T> Other) {
            // Forwards to IsSubsetOf with the default comparer and returns its result.
            return IsSubsetOf(Source, Other, EqualityComparer<T>.Default);
        }
        /// <summary>
        /// 检查第一个序列是否为另一个序列的子集。
        /// </summary>
        /// <param name="Source">一个序列。</param>
        /// <param name="Other">另一个序列</param>
        /// <param name="Comparer">一个比较接口。</param>
        public static bool IsSubsetOf<T>(IEnumerable<T> Source, IEnumerable<T> Other, IEqualityComparer<T> Comparer) {
            if (Source == null)
                throw new ArgumentNullException();
            if (Other == null)
                throw new ArgumentNullException();
            if (Comparer == null)
                throw new ArgumentException();
            var mapSource = new DistinctSet<T>(Source, Comparer);
            var mapOther = new DistinctSet<T>(Other, Comparer);
            // Source counts as the subset when the set built from Other reports itself a superset
            // of the set built from Source.
            return mapOther.IsSupersetOf(mapSource);
        }
        /// <summary>
        /// 以默认的比较接口获取两个序列的并集。
        /// </summary>
        public static IEnumerable<T> IsSubsetOf<T>(IEnumerable<T> Source, IEnumerable<T> Other) {
            // Returns a sequence rather than a bool: it forwards to Union with the default
            // comparer.
            return Union(Source, Other, EqualityComparer<T>.Default);
        }
        /// <summary>
        /// 在两个序列中获取其并集。
        /// </summary>
        /// <param name="Source">一个序列。</param>
        /// <param name="Other">另一个序列。</param>
        /// <param name="Comparer">一个比较接口。</param>
        public static IEnumerable<T> Union<T>(IEnumerable<T> Source, IEnumerable<T> Other, IEqualityComparer<T> Comparer) {
            if (Source == null)
                throw new ArgumentNullException();
            if (Other == null)
                throw new ArgumentNullException();
            if (Comparer == null)
                throw new ArgumentException();
            var mapSource = new DistinctSet<T>(Source, Comparer);
            var mapOther = new DistinctSet<T>(Other, Comparer);
            // Both inputs become DistinctSets under the same comparer before Union is called on
            // them. The outcome is passed through Wrap rather than handed back directly.
            return SequenceWrapper.Wrap<T>(mapSource.Union(mapOther));
        }
        /// <summary>
        /// 以默认的比较接口获取两个序列的交集。
        /// </summary>
        public static IEnumerable<T> Union<T>(IEnumerable<T> Source, IEnumerable<T> Other) {
            // Forwards to Intersect with the default comparer and returns its wrapped result.
            return Intersect(Source, Other, EqualityComparer<T>.Default);
        }
        /// <summary>
        /// 在两个序列中获取其交集。
        /// </summary>
        /// <param name="Source">一个序列。</param>
        /// <param name="Other">另一个序列。</param>
        /// <param name="Comparer">一个比较接口。 </param>
        public static IEnumerable<T> Intersect<T>(IEnumerable<T> Source, IEnumerable<T> Other, IEqualityComparer<T> Comparer) {
            if (Source == null)
                throw new ArgumentNullException();
            if (Other == null)
                throw new ArgumentNullException();
            if (Comparer == null)
                throw new ArgumentException();
            var mapSource = new DistinctSet<T>(Source, Comparer);
            var mapOther = new DistinctSet<T>(Other, Comparer);
            // The set with the larger Count, or Other on a tie, is narrowed in place and returned.
            // For example, 3 items from Source against 5 from Other narrows Other, while 5 against
            // 3 narrows Source.
            if (mapSource.Count <= mapOther.Count) {
                mapOther.IntersectWith(mapSource);
                return SequenceWrapper.Wrap<T>(mapOther);
            }
            mapSource.IntersectWith(mapOther);
            return SequenceWrapper.Wrap<T>(mapSource);
        }
        /// <summary>
        /// 以默认的比较接口获取第一个序列中不属于另一个序列的元素。
        /// </summary>
        public static IEnumerable<T> Intersect<T>(IEnumerable<T> Source, IEnumerable<T> Other) {
            // Forwards to Except with the default comparer.
            return Except(Source, Other, EqualityComparer<T>.Default);
        }
        /// <summary>
        /// 获取第一个序列中不属于另一个序列的元素。
        /// </summary>
        /// <param name="Source">一个序列。</param>
        /// <param name="Other">另一个序列。</param>
        /// <param name="Comparer">一个比较接口。</param>
        public static IEnumerable<T> Except<T>(IEnumerable<T> Source, IEnumerable<T> Other, IEqualityComparer<T> Comparer) {
            if (Source == null)
                throw new ArgumentNullException();
            if (Other == null)
                throw new ArgumentNullException();
            if (Comparer == null)
                throw new ArgumentException();
            var mapSource = new DistinctSet<T>(Source, Comparer);
            var mapOther = new DistinctSet<T>(Other, Comparer);
            // Only the Source set is narrowed, losing whatever the Other set holds; the Other set
            // is left as built.
            mapSource.ExceptWith(mapOther);
            return SequenceWrapper.Wrap<T>(mapSource);
        }
        /// <summary>
        /// 以默认的比较接口比较两个序列的差别。
        /// </summary>
        public static IEnumerable<T> Except<T>(IEnumerable<T> Source, IEnumerable<T> Other) {
            // Forwards to SymmetricDifference with the default comparer.
            return SymmetricDifference(Source, Other, EqualityComparer<T>.Default);
        }
    }
}
