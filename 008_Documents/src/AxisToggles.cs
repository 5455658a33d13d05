/// <summary>
/// Carries seven nullable flags. Each FlagNN is reachable through its property and through a
/// same-letter method pair, a to g in order. The parameterless form returns the flag and the bool?
/// form assigns it, so both routes share one backing value.
/// </summary>
internal class AxisToggles
{
    public bool? Flag01 { get; set; }

    public bool? Flag02 { get; set; }

    public bool? Flag03 { get; set; }

    public bool? Flag04 { get; set; }

    public bool? Flag05 { get; set; }

    public bool? Flag06 { get; set; }

    public bool? Flag07 { get; set; }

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
}
