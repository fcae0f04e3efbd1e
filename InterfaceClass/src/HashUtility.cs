/*<start>*/using System;

/// <summary>
/// 计算字符串哈希值（FNV_Hash）
/// </summary>
internal sealed class HashUtility
{
    /// <summary>
    /// 字符串计算哈希值
    /// </summary>

    internal static UInt32 Fnv1aHash(String value)
    {
        UInt32 hval = 0;

        // Null hashes to 0; an empty string skips the loop and returns 2166136261, so the two
        // differ.
        if (value == null)
        {
            return hval;
        }

        hval = 2166136261;
        for (int i = 0; i < value.Length; i++)
        {
            hval ^= ((UInt32)value[i]);
            // Adding hval and its shifts by 1, 4, 7, 8 and 24 multiplies by 16777619, so this
            // matches Fnv1aHashFallback for every input.
            hval += (hval << 1) + (hval << 4) + (hval << 7) + (hval << 8) + (hval << 24);
        }

        return hval;
    }

    /// <summary>
    /// 字符串计算哈希值
    /// </summary>

    internal static UInt32 Fnv1aHashFallback(String value)
    {
        UInt32 hval = 0;

        if (value == null)
        {
            return hval;
        }

        hval = 2166136261;
        for (int i = 0; i < value.Length; i++)
        {
            hval ^= ((UInt32)value[i]);
            // Overflow wraps modulo 2^32 in the default unchecked context.
            hval *= 16777619;
        }

        return hval;
    }
}/*<end>*/
