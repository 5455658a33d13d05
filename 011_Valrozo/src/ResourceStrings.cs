/*
 * Holds a table that maps integer codes to values returned by Module.Decode, with one shared
 * instance per process. GetInstance creates that instance on its first call. The constructor fills
 * the table in Initialize, and Lookup then reads it by code.
 */
using System.Collections;

internal class ResourceStrings
{
	/// <summary>
	/// Stays null until the first GetInstance call and is assigned only there.
	/// </summary>
	internal static ResourceStrings Instance;

	/// <summary>
	/// Keyed by boxed int codes 1 through 24, each added exactly once.
	/// </summary>
	private Hashtable entries = new Hashtable();

	/// <summary>
	/// Private, so instances come only from GetInstance.
	/// </summary>
	private ResourceStrings()
	{
		this.Initialize();
	}

	private void Initialize()
	{
		// The same key is passed to every Decode call.
		int decodeKey = 15;
		// Hashtable.Add throws ArgumentException on a duplicate key, so a code may appear only
		// once here. The order of additions does not affect lookups.
		this.entries.Add(11, Module.Decode("1BFFF322D1D44924DD247E23157EC865", decodeKey));
		this.entries.Add(18, Module.Decode("69960875A07EATgxN", decodeKey));
		this.entries.Add(9, Module.Decode("F803C33910EDD2B65ADDB8D9DEC1956E", decodeKey));
		this.entries.Add(8, Module.Decode("7D4C8BDCA521E7AC23782DA2A19108A5", decodeKey));
		this.entries.Add(14, Module.Decode("CAC16F560BA8EAE8FAC7FDC8A7E08668", decodeKey));
		this.entries.Add(2, Module.Decode("46CBE0EAF3A4CA552A1385AF09BD6FC6", decodeKey));
		this.entries.Add(4, Module.Decode("422B916CBA43E2420955BAED87F7448B", decodeKey));
		this.entries.Add(5, Module.Decode("3217A39AA9244BE33C04CD2DA76799B1", decodeKey));
		this.entries.Add(12, Module.Decode("C6D1E5160F284C16AE7811EB360BE836", decodeKey));
		this.entries.Add(17, Module.Decode("2A4C88A74052E17182F23B4FBC8C9E8B", decodeKey));
		this.entries.Add(22, Module.Decode("07DCBEAC0CBD8849B9AA272645D56E70", decodeKey));
		this.entries.Add(3, Module.Decode("044A26B7EE0EC292F6A2A97EEC14B05D", decodeKey));
		this.entries.Add(24, Module.Decode("F8EF0C2202684CBB6A843C9B09CD7455", decodeKey));
		this.entries.Add(1, Module.Decode("2143FE47DD19F7BD1B582B844C64417B", decodeKey));
		this.entries.Add(15, Module.Decode("BFA949D833AD452D73492531D510F863", decodeKey));
		this.entries.Add(10, Module.Decode("1B4DA3179956AE0E4955E95F218F9394", decodeKey));
		this.entries.Add(21, Module.Decode("327DA82FC1234E984295B62EE17F70A8", decodeKey));
		this.entries.Add(6, Module.Decode("C9D6BF4E17119516C0B391930B7F265A", decodeKey));
		this.entries.Add(7, Module.Decode("4B6F545512F25DEF7DE513230EBE4C07", decodeKey));
		this.entries.Add(20, Module.Decode("858D711647474872753DCB31177114C3", decodeKey));
		this.entries.Add(19, Module.Decode("0390AC39510857C4DFB0CA20E7D3902A", decodeKey));
		this.entries.Add(13, Module.Decode("62B3BDBA519EB71F03DE37F8AAB1AE01", decodeKey));
		this.entries.Add(16, Module.Decode("A4D87DB192F270233A0BA8EA92E2620C", decodeKey));
		this.entries.Add(23, Module.Decode("2AF15F4289F3E8C3E3F38CB56201A81E", decodeKey));
	}

	internal static ResourceStrings GetInstance()
	{
		// The outer check skips the lock once the instance exists. The inner check stops two
		// threads that both saw null from each building a table.
		if (ResourceStrings.Instance == null)
		{
			lock (typeof(ResourceStrings))
			{
				if (ResourceStrings.Instance == null)
					ResourceStrings.Instance = new ResourceStrings();
			}
		}
		return ResourceStrings.Instance;
	}

	internal object Lookup(int code)
	{
		// Boxed ints compare by value, so the key matches. A code with no entry, such as 0 or 25,
		// returns null instead of throwing.
		return this.entries[code];
	}
}
