/// <summary>
/// Carries ten nullable flags, each readable and writable both as a FlagNN property and through a
/// one-letter method pair, a to j in order. The parameterless form returns the flag and the bool?
/// form assigns it. Both routes share the property's backing value, so a change through one shows
/// through the other; for example, h(true) makes Flag08 return true.
/// </summary>
internal class ChartToggles
{
    public bool? Flag01 { get; set; }

    public bool? Flag02 { get; set; }

    public bool? Flag03 { get; set; }

    public bool? Flag04 { get; set; }

    public bool? Flag05 { get; set; }

    public bool? Flag06 { get; set; }

    public bool? Flag07 { get; set; }

    public bool? Flag08 { get; set; }

    public bool? Flag09 { get; set; }

    public bool? Flag10 { get; set; }

    // Flag01... under the converters' letters.
    public bool? a() { return this.Flag01; }

    public void a(bool? value) { this.Flag01 = value; }

    public bool? b() { return this.Flag02; }

    public void b(bool? value) { this.Flag02 = value; }

    public bool? c() { return this.Flag03; }

    public void c(bool? value) { this.Flag03 = value; }

    public bool? d() { return this.Flag04; }

    public void d(bool? value) { this.Flag04 = value; }

    public bool? e() { return this.Flag05; }

    public void e(bool? value) { this.Flag05 = value; }

    public bool? f() { return this.Flag06; }

    public void f(bool? value) { this.Flag06 = value; }

    public bool? g() { return this.Flag07; }

    public void g(bool? value) { this.Flag07 = value; }

    public bool? h() { return this.Flag08; }

    public void h(bool? value) { this.Flag08 = value; }

    public bool? i() { return this.Flag09; }

    public void i(bool? value) { this.Flag09 = value; }

    public bool? j() { return this.Flag10; }

    public void j(bool? value) { this.Flag10 = value; }
}
