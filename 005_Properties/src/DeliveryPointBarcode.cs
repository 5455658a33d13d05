/// <summary>
/// Normalize pads the input with leading zeros or truncates it to exactly 13 characters, so the
/// base constructor always appends a check digit.
/// </summary>
class DeliveryPointBarcode : PostnetBarcode
{
    internal DeliveryPointBarcode(string data) : base(data)
    {
    }

    internal override string Normalize(string Data)
    {
        string tmp = Data;
        // data is 13 fixed length
        while (tmp.Length > 13)
        {
            tmp = tmp.Substring(0, 13);
        }
        while (tmp.Length < 13)
        {
            tmp = "0" + tmp;
        }
        return tmp;
    }

}
