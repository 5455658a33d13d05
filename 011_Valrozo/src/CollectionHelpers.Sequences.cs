using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

internal partial class CollectionHelpers
{
	internal static partial class Sequences
	{
		#region Runs
	    ///  <summary>
	    ///  返回当前连续集合中第一段长度为 n 的连续元素的起始索引, 该段中的每个后续元素与段首元素都满足指定的条件.
	    ///  </summary>
	    ///  <param name="list"> 要获取索引值的连续集合. </param>
	    ///  <param name="runLength"> 连续元素的个数, 取值范围是 1 至元素总数. </param>
	    ///  <param name="predicate"> 用于比较段首元素与当前元素的函数. </param>
	    ///  <returns> 符合要求的起始索引值; 如果集合中的元素少于 n 个或者不存在这样的连续元素, 则返回 -1. </returns>
	    public static int FoldPrefix<TSource>(IList<TSource> list, int runLength, PairPredicate<TSource> predicate)
	    {
		    if (list == null)
		    {
			    throw new ArgumentNullException(Module.Decode("AE5E3D7E33486C55A96665AED6C6DC8106F9B81BB2E719B7271E04F6329CDF65F1D51F6B4C068B0AD862A156BD25C392C40CBF44A11606FAD20353CCBB154860A5D713E9962598C3E9DD71D6CACCF9E6A56117C55924F999F111F45", 19));
		    }
		    if (predicate == null)
		    {
			    throw new ArgumentNullException(Module.Decode("DED1DA38009D933643AAF1A6E8644FCF29DD55E757F28FAC3D3D0432F6ACC8D49FEAD41AA052EF118981FB95B5DA1E74BB0A213EF2541FB023845A3A7C097496", 19));
		    }
		    if (runLength < 1)
		    {
			    throw new ArgumentOutOfRangeException(Module.Decode("29F131F660A27B340FA9DF213279C83A6E228A56264B98925B25A45F868538EC36333E82C16F1077B41A6CD7B10D0F67A8F4DCF2AFAF1CE4899138081ED5BA11", 19));
		    }

		    int count = list.Count;
		    if (count < runLength)
		    {
			    return -1;
		    }
		    if (runLength == 1)
		    {
			    return 0;
		    }

		    int start = 0;
		    int index = 0;
		    TSource first = default(TSource);
		    int run = 0;

		    foreach (TSource item in list)
		    {
			    if (index > 0 && predicate(first, item))
			    {
				    run++;
				    if (run >= runLength)
				    {
					    return start;
				    }
			    }
			    else
			    {
				    first = item;
				    start = index;
				    run = 1;
			    }
			    index++;
		    }
		    return -1;
	    }

	    ///  <summary>
	    ///  返回当前连续集合中第一段由 n 个连续满足指定条件的元素组成的片段的起始索引.
	    ///  </summary>
	    ///  <param name="list"> 要获取索引值的连续集合. </param>
	    ///  <param name="runLength"> 连续元素的个数, 取值范围是 1 至元素总数. </param>
	    ///  <param name="predicate"> 要对照其检查元素是否匹配的 Predicate 委托. </param>
	    ///  <returns> 符合要求的起始索引值; 如果 n 大于元素总数或者不存在这样的片段, 则返回 -1. </returns>
	    public static int FindLastIndexWithin<TSource>(IList<TSource> list, int runLength, Predicate<TSource> predicate)
	    {
		    if (list == null)
		    {
			    throw new ArgumentNullException(Module.Decode("43DA37DC1D50F7DF34544105EB237691829D2DC83C71327782CFBC1C76B77B078E9EFA3E1D933E91A241D26FA4E3C3567B58E6286A91E2D7B33D49F08A267F8B", 12));
		    }
		    if (predicate == null)
		    {
			    throw new ArgumentNullException(Module.Decode("D6A0D003D912667A9DE02C1FD464E2BF68F96849F6FEA98D05AF3F226F4C5BD9D836F9B47AA09A929755D5C2F758FD8B7A02F757044746AC21B71181A459194E", 12));
		    }
		    if (runLength < 1)
		    {
			    throw new ArgumentOutOfRangeException(Module.Decode("DFD2198D21E1E2E9F06F598B05E573A3C92C0F8893602F94C26C98B45E6D58FF021DFCD308FDD732219048C25ED6A2D36D669AE876C9AD640908187E1194B5EA", 12));
		    }

		    int count = list.Count;
		    if (runLength > count)
		    {
			    return -1;
		    }

		    int index = 0;
		    int start = -1;
		    int run = 0;

		    foreach (TSource item in list)
		    {
			    if (predicate(item))
			    {
				    if (start < 0)
				    {
					    start = index;
				    }
				    run++;
				    if (run >= runLength)
				    {
					    return start;
				    }
			    }
			    else
			    {
				    run = 0;
				    start = -1;
			    }
			    index++;
		    }
		    return -1;
	    }
		#endregion

