/// <summary>
/// Scrambles data in place and returns that same array; seed needs at least three bytes. Each byte
/// is XORed with seed[1], the previous input byte plus 3, and one byte from a linear congruential
/// step that runs every second byte.
/// </summary>
internal static class ByteScrambler
{
    public static byte[] Scramble(byte[] seed, byte[] data)
    {
        byte uu = seed[1];
        int length = data.Length;
        byte tu = (byte)(length + 11 ^ uu + 7);
        uint r0 = (seed[0] | (uint)seed[2] << 8) + ((uint)tu << 3);
        ushort r1 = 0;
        for (int i = 0; i < data.Length; ++i)
        {
            if ((i & 1) == 0)
            {
                r0 = r0 * 214013 + 2531011;
                r1 = (ushort)(r0 >> 0x10);
            }
            byte bl = (byte)r1;
            r1 >>= 8;
            byte amp = data[i];
            data[i] = (byte)(amp ^ uu ^ tu + 3 ^ bl);
            tu = amp;
        }
        return data;
    }
}
