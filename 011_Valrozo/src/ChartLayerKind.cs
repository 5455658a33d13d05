/// <summary>
/// Layers 0 to 2, plus Unset at 65535, the largest ushort, which is also named a and None.
/// </summary>
internal enum ChartLayerKind
{
	Unset = 65535, 
	Layer1 = 1, 
	Layer0 = 0, 
	Layer2 = 2, 
	a = Unset,
	None = Unset,
}
