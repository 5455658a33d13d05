/// <summary>
/// One handle of a VML shape (v:h), each value null until set.
/// </summary>
internal class RowValues
{
    private bool? field1;
    private bool? field2;
    private string field3;
    private string field4;
    private string field5;
    private string field6;
    private bool? field7;
    private string field8;
    private string field9;

    public bool? GetFlag1()
    {
        return this.field1;
    }

    public void SetFlag1(bool? value)
    {
        this.field1 = value;
    }

    public bool? GetFlag2()
    {
        return this.field2;
    }

    public void SetFlag2(bool? value)
    {
        this.field2 = value;
    }

    public string GetText1()
    {
        return this.field3;
    }

    public void SetText1(string value)
    {
        this.field3 = value;
    }

    public string GetText2()
    {
        return this.field4;
    }

    public void SetText2(string value)
    {
        this.field4 = value;
    }

    public string GetText3()
    {
        return this.field5;
    }

    public void SetText3(string value)
    {
        this.field5 = value;
    }

    public string GetText4()
    {
        return this.field6;
    }

    public void SetText4(string value)
    {
        this.field6 = value;
    }

    public bool? GetFlag3()
    {
        return this.field7;
    }

    public void SetFlag3(bool? value)
    {
        this.field7 = value;
    }

    public string GetText5()
    {
        return this.field8;
    }

    public void SetText5(string value)
    {
        this.field8 = value;
    }

    public string GetText6()
    {
        return this.field9;
    }

    public void SetText6(string value)
    {
        this.field9 = value;
    }
}