		#region Find + Predicate
	    ///  <summary>
	    ///  搜索集合逐个检查每个元素是否满足指定条件, 如果找到匹配项则返回该元素, 否则返回默认值.
	    ///  </summary>
	    ///  <param name="source"> 要查找的连续集合. </param>
	    ///  <param name="match"> 要对照其检查元素是否匹配的 Predicate 委托. </param>
	    ///  <returns> 满足指定条件的第一个元素. </returns>
	    public static TSource FindFirst<TSource>(IEnumerable<TSource> source, Predicate<TSource> match)
	    {
		    TSource result;

		    if (TryFindFirst(source, match, out result))
		    {
			    return result;
		    }
			
		    return default(TSource);
	    }

	    ///  <summary>
	    ///  尝试搜索枚举对象序列逐个检查每个元素是否满足指定条件, 如果找到匹配项则返回该元素, 否则返回默认值.
	    ///  </summary>
	    ///  <param name="source"> 要查找的连续集合. </param>
	    ///  <param name="match"> 要对照其检查元素是否匹配的 Predicate 委托. </param>
	    ///  <param name="result"> 查找到的满足指定条件的第一个元素. </param>
	    ///  <returns> 如果查找到匹配项返回 true, 否则返回 false. </returns>
	    public static bool TryFindFirst<TSource>(IEnumerable<TSource> source, Predicate<TSource> match, out TSource result)
	    {
		    if (source == null)
		    {
			    throw new ArgumentNullException(Module.Decode("D7E0CA773D2192AA3840C2AB6DC11194F5891BFE195CF15EABBE17C48F063D58EA36FD046282A6BCF1D26AC46526A2645A13AE6C090CB05E7ACEEBFD76BA3AFE", 7));
		    }
		    if (match == null)
		    {
			    throw new ArgumentNullException(Module.Decode("F1B251C977B446E3DA97F2305F95AF84679E91E439217E4997BC7AA451E883377BEA396618BEF6A8DFEB45051D11E147484BF9D14CED2AA564BCDB6BA8C9A502", 7));
		    }

		    foreach (TSource item in source)
		    {
			    if (match(item))
			    {
				    result = item;
				    return true;
			    }
		    }
		    result = default(TSource);
		    return false;
	    }
		#endregion

		#region FindLast + Predicate
	    ///  <summary>
	    ///  搜索集合逐个检查每个元素是否满足指定条件, 如果找到匹配项则返回最后一满足条件的元素, 否则返回默认值.
	    ///  </summary>
	    ///  <param name="source"> 要查找的连续集合. </param>
	    ///  <param name="match"> 要对照其检查元素是否匹配的 Predicate 委托. </param>
	    ///  <returns> 满足指定条件的最后一个元素. </returns>
	    public static TSource FindOrDefault<TSource>(IEnumerable<TSource> source, Predicate<TSource> match)
	    {
		    TSource result;

		    if (TryFindLast(source, match, out result))
		    {
			    return result;
		    }

		    return default(TSource);
	    }

	    ///  <summary>
	    ///  尝试搜索枚举对象序列逐个检查每个元素是否满足指定条件, 如果找到匹配项则返回最后一个满足条件的元素, 否则返回默认值.
	    ///  </summary>
	    ///  <param name="source"> 要查找的连续集合. </param>
	    ///  <param name="match"> 要对照其检查元素是否匹配的 Predicate 委托. </param>
	    ///  <param name="result"> 查找到的满足指定条件的最后一个元素. </param>
	    ///  <returns> 如果查找到匹配项返回 true, 否则返回 false. </returns>
	    public static bool TryFindLast<TSource>(IEnumerable<TSource> source, Predicate<TSource> match, out TSource result)
	    {
		    if (source == null)
		    {
			    throw new ArgumentNullException(Module.Decode("BED9FFCA42CADB00DD37EE44808C610E0C813AF95941DB8AC228EF09EB0EDB270B714673378F8C442B588A7E9A8E99C45CC69FE67D98BFAA5890E9E201E7276B", 12));
		    }
		    if (match == null)
		    {
			    throw new ArgumentNullException(Module.Decode("DA25A1792364DFED1EB3981CA9E664BC8E64E86C9658C8F2BF8CD27BB846B35C190B15CB2151FA81734605054A7DF53D9F1BBDF6871D0DFF364D848B54AB05DD", 12));
		    }

		    IList<TSource> list = source as IList<TSource>;
		    if (list != null)
		    {
				for (int index = list.Count - 1; index >= 0; index--)
				{
					TSource item = list[index];
					if (match(item))
					{
						result = item;
						return true;
					}
				}
				result = default(TSource);
				return false;
		    }

		    bool found = false;
		    result = default(TSource);
		    foreach (TSource item in source)
		    {
			    if (match(item))
			    {
				    result = item;
				    found = true;
			    }
		    }
		    return found;
	    }
		#endregion

