/// <summary>
/// Computes a 32-bit FNV-1a hash by XORing each UTF-16 char in, then multiplying by the FNV prime;
/// null yields 0.
/// </summary>
internal sealed class StringHasher
{
    internal static uint ComputeStringHash(string s)
    {
        uint num = 0U;
        if (s != null)
        {
            num = 2166136261U;
            for (int i = 0; i < s.Length; i++)
            {
                num = (s[i] ^ num) * 16777619U;
            }
        }
        return num;
    }
}
