/// <summary>
/// Off 0 and On 1. Default aliases On, not the zero value.
/// </summary>
internal enum Toggle4
{
	Off,
	On,
	Default = On
}
