/// <summary>
/// Several names share a value, for example Style8 and Style8B are both 8, so ToString on such a
/// value may return either name.
/// </summary>
internal enum CellStyleKey
{
	Style15 = 15,
	Style7 = 7,
	Style5 = 5,
	Style8 = 8,
	Style6 = 6,
	Style9 = 9,
	Style8B = 8,
	Style9B = 9,
	/// <summary>
	/// Style4000 sits far outside the 0 to 18 run, so code must not treat these values as a dense
	/// index.
	/// </summary>
	Style4000 = 4000,
	Style11 = 11,
	Style5B = 5,
	Style13 = 13,
	Style14 = 14,
	Style0 = 0,
	Style18 = 18,
	Style17 = 17,
	Style17B = 17,
	Style4 = 4,
	Style4B = 4,
	Style2 = 2,
	Style2B = 2,
	Style16 = 16,
	Style18B = 18,
	Style3 = 3,
	Style10 = 10,
	Style3B = 3,
	Style7B = 7,
	Style1 = 1,
	Style10B = 10,
	Style16B = 16,
	Style14B = 14,
	Style15B = 15,
	Style11B = 11,
	Style13B = 13,
	Style12 = 12,
	Style12B = 12,
	Style6B = 6,
	n = Style0,
	x = Style3,
	ab = Style1,
}
