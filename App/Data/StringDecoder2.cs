/*
 * Decodes strings held in one shared character table on demand, using an id and salt whose XOR
 * with a constant gives the entry's start offset. Each entry begins with a mask character, a
 * masked length header and a masked cache slot, followed by the payload. The payload is unmasked
 * with the mask and a repeating key and read back to front. Decoded strings go into a ten-entry
 * cache, so a later call for the same slot returns the stored string without decoding. The static
 * constructor fills the table, key and cache before DecodeString first runs.
 */
using System.Reflection;
using System.Text;

namespace App.Data
{
    public class StringDecoder2
    {
        private static readonly object key;
        private static readonly object data;
        private static readonly object cache;

        static StringDecoder2()
        {
            data = new char[]
            {
                '⡀', '⡆', '⡀', 'Ᲊ', '㋠', '㑯', 'ᱵ', 'ϰ', 'ࡿ', '쾠', '쾢', '쾡', 'ﮍ', '\uE42D', '⮅', '⮙', '⮇', '\0', 'ஏ', 'ؖ',
                '∋', 'ώ', 'ㄕ', '㞌', 'ῲ', '5', 'ா', 'ا', '∹', '\u1F5A', 'ㅮ', '㞫', 'ᾲ', '1', 'ஸ', 'ؽ', '∨',
                'ἑ', 'ㄤ', '㞶', 'ᾳ', '&', 'ந', 'ؽ', '∠', '䜭', '䜠', '䜮', '油', '朰', '檾', '亥', '珒', '嶬', '嬨',
                '猺', '河', '札', '檯', '亪', '珖', '뛎', '뛊', '뛊', '隳', '魨', '뽧', '艚', 'ꥂ', 'ꥆ', 'ꥇ', '蓤',
                'ꃫ', '鶚', '뎩', 'ޛ', 'ޙ', 'ޝ', 'ᵾ', '\u1BFB', '︥', '︶', '︢', '쨲', '햻', '\uDE25', '펧', '\uF7A2', '쫞', '\uE4BF',
                '\uE226', '쨨', '햽', '\uDE3A', '펺', '\uF7B5', '쫜', '\uE4A5', '\uE231', '쨲', '햻', '\uDE2F', '똩', '똧', '똡', 'ꨁ', '舕', '鶜',
                '阁', '鮚', '뾿', '苷', '겉', 'ꨁ', '舕', '鶞', '阆', '鮊', '뾯', '\uF353', '\uF34E', '\uF35A', '\uEF29', '윰', '\uD8F0', '퍿',
                '\uDEE1', '\uFAF6', '잌', '\uE9C4', '\uEF29', '인', '\uD8E7', '퍼', '\uDEE3', '\uFAE2', '잫', '\uE9B6', '\uEF6C', '읹', '\uD8ED', '퍪', '\uDEF6', '\uFAFE', '잭', '\uE9B6',
                '\uEF6D', '읦', '\uD8F7', '퍵', '\uDEC6'
            };
            key = new char[] { 'K', 'E', 'Y', '_', 'H', 'E', 'R', 'E' };
            cache = new string[10];
        }

        internal static string DecodeString(Assembly assembly, int id, int salt)
        {
            int start = id ^ 1755895955 ^ salt;
            char[] chars = (char[])data;
            // The slot is the third character XORed with the mask, and it must fall in 0 to 9 to
            // index the cache.
            int slot = chars[start + 2] ^ chars[start];

            string cached = ((string[])cache)[slot];
            if (cached != null)
            {
                return cached;
            }

            char[] keyChars = (char[])key;
            int position = start;
            StringBuilder builder = new StringBuilder();
            char mask = chars[position];
            int header = chars[position + 1] ^ mask;

            position += 3;
            // Drops header bit 5 and closes the gap: a header of 69 gives 5 | (64 >> 1) = 37.
            int length = header & 31 | (header & 65472) >> 1;
            // Bit 5 marks a long entry whose length continues in one more masked character, which
            // the position then moves past.
            if ((header & 32) != 0)
            {
                length = length << 15 | chars[position++] ^ mask;
            }

            for (int step = 1; step <= length; step++)
            {
                // The first step reads the last payload character, so the text comes out reversed.
                // The key character depends on both step and position.
                builder.Append((char)(mask ^ chars[position + length - step] ^ keyChars[(step + position + 17) % keyChars.Length]));
            }

            string result = builder.ToString();
            ((string[])cache)[slot] = result;
            return result;
        }
    }
}