		#region FindAll + Predicate
		/// <summary>
		/// 返回当前连续集合中满足特定条件的所有元素.
		/// </summary>
		/// <param name="source"> 要筛选的连续集合. </param>
		/// <param name="match"> 用于检查条件的 Predicate 委托. </param>
		public static IEnumerable<TSource> WhereLazy<TSource>(IEnumerable<TSource> source, Predicate<TSource> match)
		{
			FilterIterator<TSource> iterator = new FilterIterator<TSource>(-2);

			iterator.InputSource = source;
			iterator.TestCopy = match;

			return iterator;
		}
		#endregion

		#region IndexOf + Predicate
	    /// <summary>
	    /// 获取集合满足特定条件的第一个元素的的索引值.
	    /// </summary>
	    /// <param name="list"> 要获取索引值的连续集合. </param>
	    /// <param name="match"> 用于检查条件的 Predicate 委托. </param>
	    /// <returns> 第一个满足条件的元素的索引值, 如果不存在符合条件的元素或者当前集合为空, 则返回 -1. </returns>
	    public static int FindIndexEnumerated<TSource>(IList<TSource> list, Predicate<TSource> match)
	    {
		    if (list == null)
		    {
			    throw new ArgumentNullException(Module.Decode("3F902618F72B154D916BA8D4AF3ED19F63B2DB540E65947F87B299192BF81E4EC07199CF18BF969B3FD0A99B481E91C42C9F7C5079D2076F0E7B221CB5BE530B", 11));
		    }
		    if (match == null)
		    {
			    throw new ArgumentNullException(Module.Decode("8BB560D8059D1D94280817B2148CE969725EA59FA0E6F59F22011401D50314EBD33206776E26B9F8DE215F34C65CA8472C16A141BAE4E0D49A751996D1C61E8E", 11));
		    }

		    int index = 0;
		    foreach (TSource item in list)
		    {
			    if (match(item))
			    {
				    return index;
			    }
			    index++;
		    }
		    return -1;
	    }

	    /// <summary>
	    /// 获取集合满足特定条件的最后一个元素的的索引值.
	    /// </summary>
	    /// <param name="list"> 要获取索引值的连续集合. </param>
	    /// <param name="match"> 用于检查条件的 Predicate 委托. </param>
	    /// <returns> 最后一个满足条件的元素的索引值, 如果不存在符合条件的元素或者当前集合为空, 则返回 -1. </returns>
	    public static int FindLastIndex<TSource>(IList<TSource> list, Predicate<TSource> match)
	    {
		    if (list == null)
		    {
			    throw new ArgumentNullException(Module.Decode("99B2B71BC0BD515E5E0783B0E4E87B414D9A0FA3A747DB7F97E520F9F4674F5BA5532DA1FE30E1DD4B5694B69CD05B9A1A71E1CEE32AD92D779F30543635A81E", 1));
		    }
		    if (match == null)
		    {
			    throw new ArgumentNullException(Module.Decode("E7F1265B9E70E8B0F541B837E40ABA486363122ECED4FA140D7F992AD9663FC95B13CD94A067E425A9CDF8A57C19850F924352F0300CD19CFCEFE74E449E93F4", 1));
		    }

		    for (int index = list.Count - 1; index >= 0; index--)
		    {
			    if (match(list[index]))
			    {
				    return index;
			    }
		    }
		    return -1;
	    }

