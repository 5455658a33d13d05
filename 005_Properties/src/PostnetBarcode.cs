/*
 * Turns a digit string into a sequence of bar patterns, one per character. The constructor runs an
 * overridable normalize hook and appends a check digit when the length is odd. Enumerating the
 * object maps each stored digit to its pattern. Start and stop patterns come from separate
 * accessors.
 */
using System;
using System.Collections.Generic;

class PostnetBarcode : IEnumerable<string>
{
    /// <summary>
    /// Entries 0–9 are digit patterns indexed by digit value; entries 10 and 11 are the four-bit
    /// start and stop patterns.
    /// </summary>
    private static readonly string[] ONLY_SUFIX = 
		new string[] { "00110", "10001", "01001", "11000", "00101", "10100", 
					     "01100", "00011", "10010", "01010", "1010", "1101" };

    private string POSTNET_string;

    internal PostnetBarcode(string data)
    {
        // Normalize is virtual, so a subclass override runs here, before the subclass constructor
        // body.
        string tmp = this.Normalize(data);
        if (tmp.Length % 2 != 0)
        {
            this.POSTNET_string = tmp + ComputeCheckDigit(tmp);
        }
        else
        {
            this.POSTNET_string = tmp;
        }
    }

    internal virtual string Normalize(string Data) 
    {
        return Data;
    }

    private static int CheckCharacter(char ch)
    {
        int ret = -1;
        if (char.IsDigit(ch))
        {
            ret = (short)ch - 48;
        }
        else
        {
            throw new InvalidCharacterException(
                "The character is illegal.");
        }
        return ret;
    }

    protected static string ComputeCheckDigit(string Data)
    {
        int tmp = 0;
        string ret = "";
        int i = Data.Length - 1;
        // Weights alternate 1 and 3 from the rightmost digit; for "12": 2 + 1*3 = 5, giving
        // (10-5)%10 = 5.
        for (; i > 0; i = i - 2)
        {
            tmp += (short)Data[i] - 48 + ((short)Data[i - 1] - 48) * 3;
        }
        if (i == 0)
        {
            tmp += (short)Data[0] - 48;
        }
        // The outer modulo turns a sum ending in 0 into digit 0 rather than 10.
        tmp = (10 - (tmp % 10)) % 10;
        ret = tmp.ToString();
        return ret;
    }

    internal string GetStartPattern()
    {
        return ONLY_SUFIX[10];
    }

    internal string GetStopPattern()
    {
        return ONLY_SUFIX[11];
    }


    public IEnumerator<string> GetEnumerator()
    {
        int i = 0;
        char ch;
        string abc = this.POSTNET_string;

        for (; i < abc.Length; i++)
        {
            ch = abc[i];
            // Non-digit characters throw only here, when enumeration reaches them, not at
            // construction.
            yield return ONLY_SUFIX[CheckCharacter(ch)];
        }
        yield break;
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
        return this.GetEnumerator();
    }

}
