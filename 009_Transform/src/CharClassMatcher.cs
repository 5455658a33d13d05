/// <summary>
/// Tests characters against the ranges of one selected record. ContainsCode must run first: it
/// finds the record by Id, caches the id, loads its ranges and puts a cursor on the middle span; id
/// 1200 is accepted with no ranges, so ContainsChar then answers false. ContainsChar walks from the
/// cursor toward the character and moves the cursor onto the span it lands in, so nearby characters
/// are found quickly. A character in a gap or beyond every span gives true; one equal to a newly
/// reached span's Low, or in a span without payload, gives false; otherwise true when its payload
/// bit is clear.
/// </summary>
internal class CharClassMatcher : CharClassBase
{
    private int _recordId;
    private RangeSpan _current;
    private int _index;
    private RangeSpan[] _ranges;

    public bool ContainsCode(int id)
    {
        // Repeating the last id skips the search only when its ranges are loaded or it is 1200; a
        // failed earlier lookup leaves _ranges null, so the search runs again.
        if (id == _recordId && (_ranges != null || id == 1200))
        {
            return true;
        }
        _recordId = id;
        _ranges = null;
        if (id == 1200)
        {
            return true;
        }
        // Scanning from the end means the last record wins when Ids repeat; a record with five
        // spans starts the cursor at index 2.
        for (int i = Records.Length - 1; i >= 0; i--)
        {
            if (Records[i].Id == id)
            {
                _ranges = Records[i].Ranges;
                _index = _ranges.Length / 2;
                _current = _ranges[_index];
                return true;
            }
        }
        return false;
    }

    public bool ContainsChar(char ch)
    {
        if (_ranges == null)
        {
            return false;
        }
        if (ch > _current.High)
        {
            for (int i = _index + 1; i < _ranges.Length; i++)
            {
                if (ch > _ranges[i].High)
                {
                    continue;
                }
                if (ch < _ranges[i].Low)
                {
                    return true;
                }
                if (ch == _ranges[i].Low)
                {
                    return false;
                }
                _index = i;
                _current = _ranges[i];
                if (_current.Offset == 65535)
                {
                    return false;
                }
                // The payload index is Offset plus the distance from Low: with Low 0x41, Offset 10
                // and 'C', byte 12 is read.
                return (PayloadBytes[_current.Offset + (ch - _current.Low)] & _current.Mask) == 0;
            }
            return true;
        }
        if (ch < _current.Low)
        {
            for (int i = _index - 1; i >= 0; i--)
            {
                if (ch < _ranges[i].Low)
                {
                    continue;
                }
                if (ch > _ranges[i].High)
                {
                    return true;
                }
                if (ch == _ranges[i].Low)
                {
                    return false;
                }
                _index = i;
                _current = _ranges[i];
                if (_current.Offset == 65535)
                {
                    return false;
                }
                return (PayloadBytes[_current.Offset + (ch - _current.Low)] & _current.Mask) == 0;
            }
            return true;
        }
        if (_current.Offset == 65535)
        {
            return false;
        }
        return (PayloadBytes[_current.Offset + (ch - _current.Low)] & _current.Mask) == 0;
    }
}
