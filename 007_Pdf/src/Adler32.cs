/// <summary>
/// Computes an Adler-32 checksum. Compute seeds the running value with 1, and Update folds bytes
/// into it, keeping the low half as a byte sum and the high half as a sum of those sums, each taken
/// modulo 65521.
/// </summary>
internal class Adler32
{
    private const int Base = 65521;
    private const int Shift = 16;
    private const int MaxBlock = 3800;
    public static long Compute(byte[] buffer, int offset, int count)
    {
        long checksum = 1L;
        Adler32.Update(ref checksum, buffer, offset, count);
        return checksum;
    }
    public static void Update(ref long checksum, byte[] buffer, int offset, int count)
    {
        uint value = (uint)checksum;
        uint low = value & 65535u;
        uint high = value >> Adler32.Shift;
        while (count > 0)
        {
            // Blocks of at most 3800 bytes keep both sums within uint range until each modulo
            // step.
            int block = System.Math.Min(count, Adler32.MaxBlock);
            count -= block;
            while ((block = block - 1) >= 0)
            {
                low += (uint)(buffer[offset++] & 255);
                high += low;
            }
            low %= 65521u;
            high %= 65521u;
        }
        value = (high << Adler32.Shift | low);
        checksum = value;
    }
}