	    /// <summary>
	    /// 返回当前连续集合中满足特定条件的所有元素的索引值.
	    /// </summary>
	    /// <param name="list"> 要获取索引值的连续集合. </param>
	    /// <param name="match"> 用于检查条件的 Predicate 委托. </param>
	    /// <returns> 枚举包含满足条件的元素的索引值. </returns>
	    public static IEnumerable<int> MatchingIndexes<TSource>(IList<TSource> list, Predicate<TSource> match)
	    {
		    MatchingIndexIterator<TSource> iterator = new MatchingIndexIterator<TSource>(-2);
		    iterator.InputSource = list;
		    iterator.TestCopy = match;

		    return iterator;
	    }
		#endregion

		#region IndexOf + Generic TSource
	    /// <summary>
	    /// 位于当前连续集合中的第一个指定元素的索引值.
	    /// </summary>
	    /// <param name="list"> 要获取索引值的连续集合. </param>
	    /// <param name="value"> 要在集合中定位的值. </param>
	    /// <returns> 符合要求的索引值, 如果不存在该元素, 则返回 -1. </returns>
	    public static int IndexOf<TSource>(IList<TSource> list, TSource value)
	    {
		    return IndexOfUsing<TSource>(list, value, (IEqualityComparer<TSource>) EqualityComparer<TSource>.Default);
	    }

	    /// <summary>
	    /// 使用指定的相等比较器, 获取位于当前连续集合中的第一个指定元素的索引值.
	    /// </summary>
	    /// <param name="list"> 要获取索引值的连续集合. </param>
	    /// <param name="value"> 要在集合中定位的值. </param>
	    /// <param name="comparer"> 用于确定元素是否与指定的值相等的比较器. </param>
	    /// <returns> 符合要求的索引值, 如果不存在该元素, 则返回 -1. </returns>
	    public static int IndexOfUsing<TSource>(IList<TSource> list, TSource value, IEqualityComparer<TSource> comparer)
	    {
		    if (list == null)
		    {
			    throw new ArgumentNullException(Module.Decode("85C619457D0BAAADD831FC70036341485F0BF0BA015BEA663C209AE5A54FBC90DE51F29B97A7C26A7E48FA4C68A703307C0DD23C2ABEB25E15867E501EC6B811", 6));
		    }
		    if (comparer == null)
		    {
			    throw new ArgumentNullException(Module.Decode("67D65C20CB61230C42698A63501F2B6FF190907F89B1669EE196BB2BAE6A1FB14B7D9139D5EE52B3949E43ED2BB3E5F2675597D96A7F1A0FC0B8BD304E973F0D", 6));
		    }

		    int index = 0;
		    foreach (TSource item in list)
		    {
			    if (comparer.Equals(item, value))
			    {
				    return index;
			    }
			    index++;
		    }
		    return -1;
	    }

	    /// <summary>
	    /// 位于当前连续集合中的最后一个指定元素的索引值.
	    /// </summary>
	    /// <param name="list"> 要获取索引值的连续集合. </param>
	    /// <param name="value"> 要在集合中定位的值. </param>
	    /// <returns> 符合要求的索引值, 如果不存在该元素, 则返回 -1. </returns>
	    public static int LastIndexOf<TSource>(IList<TSource> list, TSource value)
	    {
		    return LastIndexOfUsing<TSource>(list, value, (IEqualityComparer<TSource>) EqualityComparer<TSource>.Default);
	    }

	    /// <summary>
	    /// 使用指定的相等比较器, 获取位于当前连续集合中的最后一个指定元素的索引值.
	    /// </summary>
	    /// <param name="list"> 要获取索引值的连续集合. </param>
	    /// <param name="value"> 要在集合中定位的值. </param>
	    /// <param name="comparer"> 用于确定元素是否与指定的值相等的比较器. </param>
	    /// <returns> 符合要求的索引值, 如果不存在该元素, 则返回 -1. </returns>
	    public static int LastIndexOfUsing<TSource>(IList<TSource> list, TSource value, IEqualityComparer<TSource> comparer)
	    {
		    if (list == null)
		    {
			    throw new ArgumentNullException(Module.Decode("7F35B4C73DCF33A8B8B86E0CA1492E92A4D27887E5E3E500E9B78F850F813ED5B9154E544FB266C7A448415468750C14804F43022C4F5A276A5413363B333939", 2));
		    }
		    if (comparer == null)
		    {
			    throw new ArgumentNullException(Module.Decode("A709AE8BCC3D0A283E8AD9400499715C43C362708BB4D9933BD9906367C8CB1A92AAFBABE7BE997B00D0DD4A14F5A214A7BB0B4245B358FA3AC2E785181F70A8", 2));
		    }

		    for (int index = list.Count - 1; index >= 0; index--)
		    {
			    if (comparer.Equals(list[index], value))
			    {
				    return index;
			    }
		    }
		    return -1;
	    }

