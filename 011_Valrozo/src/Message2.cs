/// <summary>
/// Six values from 1 to 6: Tile, Fill and Stretch take the odd ones, and None2, Center2 and Auto2
/// the even ones.
/// </summary>
internal enum Message2
{
	None2 = 2, 
	Center2 = 4, 
	Auto2 = 6, 
	Tile = 1, 
	Fill = 3, 
	Stretch = 5, 
}
