/// <summary>
/// Fills a ValueRegistry with 48 entries, each pairing a string returned by Module.Decode with one
/// PropertyCodes member, a through av. All the work happens in the private constructor, which the
/// static Instance field runs, so callers share that one populated registry. Every entry decodes
/// the same literal with the same key, so the entries differ only in their PropertyCodes value, and
/// they are added in the order written.
/// </summary>
internal class AsiRegistrar : ValueRegistry {

/// <summary>
/// Private, so no code outside the class can create a second registry; the entries added here are
/// the ones Instance carries.
/// </summary>
private AsiRegistrar() {
		// The same key goes to every Decode call below, so changing it changes the decoded string
		// for all 48 entries at once, since they share one literal.
		int key = 9;
		// Entries go in one per PropertyCodes member, from a to z and then aa to av, in exactly
		// this order.
		entries.Add (Module.Decode (" '`78f,\u0029^*>o!i4`j)Q{8)", key), PropertyCodes.a);
		entries.Add (Module.Decode (" '`78f,\u0029^*>o!i4`j)Q{8)", key), PropertyCodes.b);
		entries.Add (Module.Decode (" '`78f,\u0029^*>o!i4`j)Q{8)", key), PropertyCodes.c);
		entries.Add (Module.Decode (" '`78f,\u0029^*>o!i4`j)Q{8)", key), PropertyCodes.d);
		entries.Add (Module.Decode (" '`78f,\u0029^*>o!i4`j)Q{8)", key), PropertyCodes.e);
		entries.Add (Module.Decode (" '`78f,\u0029^*>o!i4`j)Q{8)", key), PropertyCodes.f);
		entries.Add (Module.Decode (" '`78f,\u0029^*>o!i4`j)Q{8)", key), PropertyCodes.g);
		entries.Add (Module.Decode (" '`78f,\u0029^*>o!i4`j)Q{8)", key), PropertyCodes.h);
		entries.Add (Module.Decode (" '`78f,\u0029^*>o!i4`j)Q{8)", key), PropertyCodes.i);
		entries.Add (Module.Decode (" '`78f,\u0029^*>o!i4`j)Q{8)", key), PropertyCodes.j);
		entries.Add (Module.Decode (" '`78f,\u0029^*>o!i4`j)Q{8)", key), PropertyCodes.k);
		entries.Add (Module.Decode (" '`78f,\u0029^*>o!i4`j)Q{8)", key), PropertyCodes.l);
		entries.Add (Module.Decode (" '`78f,\u0029^*>o!i4`j)Q{8)", key), PropertyCodes.m);
		entries.Add (Module.Decode (" '`78f,\u0029^*>o!i4`j)Q{8)", key), PropertyCodes.n);
		entries.Add (Module.Decode (" '`78f,\u0029^*>o!i4`j)Q{8)", key), PropertyCodes.o);
		entries.Add (Module.Decode (" '`78f,\u0029^*>o!i4`j)Q{8)", key), PropertyCodes.p);
		entries.Add (Module.Decode (" '`78f,\u0029^*>o!i4`j)Q{8)", key), PropertyCodes.q);
		entries.Add (Module.Decode (" '`78f,\u0029^*>o!i4`j)Q{8)", key), PropertyCodes.r);
		entries.Add (Module.Decode (" '`78f,\u0029^*>o!i4`j)Q{8)", key), PropertyCodes.s);
		entries.Add (Module.Decode (" '`78f,\u0029^*>o!i4`j)Q{8)", key), PropertyCodes.t);
		entries.Add (Module.Decode (" '`78f,\u0029^*>o!i4`j)Q{8)", key), PropertyCodes.u);
		entries.Add (Module.Decode (" '`78f,\u0029^*>o!i4`j)Q{8)", key), PropertyCodes.v);
		entries.Add (Module.Decode (" '`78f,\u0029^*>o!i4`j)Q{8)", key), PropertyCodes.w);
		entries.Add (Module.Decode (" '`78f,\u0029^*>o!i4`j)Q{8)", key), PropertyCodes.x);
		entries.Add (Module.Decode (" '`78f,\u0029^*>o!i4`j)Q{8)", key), PropertyCodes.y);
		entries.Add (Module.Decode (" '`78f,\u0029^*>o!i4`j)Q{8)", key), PropertyCodes.z);
		// From here the members have two-letter names, aa onward, continuing the same sequence.
		entries.Add (Module.Decode (" '`78f,\u0029^*>o!i4`j)Q{8)", key), PropertyCodes.aa);
		entries.Add (Module.Decode (" '`78f,\u0029^*>o!i4`j)Q{8)", key), PropertyCodes.ab);
		entries.Add (Module.Decode (" '`78f,\u0029^*>o!i4`j)Q{8)", key), PropertyCodes.ac);
		entries.Add (Module.Decode (" '`78f,\u0029^*>o!i4`j)Q{8)", key), PropertyCodes.ad);
		entries.Add (Module.Decode (" '`78f,\u0029^*>o!i4`j)Q{8)", key), PropertyCodes.ae);
		entries.Add (Module.Decode (" '`78f,\u0029^*>o!i4`j)Q{8)", key), PropertyCodes.af);
		entries.Add (Module.Decode (" '`78f,\u0029^*>o!i4`j)Q{8)", key), PropertyCodes.ag);
		entries.Add (Module.Decode (" '`78f,\u0029^*>o!i4`j)Q{8)", key), PropertyCodes.ah);
		entries.Add (Module.Decode (" '`78f,\u0029^*>o!i4`j)Q{8)", key), PropertyCodes.ai);
		entries.Add (Module.Decode (" '`78f,\u0029^*>o!i4`j)Q{8)", key), PropertyCodes.aj);
		entries.Add (Module.Decode (" '`78f,\u0029^*>o!i4`j)Q{8)", key), PropertyCodes.ak);
		entries.Add (Module.Decode (" '`78f,\u0029^*>o!i4`j)Q{8)", key), PropertyCodes.al);
		entries.Add (Module.Decode (" '`78f,\u0029^*>o!i4`j)Q{8)", key), PropertyCodes.am);
		entries.Add (Module.Decode (" '`78f,\u0029^*>o!i4`j)Q{8)", key), PropertyCodes.an);
		entries.Add (Module.Decode (" '`78f,\u0029^*>o!i4`j)Q{8)", key), PropertyCodes.ao);
		entries.Add (Module.Decode (" '`78f,\u0029^*>o!i4`j)Q{8)", key), PropertyCodes.ap);
		entries.Add (Module.Decode (" '`78f,\u0029^*>o!i4`j)Q{8)", key), PropertyCodes.aq);
		entries.Add (Module.Decode (" '`78f,\u0029^*>o!i4`j)Q{8)", key), PropertyCodes.ar);
		// The @ prefix is needed because as is a C# keyword; it refers to the member named as.
		entries.Add (Module.Decode (" '`78f,\u0029^*>o!i4`j)Q{8)", key), PropertyCodes.@as);
		entries.Add (Module.Decode (" '`78f,\u0029^*>o!i4`j)Q{8)", key), PropertyCodes.at);
		entries.Add (Module.Decode (" '`78f,\u0029^*>o!i4`j)Q{8)", key), PropertyCodes.au);
		// av is the last of the 48 members added.
		entries.Add (Module.Decode (" '`78f,\u0029^*>o!i4`j)Q{8)", key), PropertyCodes.av);
	}

	/// <summary>
	/// Created by a static field initializer, so the constructor body has run before any code reads
	/// Instance.
	/// </summary>
	internal static AsiRegistrar Instance = new AsiRegistrar();

}