	    /// <summary>
	    /// 返回当前集合中所有与指定元素相等的元素的索引值.
	    /// </summary>
	    /// <param name="list"> 要获取索引值的连续集合. </param>
	    /// <param name="value"> 要在集合中定位的值. </param>
	    /// <returns> 枚举包含特定次序的索引值. </returns>
	    public static IEnumerable<int> IndexesOfItem<TSource>(IList<TSource> list, TSource value)
	    {
		    return IndexesOfItemUsing<TSource>(list, value, (IEqualityComparer<TSource>) EqualityComparer<TSource>.Default);
	    }

	    /// <summary>
	    /// 使用指定的相等比较器, 返回当前集合中所有与指定元素相等的元素的索引值.
	    /// </summary>
	    /// <param name="list"> 要获取索引值的连续集合. </param>
	    /// <param name="value"> 要在集合中定位的值. </param>
	    /// <param name="comparer"> 用于确定元素是否与指定的值相等的比较器. </param>
	    /// <returns> 枚举包含特定次序的索引值. </returns>
	    public static IEnumerable<int> IndexesOfItemUsing<TSource>(IList<TSource> list, TSource value, IEqualityComparer<TSource> comparer)
	    {
		    IndexOfIterator<TSource> iterator = new IndexOfIterator<TSource>(-2);
		    iterator.InputSource = list;
		    iterator.ValueCopy = value;
		    iterator.Comparer = comparer;

		    return iterator;
	    }
		#endregion

		#region IndexOf + Collection
	    /// <summary>
	    /// 返回当前连续集合中第一个包含在指定元素组中的元素的索引值.
	    /// </summary>
	    /// <param name="list"> 要获取索引值的连续集合. </param>
	    /// <param name="values"> 要在集合中定位的元素组. </param>
	    /// <returns> 符合要求的索引值, 如果不存在这样的元素, 则返回 -1. </returns>
	    public static int CountLeadingExcept<TSource>(IList<TSource> list, IEnumerable<TSource> values)
	    {
		    return CountLeadingExceptUsing<TSource>(list, values, (IEqualityComparer<TSource>) EqualityComparer<TSource>.Default);
	    }

	    /// <summary>
	    /// 使用指定的相等比较器, 返回当前连续集合中第一个包含在指定元素组中的元素的索引值.
	    /// </summary>
	    /// <param name="list"> 要获取索引值的连续集合. </param>
	    /// <param name="values"> 要在集合中定位的元素组. </param>
	    /// <param name="comparer"> 用于确定元素是否相等的比较器. </param>
	    /// <returns> 符合要求的索引值, 如果不存在这样的元素, 则返回 -1. </returns>
	    public static int CountLeadingExceptUsing<TSource>(IList<TSource> list, IEnumerable<TSource> values, IEqualityComparer<TSource> comparer)
	    {
		    if (list == null)
		    {
			    throw new ArgumentNullException(Module.Decode("530A2F4470210D033EB630AE007DC0C717E2167C0B3CCB0A3F222C4E51C5567F1B9316F9D4EDF0EAC2A4F3DAB585EAC03DD33A876ECBA3EDC8E230ABB031E8D8C2AFD2E7AA1F663BA582AE5DA2121038259EF4F2945DDDB32415", 16));
		    }
		    if (values == null)
		    {
			    throw new ArgumentNullException(Module.Decode("FD91FA2F510BC58222CFFAE9F4DCE70C17EF89EF19239029CDB1359E68EF04E8614B68E98DBE9BC3DF3514037995B923A27D6D37AC4303330030B5E3BBFA6AFB", 16));
		    }
		    if (comparer == null)
		    {
			    throw new ArgumentNullException(Module.Decode("719F1A01B5CB7BB909BE33258B54F53C111FCB432B0F711DE59C395F4A3EA473335F46839A0A338678C556D2B022E79F45036AAEE739062C9777D6418FCA22E1", 16));
		    }

		    ItemSet<TSource> set = new ItemSet<TSource>(values, comparer);
		    int index = 0;
		    foreach (TSource item in list)
		    {
			    if (set.Contains(item))
			    {
				    return index;
			    }
			    index++;
		    }
		    return -1;
	    }
		#endregion
	}
}
