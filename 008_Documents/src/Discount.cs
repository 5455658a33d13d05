/// <summary>
/// The shadow of a VML shape (v:shadow), each value null until set. The accessors carry the
/// converters' names.
/// </summary>
internal class Discount
{
    /// <summary>
    /// Eleven values, each null until its setter runs. Getters and setters are single letters that
    /// do not pair by name; for example, e() reads field1 while e(string) writes field6.
    /// </summary>
    private string field1;
    private string field2;
    private string field3;
    private string field4;
    private bool? field5;
    private string field6;
    private string field7;
    private bool? field8;
    private string field9;
    private string field10;
    private Status2? field11;

    public string e()
    {
        return this.field1;
    }

    /// <summary>
    /// f(string) stores field1, which e() returns, while f() reads field10, so getters and setters
    /// must be matched by field, not by letter.
    /// </summary>
    public void f(string value)
    {
        this.field1 = value;
    }

    public string c()
    {
        return this.field2;
    }

    public void d(string value)
    {
        this.field2 = value;
    }

    public string d()
    {
        return this.field3;
    }

    public void a(string value)
    {
        this.field3 = value;
    }

    public string h()
    {
        return this.field4;
    }

    public void b(string value)
    {
        this.field4 = value;
    }

    /// <summary>
    /// a() returns the bool? in field5, which b(bool?) writes; a(bool?) instead writes field8,
    /// which i() reads.
    /// </summary>
    public bool? a()
    {
        return this.field5;
    }

    public void b(bool? value)
    {
        this.field5 = value;
    }

    public string b()
    {
        return this.field6;
    }

    public void e(string value)
    {
        this.field6 = value;
    }

    public string k()
    {
        return this.field7;
    }

    public void c(string value)
    {
        this.field7 = value;
    }

    public bool? i()
    {
        return this.field8;
    }

    public void a(bool? value)
    {
        this.field8 = value;
    }

    public string j()
    {
        return this.field9;
    }

    public void g(string value)
    {
        this.field9 = value;
    }

    public string f()
    {
        return this.field10;
    }

    public void h(string value)
    {
        this.field10 = value;
    }

    public Status2? g()
    {
        return this.field11;
    }

    /// <summary>
    /// a(Status2?) is the only setter for field11, and a(null) does not compile because a also
    /// accepts string and bool?, so the null must be cast.
    /// </summary>
    public void a(Status2? value)
    {
        this.field11 = value;
    }
}
