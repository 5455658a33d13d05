/// <summary>
/// Registers five Direction2 values, Horizontal through Diagonal in that order, each paired with
/// Module.Decode of one shared literal under key 17, from a private constructor run for the static
/// Instance.
/// </summary>
internal class W6Registrar : ValueRegistry {

private W6Registrar() {
		int key = 17;
		entries.Add (Module.Decode ("\'{h\"`78f,e3?2=czy?d!p14?`", key), Direction2.Horizontal);
		entries.Add (Module.Decode ("\'{h\"`78f,e3?2=czy?d!p14?`", key), Direction2.Vertical);
		entries.Add (Module.Decode ("\'{h\"`78f,e3?2=czy?d!p14?`", key), Direction2.None2);
		entries.Add (Module.Decode ("\'{h\"`78f,e3?2=czy?d!p14?`", key), Direction2.Both2);
		entries.Add (Module.Decode ("\'{h\"`78f,e3?2=czy?d!p14?`", key), Direction2.Diagonal);
}

internal static W6Registrar Instance = new W6Registrar();

}
