/// <summary>
/// Flag bits as the server packs them: bit n of an int, or bit n % 8 of byte n / 8 of an array.
/// A negative or out-of-range index reads as unset and is not written.
/// </summary>
public class BitOperator
{
    public static bool GetBitFlag(int nFlags, int nIndex)
    {
        if (nIndex < 0 || nIndex >= 32)
            return false;

        return (nFlags & (1 << nIndex)) != 0;
    }

    public static bool GetBitFlag(byte[] arrFlags, int nIndex)
    {
        if (arrFlags == null || nIndex < 0 || nIndex / 8 >= arrFlags.Length)
            return false;

        return (arrFlags[nIndex / 8] & (1 << (nIndex % 8))) != 0;
    }

    public static void SetBitFlag(byte[] arrFlags, int nIndex, bool bSet)
    {
        if (arrFlags == null || nIndex < 0 || nIndex / 8 >= arrFlags.Length)
            return;

        if (bSet)
            arrFlags[nIndex / 8] |= (byte)(1 << (nIndex % 8));
        else
            arrFlags[nIndex / 8] &= (byte)~(1 << (nIndex % 8));
    }
}
