/// <summary>
/// Registers three SaveFlags members, a through c, each under a Module.Decode result of one shared
/// literal with key 12, reached through Instance.
/// </summary>
internal class KqRegistrar : ValueRegistry {

private KqRegistrar() {
		int key = 12;
		entries.Add (Module.Decode ("1hln h`78f,  \" bp9Qa<\'h=r", key), SaveFlags.a);
		entries.Add (Module.Decode ("1hln h`78f,  \" bp9Qa<\'h=r", key), SaveFlags.b);
		entries.Add (Module.Decode ("1hln h`78f,  \" bp9Qa<\'h=r", key), SaveFlags.c);
}

internal static KqRegistrar Instance = new KqRegistrar();

}
