/// <summary>
/// Builds one shared table that maps decoded strings to KeyCode values, filled when the type is
/// first used. The private constructor adds each pair to the inherited entries collection in a
/// fixed sequence. The Instance field is the only way to reach the table, and nothing else in this
/// class changes it.
/// </summary>
internal class FormatTokenRegistry : ValueRegistry
{
	/// <summary>
	/// The static initializer creates this on first access to the type, so the table is complete
	/// before any caller reads it. The field is not readonly, so reassigning it replaces the table
	/// for every user.
	/// </summary>
	internal static FormatTokenRegistry Instance = new FormatTokenRegistry();

	private FormatTokenRegistry() : base()
	{
		
		// The same argument goes to Module.Decode for every key below, so each key rests wholly on
		// what that call returns; only the KeyCode value differs between calls.
		int num = 19;
		// Keys go one by one into the base class's entries, so whatever rules that collection
		// applies to keys take effect here. An exception thrown during this constructor surfaces
		// as a TypeInitializationException on first use of Instance.
		base.entries.Add(Module.Decode(null, num), KeyCode.a7);
		base.entries.Add(Module.Decode(null, num), KeyCode.ay);
		base.entries.Add(Module.Decode(null, num), KeyCode.ax);
		base.entries.Add(Module.Decode(null, num), KeyCode.a6);
		base.entries.Add(Module.Decode(null, num), KeyCode.a5);
		base.entries.Add(Module.Decode(null, num), KeyCode.a4);
		base.entries.Add(Module.Decode(null, num), KeyCode.a3);
		base.entries.Add(Module.Decode(null, num), KeyCode.a2);
		base.entries.Add(Module.Decode(null, num), KeyCode.a1);
		base.entries.Add(Module.Decode(null, num), KeyCode.a0);
		base.entries.Add(Module.Decode(null, num), KeyCode.az);
		base.entries.Add(Module.Decode(null, num), KeyCode.aw);
		base.entries.Add(Module.Decode(null, num), KeyCode.an);
		base.entries.Add(Module.Decode(null, num), KeyCode.am);
		base.entries.Add(Module.Decode(null, num), KeyCode.al);
		base.entries.Add(Module.Decode(null, num), KeyCode.ak);
		base.entries.Add(Module.Decode(null, num), KeyCode.aj);
		base.entries.Add(Module.Decode(null, num), KeyCode.ai);
		base.entries.Add(Module.Decode(null, num), KeyCode.ah);
		base.entries.Add(Module.Decode(null, num), KeyCode.ag);
		base.entries.Add(Module.Decode(null, num), KeyCode.af);
		base.entries.Add(Module.Decode(null, num), KeyCode.ae);
		base.entries.Add(Module.Decode(null, num), KeyCode.av);
		base.entries.Add(Module.Decode(null, num), KeyCode.ad);
		base.entries.Add(Module.Decode(null, num), KeyCode.ac);
		base.entries.Add(Module.Decode(null, num), KeyCode.au);
		base.entries.Add(Module.Decode(null, num), KeyCode.at);
		base.entries.Add(Module.Decode(null, num), KeyCode.@as);
		base.entries.Add(Module.Decode(null, num), KeyCode.ar);
		base.entries.Add(Module.Decode(null, num), KeyCode.aq);
		base.entries.Add(Module.Decode(null, num), KeyCode.ap);
		base.entries.Add(Module.Decode(null, num), KeyCode.ao);
		base.entries.Add(Module.Decode(null, num), KeyCode.ab);
		base.entries.Add(Module.Decode(null, num), KeyCode.s);
		base.entries.Add(Module.Decode(null, num), KeyCode.r);
		base.entries.Add(Module.Decode(null, num), KeyCode.q);
		base.entries.Add(Module.Decode(null, num), KeyCode.p);
		base.entries.Add(Module.Decode(null, num), KeyCode.o);
		base.entries.Add(Module.Decode(null, num), KeyCode.n);
		base.entries.Add(Module.Decode(null, num), KeyCode.m);
		base.entries.Add(Module.Decode(null, num), KeyCode.l);
		base.entries.Add(Module.Decode(null, num), KeyCode.k);
		base.entries.Add(Module.Decode(null, num), KeyCode.j);
		base.entries.Add(Module.Decode(null, num), KeyCode.aa);
		base.entries.Add(Module.Decode(null, num), KeyCode.i);
		base.entries.Add(Module.Decode(null, num), KeyCode.h);
		base.entries.Add(Module.Decode(null, num), KeyCode.g);
		base.entries.Add(Module.Decode(null, num), KeyCode.f);
		base.entries.Add(Module.Decode(null, num), KeyCode.e);
		base.entries.Add(Module.Decode(null, num), KeyCode.d);
		base.entries.Add(Module.Decode(null, num), KeyCode.c);
		base.entries.Add(Module.Decode(null, num), KeyCode.b);
		base.entries.Add(Module.Decode(null, num), KeyCode.a);
		base.entries.Add(Module.Decode(null, num), KeyCode.z);
		base.entries.Add(Module.Decode(null, num), KeyCode.y);
		base.entries.Add(Module.Decode(null, num), KeyCode.x);
		base.entries.Add(Module.Decode(null, num), KeyCode.w);
		base.entries.Add(Module.Decode(null, num), KeyCode.v);
		base.entries.Add(Module.Decode(null, num), KeyCode.u);
		base.entries.Add(Module.Decode(null, num), KeyCode.t);
	}
}
