/*
 * Wraps a string in a mutable StringValue that offers concatenation operators, comparisons,
 * searching, splitting and byte conversions, and adds a locking string builder and small static
 * helper classes. Most StringValue members pass Value to static generic helpers that take two
 * extra key arguments. Several of the helpers shown here act only when those keys combine to an
 * expected number and otherwise return a fixed fallback. Null StringValue operands in
 * concatenation are replaced through OrEmpty, and the implicit conversions map null to null in
 * both directions. LockedBuilder serializes every buffer access by locking on the instance.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Reflection.Emit;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;

namespace App.Data
{
    // CompAT strings.
    public partial class StringValue : IComparable<StringValue>
    {
        //Raw value
        public string Value = TextDecoder.DecodeSegment(7, 8, 502798538, 7);

        // Default constructor
        public StringValue()
        {
        }

        // Constructor...based on raw value
        public StringValue(string text)
        {
            Value = text;
        }

        public StringValue(StringValue other)
        {
            Value = other.Value;
        }

        // Implicit cast from string
        public static implicit operator StringValue(string text)
        {
            // A null string converts to a null StringValue rather than to a wrapper holding null.
            if (text == null)
            {
                return null;
            }
            return new StringValue(text);
        }

        /// <summary>
        /// Builds an array with exactly list.Count slots and fills it by casting each element's
        /// Value, so an empty list gives an empty array.
        /// </summary>
        public static TextValue[] ToArray(TrackedList<StringValue> list)
        {
            TextValue[] result = new TextValue[list.Count];
            for (int i = 0; i < result.Length; ++i)
            {
                result[i] = (TextValue)list[i].Value;
            }
            return result;
        }

        // The instance itself, or a fresh one when null
        public static StringValue OrEmpty(StringValue value) {if (value == null) {return new StringValue(LookupCache.DecodeString(24, 1190879348, 3, '`'));} else {return value;}}

        // Additive operators
        public static StringValue operator +(StringValue a, StringValue b) {StringBuilder sBuilder = new StringBuilder(OrEmpty(a).Value); TextValue.AppendText<StringBuilder, string>(sBuilder, OrEmpty(b).Value, 116, '\u0010'); return (StringValue)sBuilder.ToString();}
        /// <summary>
        /// Each additive overload seeds a StringBuilder with the left side and appends the right
        /// side. A null StringValue on either side is first replaced through OrEmpty, but a raw
        /// string operand is used as given.
        /// </summary>
        public static StringValue operator +(StringValue a, string b) {StringBuilder sBuilder = new StringBuilder(OrEmpty(a).Value); TextValue.AppendText<StringBuilder, string>(sBuilder, b, 1002, 'Ύ'); return(StringValue)sBuilder.ToString();}
        /// <summary>
        /// A null left string still works here, because a StringBuilder constructed from null
        /// starts out empty.
        /// </summary>
        public static StringValue operator +(string a, StringValue b) {StringBuilder sBuilder = new StringBuilder(a); TextValue.AppendText<StringBuilder, string>(sBuilder, OrEmpty(b).Value, 410, 'Ǿ'); return (StringValue)sBuilder.ToString();}
        public static StringValue operator +(StringValue a, int b) {StringBuilder sBuilder = new StringBuilder(OrEmpty(a).Value); NoOpSink.AppendNumber<StringBuilder>(sBuilder, b, 499, 425); return (StringValue)sBuilder.ToString();}
        public static StringValue operator +(int a, StringValue b) {StringBuilder sBuilder = new StringBuilder(a.ToString()); TextValue.AppendText<StringBuilder, string>(sBuilder, OrEmpty(b).Value, 591, 'ȫ'); return (StringValue)sBuilder.ToString();}

        public StringValue Reversed() { return new StringValue(FileAccessor.ToUpperText<string>(OrEmpty(this).Value, 752, 706)); }


        // A copy.
        public StringValue Duplicate()
        {
            return (StringValue)StringPool.DecodeValue<object>(this, 149, 203);
        }

        // Converter
        public override string ToString()
        {
            return Value;
        }

        /// <summary>
        /// A plain string argument is wrapped so that a StringValue can compare equal to a string.
        /// A null argument, or any type other than string or StringValue, gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            StringValue other;
            if (obj == null)
            {
                return false;
            }
            if (obj is string)
            {
                other = new StringValue((string)obj);
            }
            else
            {
                other = obj as StringValue;
                if (other == null)
                {
                    return false;
                }
            }
            return Flag2.AreEqual<string, string>(other.Value, Value, 'ȅ', 574);
        }

        public override int GetHashCode()
        {
            // 'ĩ' is 297, and 297 XOR 363 is 66, which passes the check in ComputeHashOf, so this
            // returns Value.GetHashCode().
            return LockedBuilder.ComputeHashOf<object>(Value, 'ĩ', 363);
        }

        public Flag ConvertTo(object obj)
        {
            return (Flag)CompareException.AreEqual<object, object>(this, obj, '$', 126);
        }

        /// <summary>
        /// '˱' is 753, and 753 XOR 691 is 66, so ComputeHashOf calls this instance's GetHashCode
        /// override and the result is the hash of Value.
        /// </summary>
        public int ComputeHash() {return LockedBuilder.ComputeHashOf<object>(this, '˱', 691);}
        public int OrdinalCompare(StringValue other) { return Renderer.FindLastIndex<string, string>(Value, (string)other, 513, 537); }

        // Replace the first occurrence.
        public StringValue ReplaceOnce(string oldText, string newText)
        {
            int p = Utilities2.FindIndex<string, string>(Value, oldText, 1019, 973);
            if (p < 0)
            {
                // When oldText is absent, the same instance is returned rather than a new one.
                return this;
            }
            // The tail starts right after the matched text. For example, with Value "abcabc",
            // oldText "bc" and p = 1, Substring(3) gives "abc".
            return (StringValue)(MemoryBuffer.ReadText<string>(Value, 0, p, 18, 11) + newText + Value.Substring(p + oldText.Length));
        }

        // CompareTo
        public int CompareTo(StringValue other) {return LookupKeyException.CompareStrings<string, string>(Value, other.Value, 468, 424);}

        public int LastIndexOf(string text) {return Renderer.FindLastIndex<string, string>(Value, text, 844, 852);}

        // Byte constructor
        public StringValue(byte[] bytes)
        {
            Value = TimestampConverter.GetEncoding('ū', 278).GetString(bytes);
        }
        public StringValue(byte[] bytes, string enc)
        {
            // Encoding.GetEncoding throws when enc is not a recognised encoding name.
            Value = Encoding.GetEncoding(enc).GetString(bytes);
        }
        public static implicit operator string(StringValue value)
        {
            // A null wrapper converts to a null string, so the conversion never dereferences a
            // missing instance.
            if (value == null)
            {
                return null;
            }
            return (string)ThreadEntry.CloneValue<string>(value.Value, 458, 'Ǭ');
        }
        // Split on a string delimiter.
        public StringValue[] SplitToArray(string delimiter)
        {
            object parts;
            StringValue[] result;

            // 247 XOR 133 is 114, so SplitText takes its real branch and splits with no limit on
            // the part count, keeping empty entries. Two adjacent delimiters therefore yield an
            // empty part between them.
            parts = StringSplitter.SplitText<string>(Value, new string[] { delimiter }, 2147483647, System.StringSplitOptions.None, 247, (char)133);
            result = new StringValue[((string[])parts).Length];

            for (int i = 0; i < ((string[])parts).Length; ++i)
            {
                result[i] = (StringValue)((string[])parts)[i];
            }
            return result;
        }

        // Substring
        public StringValue Slice(int start, int end)
        {
            // The second argument is a length computed as end minus start, so Slice(2, 5) asks for
            // 3 characters starting at index 2.
            return (StringValue)MemoryBuffer.ReadText<string>(Value, start, end - start, 541, 516);
        }
        // Substring
        public StringValue Truncate(int start)
        {
            return (StringValue)ActionHandler.Slice<string>(Value, start, 'ī', 'Ő');
        }

        public bool EndsWithText(string text)
        {
            // 345 XOR 316 is 101, so TextCheck's switch lands on case 1 and performs an EndsWith
            // test.
            return TextMatcher.TextCheck<string, string>(Value, text, 345, 316);
        }

        public StringValue TrimText()
        {
            return new StringValue(PathFormatter.ExpandPath<string>(Value, 31, 105));
        }

        // Convert to byte array, assuming UTF16LE
        public byte[] ToBytes()
        {
            // Allocates two bytes for every unit of the reported length. BlockCopy then copies
            // that many bytes from the character array, each char being two bytes in native order.
            byte[] bytes = new byte[AddKeyException.GetStringLength<string>(Value, '\u031A', 793) * 2];
            System.Buffer.BlockCopy((System.Array)Flag2.ToCharArray2<string>(Value, '\u001D', 113), 0, bytes, 0, bytes.Length);
            return bytes;
        }

        public StringValue UpperCase() {return new StringValue(CaseHelper.ToUpper<string>(Value, 194, '´'));}

        public int GetLength()
        {
            return AddKeyException.GetStringLength<string>(Value, '\u034D', 846);
        }

        public int CompareWith(StringValue other)
        {
            // The other side is lowercased with string.ToLower before string.CompareTo is applied.
            // A null other throws.
            return PathFormatter.ExpandPath<string>(Value, 261, 371).CompareTo(other.Value.ToLower());
        }

        public StringValue SubstituteAll(string oldText, string newText)
        {
            return (StringValue)FileHelper.ReplaceText<string, string, string>(Value, oldText, newText, 845, '\u0352');
        }

        public static string FormatObject(object value)
        {
            return StringPool.DecodeValue<object>(value, 823, 873);
        }

        public bool StartsWithText(string text)
        {
            return PrefixMatcher.Matches<string, string>(Value, text, 412, 398);
        }

        public int IndexOfText(string text)
        {
            return Utilities2.FindIndex<string, string>(Value, text, 210, 228);
        }

        public int FindFrom(string text, int start)
        {
            return CustomFormatter.IndexOfText<string, string>(Value, text, start, 629, 'ɺ');
        }

        public static StringValue Combine(string text, StringValue other)
        {
            return (StringValue)FileHelper.FormatText<object, string>(text, other, 9, 117);
        }

        public StringValue SubstituteFirst(string oldText, string newText)
        {
            return (StringValue)FileHelper.ReplaceText<string, string, string>(Value, oldText, newText, 319, 'Ġ');
        }

        public Flag AsToken(string text)
        {
            // 877 XOR 776 is 101, so this uses the same EndsWith branch of TextCheck as
            // EndsWithText and casts the result to Flag.
            return (Flag)TextMatcher.TextCheck<string, string>(Value, text, 877, 776);
        }

        /// <summary>
        /// The two key arguments are ignored. The builder and text are cast back to StringBuilder
        /// and string, and the text is appended.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void AppendText<T0, T1>(T0 builder, T1 text, int key1, int key2) where T0 : class where T1 : class
        {
            ((StringBuilder)(object)builder).Append((string)(object)text);
        }

        /// <summary>
        /// The key arguments are ignored, and bytes is appended through the object overload of
        /// StringBuilder.Append.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void AppendBytes<T0, T1>(T0 builder, T1 bytes, int key1, int key2) where T0 : class
        {
            ((StringBuilder)(object)builder).Append((object)bytes);
        }

        public bool MatchesPattern(string pattern)
        {
            // Returns true only when the helper reports at least one match of the pattern in
            // Value.
            if (CustomFormatter.CountMatches<MatchCollection>(Flag2.MatchAll<string, string>(Value, pattern, '.', 'y'), 535, 580) > 0)
            {
                return true;
            }
            return false;
        }

    }

    // Thread-safe string builder
    public class LockedBuilder
    {
        // Backing store
        private EncodedAttribute.BuilderHolder holder = new EncodedAttribute.BuilderHolder();

        /// <summary>
        /// Every constructor creates the holder's StringBuilder, so all later members can assume
        /// the buffer exists.
        /// </summary>
        public LockedBuilder()
        {
            holder.Buffer = new StringBuilder();
        }

        public LockedBuilder(string text)
        {
            holder.Buffer = new StringBuilder(text);
        }

        public LockedBuilder(int capacity)
        {
            holder.Buffer = new StringBuilder(capacity);
        }

        public void CopyToBuffer(byte[] source, int offset, int count)
        {
            // Locks on the instance, as Append, ToString and ToValue also do, so concurrent calls
            // on the same builder run one at a time.
            lock (this)
            {
                byte[] chunk;
                // Copies only the first count bytes of source into a fresh chunk before appending,
                // so offset is not used here.
                chunk = new byte[count];
                StreamException.CopyArray<System.Array, System.Array>(source, chunk, count, 85, 20);
                StringValue.AppendBytes<StringBuilder, object>(holder.Buffer, chunk, 1020, 899);
            }
        }
        /// <summary>
        /// The key arguments are ignored, and the argument is cast to AssemblyProductAttribute so
        /// its Product text can be returned.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static string h<T0>(T0 attribute, int key1, int key2) where T0 : class
        {
            return ((System.Reflection.AssemblyProductAttribute)(object)attribute).Product;
        }

        public LockedBuilder Append(string text)
        {
            // Returns the same instance, so calls can be chained while each single append stays
            // under the lock.
            lock (this)
            {
                TextValue.AppendText<StringBuilder, string>(holder.Buffer, text, 255, '\u009B');
                return this;
            }
        }

        public override string ToString()
        {
            lock (this)
            {
                return (string)StringPool.DecodeValue<object>(holder.Buffer, 731, 645);
            }
        }


        public StringValue ToValue()
        {
            lock (this)
            {
                return (StringValue)StringPool.DecodeValue<object>(holder.Buffer, 432, 494);
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static int ComputeHashOf<T0>(T0 text, char keyA, int keyB)
        {
            // The object's own hash is returned only when keyB XOR keyA equals 66. Any other key
            // pair yields the constant 5.
            if ((keyB ^ keyA) - 66 == 0)
            {
                return ((object)text).GetHashCode();
            }
            return 5;
        }

        [System.Security.SecuritySafeCritical]
        internal static string ReadName<T0>(T0 reader, char keyA, char keyB) where T0 : XmlReader
        {
            // The reader's current node name is returned only when the keys XOR to 53. Otherwise
            // the result is null.
            if ((keyB ^ keyA) - 53 == 0)
            {
                return reader.Name;
            }
            return null;
        }

        [System.Security.SecuritySafeCritical]
        internal static int Minimum(int a, int b, char keyA, short keyB)
        {
            // Math.Min is applied only when the keys XOR to 64. Any other pair returns 6, whatever
            // a and b are.
            if ((keyB ^ keyA) - 64 == 0)
            {
                return Math.Min(a, b);
            }
            return 6;
        }
    }

    // CompAT file operations
    public class TextMatcher
    {
        // Backing store
        private StringPool.StateHolder state = new StringPool.StateHolder();

        /// <summary>
        /// The size is stored in the shared state holder, not in a field of this class.
        /// </summary>
        public TextMatcher(int size)
        {
            state.Size = size;
        }

        /// <summary>
        /// The keys are ignored, and the argument is cast to Thread and started, so passing
        /// anything other than a Thread throws.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void t<T0>(T0 thread, int key1, int key2) where T0 : class
        {
            ((System.Threading.Thread)(object)thread).Start();
        }

        [System.Security.SecuritySafeCritical]
        internal static bool TextCheck<T0, T1>(T0 text, T1 part, int keyA, short keyB) where T0 : class where T1 : class
        {
            // A key XOR of 100 tests Contains, and 101 tests EndsWith. Every other key pair
            // returns true without looking at either string.
            switch ((keyB ^ keyA) - 100)
            {
                case 0:
                    return ((string)(object)text).Contains((string)(object)part);
                case 1:
                    return ((string)(object)text).EndsWith((string)(object)part);
                default:
                    return true;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void DeleteFile<T0>(T0 path, char keyA, char keyB) where T0 : class
        {
            // The file is deleted only when the keys XOR to 93. Otherwise the call does nothing.
            if ((keyB ^ keyA) - 93 == 0)
            {
                File.Delete((string)(object)path);
            }
        }
    }

    // CompAT System.String library component
    public class StringSplitter
    {
        /// <summary>
        /// Always returns 0.
        /// </summary>
        public static long ReadCount()
        {
            long vmmemsize = 0;
            return vmmemsize;
        }

        // text is a string instance
        [System.Security.SecuritySafeCritical]
        internal static string[] SplitText<T0>(T0 text, string[] separators, int count, StringSplitOptions options, int keyA, char keyB) where T0 : class
        {
            // When the keys XOR to something other than 114, no split happens and the separators
            // array itself is returned.
            if ((keyA ^ keyB) - 114 == 0)
            {
                return ((string)(object)text).Split(separators, count, options);
            }
            return separators;
        }
    }

    /// <summary>
    /// ResolveSize maps a mode value to a size and ignores its a and c arguments.
    /// </summary>
    public class SizeResolver
    {
        public static int LastValue;
        public int Index;

        public static int ResolveSize(int a, int b, StreamChecks c)
        {
            // SecondaryMode is checked first, so if both modes held the same value, 64 would win
            // over 48. Any unmatched b gives 0.
            if (ModeHelper.SecondaryMode == b)
            {
                return 64;
            }

            if (ModeHelper.DefaultMode == b)
            {
                return 48;
            }

            return 0;
        }
    }

    /// <summary>
    /// Three process-wide settable integers that start at 0 until assigned.
    /// </summary>
    public class Limits
    {
        public static int FirstLimit { get; set; }
        public static int SecondLimit { get; set; }
        public static int ThirdLimit { get; set; }
    }
}
