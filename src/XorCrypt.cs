/*
 * Transforms integers reversibly: Encrypt XORs with a fixed key and then swaps the two 16-bit
 * halves, and Decrypt swaps back before XORing, so Decrypt(Encrypt(v)) equals v.
 */
using System;

/// <summary>
/// Simple obfuscation algorithm to avoid trivial int value cheating.
/// </summary>
public static class XorCrypt
{
    private const UInt32 XorValue = 0xABCD1248;

    public static UInt32 Encrypt(UInt32 value)
    {
        return SwapBytes(value ^ XorValue);        
    }

    public static UInt32 Decrypt(UInt32 value)
    {
        return SwapBytes(value) ^ XorValue;
    }

    private static UInt32 SwapBytes(UInt32 value)
    {
        var b1 = GetByte(value, 0);
        var b2 = GetByte(value, 1);
        var b3 = GetByte(value, 2);
        var b4 = GetByte(value, 3);

        // Bytes 0, 1, 2, 3 move to positions 2, 3, 0, 1; for example, 0x11223344 becomes
        // 0x33441122, and swapping twice restores the input.
        var result = (b1 << Shift(2)) | (b2 << Shift(3)) | (b3 << Shift(0)) | (b4 << Shift(1));
        return result;
    }

    private static UInt32 GetByte(UInt32 value, Int32 byteIndex)
    {
        var mask = Mask(byteIndex);
        var bitShift = Shift(byteIndex);
        // Combining the uint value with the int mask widens both to long, so the top byte still
        // extracts correctly despite the negative mask.
        return (UInt32)((value & mask) >> bitShift);
    }

    private static Int32 Shift(Int32 byteIndex)
    {
        return byteIndex * 8;
    }

    private static Int32 Mask(Int32 byteIndex)
    {
        var mask = 0xFF << Shift(byteIndex);
        return mask;
    }
}
