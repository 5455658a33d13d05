/// <summary>
/// Decoder variant whose only difference from DataBarOmnidirectionalDecoder is the fixed flag value it reports.
/// </summary>
internal class DataBarTruncatedDecoder : DataBarOmnidirectionalDecoder {

    internal override long GetFlags() {
        return 68719476736L;
    }

    public DataBarTruncatedDecoder() {
    }
}
