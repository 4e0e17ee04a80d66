/*
 * Static helpers for random rolls, time-based ids and a reversible string encoding. RandomInt
 * builds a fresh generator on each call, and RandomHit and RandomWeightHit both roll through it.
 * EnCrypt XORs the text with the key's bytes and writes each resulting byte as three decimal
 * digits. DeCrypt reads three digits back per byte and applies the same XOR.
 */
using System;
using System.Text;

public class CommonMethod
{
    private static readonly string m_strKeyT = "KEY_PLACEHOLDER";
    /// <summary>
    /// 获取随机数
    /// </summary>
    /// <param name="min"></param>
    /// <param name="max"></param>
    /// <returns></returns>
    public static int RandomInt(int min, int max)
    {
        // Each call builds its own generator seeded from a new Guid's hash, so no generator state
        // is shared between calls.
        Random random = new System.Random(Guid.NewGuid().GetHashCode());
        // Random.Next excludes its upper bound, so max + 1 makes max reachable: RandomInt(1, 100)
        // returns 1 to 100.
        return random.Next(min, max + 1);
    }
    /// <summary>
    ///  获取机率命中
    /// </summary>
    /// <param name="rate">机率</param>
    /// <returns></returns>
    public static bool RandomHit(float rate)
    {
        int roll = RandomInt(1, 100);
        // A roll of 1 to 100 hits when it is at most rate*100. Rate 0.3 hits on 30 of 100 rolls,
        // rate 0 never hits, and rate 1 or more always hits.
        if (roll <= rate * 100)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 机率命中
    /// </summary>
    /// <param name="rates">机率落点数组，数组数值和必须为1</param>
    /// <returns>如果机率数值和小于1，返回0，否则返回命中落点</returns>
    public static int RandomHit(float[] rates)
    {
        // Rolls 1 to 10000 and walks the running sums: with rates {0.2, 0.5, 0.3}, rolls up to
        // 2000 give 0, rolls up to 7000 give 1, and the rest give 2.
        int roll = RandomInt(1, 10000);
        int pre = 0;
        for (int i = 0; i < rates.Length; i++)
        {
            if (roll <= rates[i] * 10000 + pre)
            {
                return i;
            }
            pre += (int)(rates[i] * 10000);
        }
        // Rolls past the summed rates fall through to index 0, which is the same result as a hit
        // on the first entry.
        return 0;
    }

    public static int RandomWeightHit(int min, int max, int weight = 1)
    {
        int sum = 0;
        for (int i = min; i <= max; i++)
        {
            sum += (int)Math.Pow(i, weight);
        }

        float[] rates = new float[max - min + 1];
        for (int i = min; i <= max; i++)
        {
            // Weights are stored in reverse order, so i's weight goes to result max+min-i. For min
            // 1, max 3, weight 1, sum is 6, rates are {3/6, 2/6, 1/6}, and 1 comes up half the
            // time.
            rates[max - i] = (float)Math.Pow(i, weight) / sum;
        }
        return CommonMethod.RandomHit(rates) + min;
    }

    /// <summary>
    /// 根据当前时间获取唯一ID
    /// </summary>
    /// <returns></returns>
    public static string GetID()
    {
        // Joins date and time fields with no padding or separators, then appends a Guid hash that
        // may be negative.
        return DateTime.Now.Year + DateTime.Now.Month.ToString() + DateTime.Now.Day + DateTime.Now.Hour + DateTime.Now.Minute + DateTime.Now.Second + DateTime.Now.Millisecond + Guid.NewGuid().GetHashCode();
    }
    /// <summary>
    /// 加密字符串
    /// </summary>
    /// <param name="strSource">源字符串</param>
    /// <returns>加密后的字符串</returns>
    public static string EnCrypt(string strSource)
    {
        string strTemp = XOR(strSource);
        byte[] bytesTemp = Encoding.Default.GetBytes(strTemp);
        string strReturn = string.Empty;
        foreach (byte byteTemp in bytesTemp)
        {
            // D3 pads each byte to three digits (5 becomes 005), giving the fixed width that
            // DeCrypt splits on.
            strReturn += string.Format("{0:D3}", (int)byteTemp);
        }
        return strReturn;
    }
    /// <summary>
    /// 解密字符串
    /// </summary>
    /// <param name="strDest">目标字符串</param>
    /// <returns>解密后的字符串</returns>
    public static string DeCrypt(string strDest)
    {
        // Text whose length is not a multiple of three cannot be split into byte triples, so an
        // empty string is returned.
        if (strDest.Length % 3 != 0)
        {
            return string.Empty;
        }
        int intBytesLength = strDest.Length / 3;
        byte[] bytesTemp = new byte[intBytesLength];
        for (int i = 0; i < intBytesLength; i++)
        {
            // A triple above 255, or one with non-digits, makes Convert.ToByte throw.
            bytesTemp[i] = Convert.ToByte(strDest.Substring(i * 3, 3));
        }
        string strTemp = Encoding.Default.GetString(bytesTemp);
        strTemp = XOR(strTemp);
        return strTemp;
    }
    /// <summary>
    /// 异或加解密
    /// </summary>
    /// <param name="strSource">源字符串</param>
    /// <returns>加解密后的字符串</returns>
    private static string XOR(string strSource)
    {
        byte[] bytesSecretKeyTemp = Encoding.Unicode.GetBytes(m_strKeyT);
        byte[] bytesTemp = Encoding.Default.GetBytes(strSource);
        for (int i = 0; i < bytesTemp.Length; i++)
        {
            // The key is read as UTF-16 bytes and repeated over the text, so byte i is XORed with
            // key byte i mod key length.
            bytesTemp[i] = (byte)(((byte)bytesTemp[i]) ^ bytesSecretKeyTemp[i % bytesSecretKeyTemp.Length]);
        }
        return Encoding.Default.GetString(bytesTemp);
    }

    public static char[] NumberToSingleChar(float number)
    {
        // Uses the current culture's float formatting, so the separator and digits depend on the
        // locale and the value.
        return number.ToString().ToCharArray();
    }
}
