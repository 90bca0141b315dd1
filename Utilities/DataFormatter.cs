/*
 * Turns numbers, byte arrays and timestamps into display text, and packs integers into or reads
 * them from big-endian byte sequences. The static constructor fills EmptyValue and Pattern once;
 * GetEmptyValue reads EmptyValue, and ResolveValue matches input against Pattern. Text pieces such
 * as units, separators and padding come from resolver calls and are joined by helper concatenation
 * calls. ConvertSafely runs Normalize, which in turn runs Resolve, so each step sees the previous
 * step's output. The byte and number helpers keep no state and can be called in any order.
 */
namespace Utilities
{
    using System;

    /// <summary>
    /// Has static members only; the internal constructor does nothing, so no instance holds state.
    /// </summary>
    internal sealed class DataFormatter
    {
        /// <summary>
        /// Set once in the static constructor and read by GetEmptyValue, which wraps it in a
        /// y.ErrorInfo.
        /// </summary>
        internal static readonly TextValue EmptyValue;
        /// <summary>
        /// Set once in the static constructor; ResolveValue hands it to NetworkProbe.ResolveHandler
        /// together with the input text and returns group 2 of a match.
        /// </summary>
        private static readonly y.IEndpoint Pattern;

        [System.Security.SecuritySafeCritical]
        static DataFormatter()
        {
            // The runtime runs this constructor once, before the first use of any static member.
            // InitializeResolver is called first, ahead of the two lookups that fill the fields.
            ResourceLoader4.InitializeResolver();
            EmptyValue = ObjectConverters.CastEntry<string>(ResourceLoader3.DecodeString(1109385747, typeof(FormBuilder.ListHandler), 2, 11L), 'Ƭ', 'ǝ');
            Pattern = ConfigStore.ConvertHandle<string>(StringDecoder.DecodeString(null, 7, 1746457154), y.IEndpoint.u, 'ǅ', 'ƍ');
        }

        internal DataFormatter()
        {
        }

        internal static TextValue GetEmptyValue()
        {
            // If the node returned here does not implement y.IWritable, the as cast yields null
            // and the b() call below throws NullReferenceException.
            object node = ControlHost.CreateDefaultNode(552, 588);
            return new y.ErrorInfo(EmptyValue).y((node as y.IWritable).b());
        }

        /// <summary>
        /// Thresholds are strict, so a size exactly on a boundary drops to the smaller unit: 1024
        /// takes the plain-number branch, and 1,073,741,824 gives 1024 in the middle unit. Example:
        /// 1536 exceeds 1024 but not 1,048,576, so 1536 / 1024d = 1.5 is formatted and a suffix is
        /// appended.
        /// </summary>
        internal static TextValue FormatSize(long size)
        {
            // One formatter object is built for each call and passed to GetTextValue in all three
            // scaled branches; the negative and plain branches do not use it.
            object formatter = new y.nk(StringDecryptor.DecodeString(0, 331853868, 7L, null));
            if (size > 1073741824L)
            {
                return ObjectConverters.CastEntry<string>(NetworkHelpers3.ConcatStrings<string, string>(Helpers.GetTextValue<object, y.oq>((y.oq)formatter, (object)(size / 1.073741824e+09), 20, '\u000C'), StringTable.DecodeEntry('©', '\u0013', 1811720578, 7), 'ō', 322), 'ĵ', 'ń');
            }
            if (size > 1048576L)
            {
                return ObjectConverters.CastEntry<string>(NetworkHelpers3.ConcatStrings<string, string>(Helpers.GetTextValue<object, y.oq>((y.oq)formatter, (object)(size / 1.048576e+06), 806, '̾'), MainForm2.DecodeString(1857160811, 1, 25, typeof(SliderView)), 'ϯ', 992), '˛', 'ʪ');
            }
            if (size > 1024L)
            {
                return (TextValue)NetworkHelpers3.ConcatStrings<string, string>(Helpers.GetTextValue<object, y.oq>((y.oq)formatter, (object)(size / 1024d), 180, '¬'), Helpers.LookupTable.DecodeText(typeof(StringDecoder), 0, 969722353), 'ş', 336);
            }
            // The negative test comes after the three range tests, which any negative size fails,
            // so every negative size reaches this branch and gets one fixed resolved string.
            if (size < 0L)
            {
                return (TextValue)StringDecryptor.DecodeString(0, 331856312, 8L, null);
            }
            // Sizes from 0 to 1024 are shown as the raw number followed by a resolved suffix.
            return (TextValue)string.Concat((object)size, (object)ConfigStore.ResolveString(7, 1470445096, null));
        }

        /// <summary>
        /// If the lookup throws, the exception is dropped and text keeps its input value; either
        /// way Normalize runs on the result.
        /// </summary>
        internal static TextValue ConvertSafely(TextValue text)
        {
            try
            {
                text = MainForm.Lookup<TextValue, string>(text, MainForm2.DecodeString(1857159859, 7, 7, typeof(lt)), 348, 373);
            }
            catch (Exception)
            {
            }
            return Normalize(text);
        }

        /// <summary>
        /// Runs in three steps: Resolve cuts the text at the first marker it finds, the flag check
        /// may drop the end, and the last-marker search truncates after that marker.
        /// </summary>
        internal static TextValue Normalize(TextValue text)
        {
            TextValue value = Resolve(text);
            if (TextLoader.CheckFlag(Delayer.k<string, TextValue>(value, StringTable.DecodeEntry('(', 'l', 1811721917, 6), 116, 119), 'Ϫ', 'φ'))
            {
                // The range passed runs from 0 to one less than the count MeasureItem returns, so
                // it ends one short of the measured length.
                value = (TextValue)BrowserControlHelper.CreateHandle<TextValue>(value, 0, Helpers.LookupTable.MeasureItem<TextValue>(value, 410, 'ƚ') - 1, 477, 416);
            }
            int index = value.LastIndexOf(ObjectConverters.CastEntry<string>(StringTable.DecodeEntry('?', 'D', 1811721916, 7), 'Ŷ', 'ć'));
            // The test is index > 0 rather than >= 0, so a marker at position 0 leaves the value
            // as it is, just like no match (-1). Truncate receives index + 1.
            if (index > 0)
            {
                value = (TextValue)value.Truncate(index + 1);
            }
            return value;
        }

        /// <summary>
        /// A negative result from either CountRecords call counts as no match for that marker. If
        /// one is negative, the other is used. If both are found, ComputeOffset combines them into
        /// the cut point.
        /// </summary>
        internal static TextValue Resolve(TextValue text)
        {
            int first = HexConverter.CountRecords<string, TextValue>(text, StringDecoder.DecodeString(null, 2, 1746457345), 566, 586);
            int second = HexConverter.CountRecords<string, TextValue>(text, ConnectionPolicy.BuildText(6, 12, 847214409), 717, 689);
            int end;
            if (first < 0)
            {
                end = second;
            }
            else if (second < 0)
            {
                end = first;
            }
            else
            {
                end = StringDecryptor.ComputeOffset(first, second, 'β', 962);
            }
            // An end of 0 or below returns the input unchanged. That covers both markers missing,
            // because end then takes the second value, -1. Example: first = -1, second = 7 gives
            // Slice(0, 7).
            if (end > 0)
            {
                return (TextValue)text.Slice(0, end);
            }
            return text;
        }

        /// <summary>
        /// Writes the low length bytes of value, most significant first. Example: value 0x1234 with
        /// length 2 gives { 0x12, 0x34 }. The shift is done on a long, so for a length greater
        /// than 4 the upper bytes carry the sign (0 or 0xFF) instead of repeating lower ones.
        /// </summary>
        internal static byte[] EncodeBigEndian(int value, int length)
        {
            byte[] bytes = new byte[length];
            for (int i = 0; i < length; i++)
            {
                // Shift counts on a long use only their low six bits, so when length is above 8
                // the shift wraps at i = 8. Byte 8 from the end then repeats the lowest byte.
                bytes[length - 1 - i] = (byte)((long)value >> i * 8 & 255);
            }
            return bytes;
        }

        /// <summary>
        /// Writes the low length bytes of value, most significant first. Example: 0x0102030405 with
        /// length 5 gives {01, 02, 03, 04, 05}; 0x1234 with length 1 keeps only 0x34. Length 0
        /// gives an empty array, and a negative length throws OverflowException when the array is
        /// created.
        /// </summary>
        internal static byte[] EncodeLongBytes(long value, int length)
        {
            byte[] bytes = new byte[length];
            for (int i = 0; i < length; i++)
            {
                // As in EncodeBigEndian, a length above 8 makes the shift count wrap, so the
                // leading bytes repeat the low ones.
                bytes[length - 1 - i] = (byte)(value >> i * 8 & 255L);
            }
            return bytes;
        }

        /// <summary>
        /// Masks bytes[0] with lt.py, shifts it left by 8, then ORs in bytes[1] masked the same
        /// way. The array needs at least two elements, or IndexOutOfRangeException is thrown.
        /// </summary>
        internal static int ReadInt16BigEndian(byte[] bytes)
        {
            return (0 | bytes[0] & lt.py) << 8 | bytes[1] & lt.py;
        }

        /// <summary>
        /// Bits are counted from the most significant end: bit 0 shifts right by 7 and bit 7 by 0.
        /// The result is then masked with lt.pu.
        /// </summary>
        internal static int ReadBits(byte[] bytes, int index, int bit)
        {
            return bytes[index] >> 8 - (bit + 1) & lt.pu;
        }

        /// <summary>
        /// Same bit numbering as ReadBits, applied to a single byte.
        /// </summary>
        internal static int ExtractBits(byte value, int bit)
        {
            return value >> 8 - (bit + 1) & lt.pu;
        }

        internal static TextValue WrapBytes(byte[] bytes)
        {
            return new TextValue(bytes);
        }

        /// <summary>
        /// Starts from a resolved string and appends, for each code, its LookupKey text followed by
        /// a resolved separator. An empty array returns the starting string unchanged.
        /// </summary>
        internal static TextValue BuildFromCodes(int[] codes)
        {
            TextValue result = ObjectConverters.CastEntry<string>(StringDecryptor.DecodeString(6, 331856318, 0L, null), '̉', '\u0378');
            for (int i = 0; i < codes.Length; i++)
            {
                result = (TextValue)SyncedOperation.CombineValues<TextValue, TextValue>(result, RequestHelper.ConcatValues<TextValue, string>(UserSettings.LookupKey(codes[i], '́', '͚'), Helpers.LookupTable.DecodeText(typeof(UserSettings), 1, 969720152), 548, 'ȑ'), 1, 41);
            }
            return result;
        }

        /// <summary>
        /// Reads only the first count codes. A count larger than codes.Length throws
        /// IndexOutOfRangeException partway through the loop.
        /// </summary>
        internal static TextValue BuildFromCodesCount(int[] codes, int count)
        {
            TextValue result = ObjectConverters.CastEntry<string>(StringDecryptor.DecodeString(0, 331856312, 0L, null), 'ǀ', 'Ʊ');
            for (int i = 0; i < count; i++)
            {
                result = (TextValue)SyncedOperation.CombineValues<TextValue, TextValue>(result, RequestHelper.ConcatValues<TextValue, string>(UserSettings.LookupKey(codes[i], 'ȁ', 'Ț'), Helpers.LookupTable.DecodeText(typeof(PlaybackControl.DeferredCall), 3, 969720154), 741, 'ː'), 369, 345);
            }
            return result;
        }

        /// <summary>
        /// An implicit widening conversion, so the result is always between 0 and 255.
        /// </summary>
        internal static short ToShort(byte value)
        {
            return value;
        }

        /// <summary>
        /// ORs each byte in and then shifts left by 8 after every byte except the last, which
        /// builds a big-endian value. Example: {0x01, 0x02} with length 2 gives 0x01, then 0x100,
        /// then 0x102. Length 0 returns 0. Past 8 bytes, the earliest bytes are shifted out of the
        /// long.
        /// </summary>
        internal static long ReadInt64(byte[] bytes, int length)
        {
            long value = 0L;
            for (int i = 0; i < length; i++)
            {
                value |= bytes[i] & lt.py;
                if (i != length - 1)
                {
                    value <<= 8;
                }
            }
            return value;
        }

        /// <summary>
        /// Each masked byte lies between 0 and 255 and the shifts run on a long, so a first byte
        /// with its top bit set still gives a positive result, up to 2^32 - 1.
        /// </summary>
        internal static long ReadInt32BigEndian(byte[] bytes)
        {
            return (((0L | bytes[0] & lt.py) << 8 | bytes[1] & lt.py) << 8 | bytes[2] & lt.py) << 8 | bytes[3] & lt.py;
        }

        /// <summary>
        /// Converts a single byte using the same ReadSource call that the hex-style builders below
        /// use for each element.
        /// </summary>
        internal static TextValue ToValue(byte value)
        {
            return MainForm2.PageSpec.ReadSource(value, 157, 'ì');
        }

        internal static TextValue BuildValue(byte[] bytes, int count)
        {
            TextValue result = new TextValue();
            for (int i = 0; i < count; i++)
            {
                // The test uses i % 45 == 0, including i = 0, so the output opens with the
                // inserted string and gets it again every 45 items. Example: count 90 inserts it
                // before items 0 and 45.
                if (i % 45 == 0)
                {
                    result = (TextValue)RequestHelper.ConcatValues<TextValue, string>(result, StringTable.DecodeTypedEntry(3, typeof(RequestHelpers.ItemComparer), 968263984), 996, 'ϑ');
                }
                result = (TextValue)SyncedOperation.CombineValues<TextValue, TextValue>(result, ValueHelpers.Concatenate<string, TextValue>(Helpers.LookupTable.DecodeText(typeof(DownloadViews.Callbacks), 6, 969720178), MainForm2.PageSpec.ReadSource(bytes[i], 49, '@'), 704, 682), 266, 290);
            }
            return result;
        }

        internal static TextValue BuildValueRange(byte[] bytes, int start, int end)
        {
            TextValue result = new TextValue();
            for (int i = start; i < end; i++)
            {
                // The test uses the absolute index i, not i - start, so insertions follow array
                // positions. Example: start 10, end 50 inserts only before item 45, not before
                // item 10.
                if (i % 45 == 0)
                {
                    result = (TextValue)RequestHelper.ConcatValues<TextValue, string>(result, StringTable.DecodeTypedEntry(3, typeof(BrowserPane.LoadOperation), 968263984), 869, '͐');
                }
                result = (TextValue)SyncedOperation.CombineValues<TextValue, TextValue>(result, ValueHelpers.Concatenate<string, TextValue>(Helpers.LookupTable.DecodeText(typeof(FlowHelpers), 8, 969720188), MainForm2.PageSpec.ReadSource(bytes[i], 189, 'Ì'), 78, 36), 753, 729);
            }
            return result;
        }

        /// <summary>
        /// Allocates an array of exactly length bytes and passes source, offset, the new array, 0
        /// and length to StreamHelperAttribute.t, which fills it.
        /// </summary>
        internal static byte[] CopyRange(byte[] source, int offset, int length)
        {
            byte[] result = new byte[length];
            StreamHelperAttribute.t<System.Array, System.Array>(source, offset, result, 0, length, 'ʢ', 672);
            return result;
        }

        internal static TextValue ParseBytes(byte[] bytes)
        {
            TextValue result = new TextValue();
            for (int i = 0; i < bytes.Length; i++)
            {
                // Unlike BuildValue, position 0 is excluded, so the inserted string comes between
                // groups and never leads. Example: 40 bytes get it before items 17 and 34.
                if (i % 17 == 0 && i != 0)
                {
                    result = (TextValue)RequestHelper.ConcatValues<TextValue, string>(result, StringTable.DecodeTypedEntry(1, typeof(PooledHttpClient), 968263986), 950, '\u0383');
                }
                result = (TextValue)SyncedOperation.CombineValues<TextValue, TextValue>(result, ValueHelpers.Concatenate<string, TextValue>(Helpers.LookupTable.DecodeText(typeof(sa), 8, 969720188), MainForm2.PageSpec.ReadSource(bytes[i], 641, '˰'), 450, 424), 32, 8);
            }
            return result;
        }

        internal static TextValue ParseCodes(int[] codes)
        {
            TextValue result = new TextValue();
            for (int i = 0; i < codes.Length; i++)
            {
                // Same grouping as ParseBytes: an insertion before every 17th code except the
                // first.
                if (i % 17 == 0 && i != 0)
                {
                    result = (TextValue)RequestHelper.ConcatValues<TextValue, string>(result, StringTable.DecodeTypedEntry(6, typeof(ResourceLoader4.MenuIds), 968263989), 785, '̤');
                }
                result = (TextValue)SyncedOperation.CombineValues<TextValue, TextValue>(result, ValueHelpers.Concatenate<string, TextValue>(Helpers.LookupTable.DecodeText(typeof(DependencyGraph), 1, 969720181), MainForm2.PageSpec.ReadSource(codes[i], 922, 'ϫ'), 132, 238), 590, 614);
            }
            return result;
        }

        /// <summary>
        /// Reads four codes in big-endian order, each masked with lt.py, shifting on a long. The
        /// array must hold at least four entries.
        /// </summary>
        internal static long ReadInt32(int[] codes)
        {
            long value = ((0L | codes[0] & lt.py) << 8 | codes[1] & lt.py) << 8 | codes[2] & lt.py;
            return value << 8 | codes[3] & lt.py;
        }

        /// <summary>
        /// Same accumulation as ReadInt64, applied to int codes masked with lt.py. Length 0 returns
        /// 0.
        /// </summary>
        internal static long ReadInt64Codes(int[] codes, int length)
        {
            long value = 0L;
            for (int i = 0; i < length; i++)
            {
                value |= codes[i] & lt.py;
                if (i != length - 1)
                {
                    value <<= 8;
                }
            }
            return value;
        }

        /// <summary>
        /// Two-code counterpart of ReadInt16BigEndian; codes[0] supplies the high byte.
        /// </summary>
        internal static long ReadInt16(int[] codes)
        {
            return (0 | codes[0] & lt.py) << 8 | codes[1] & lt.py;
        }

        /// <summary>
        /// Reads a variable-length number of at most 4 bytes, most significant group first: each
        /// byte carries 7 value bits and its top bit set means another byte follows. Example: bytes
        /// 0x81 0x16 give (0x01 &lt;&lt; 7) + 0x16 = 150 with consumed[0] = 2. consumed must have
        /// at least one element; it receives the byte count.
        /// </summary>
        internal static long ReadVarInt(byte[] bytes, int offset, int[] consumed)
        {
            int more = 1;
            int count = 0;
            // The loop stops after 4 bytes even if the fourth still has its top bit set, so at
            // most 28 value bits are read. Reading past the end of bytes throws
            // IndexOutOfRangeException.
            while (more == 1 && count < 4)
            {
                // The & 255 leaves a byte unchanged, so the test checks only the top bit, 128.
                if ((bytes[offset + count] & 255 & 128) == 128)
                {
                    more = 1;
                }
                else
                {
                    more = 0;
                }
                count++;
            }
            long value = 0L;
            // Walks back from the last byte read, which carries the lowest 7 bits. The largest
            // shift is 7 * 3 = 21, so each part fits in an int before it is added to the long.
            for (int i = count - 1; i >= 0; i--)
            {
                int part = (bytes[offset + i] & 127) << 7 * (count - i - 1);
                value += part;
            }
            consumed[0] = count;
            return value;
        }

        /// <summary>
        /// An exponent of 0 or below returns 1. The loop does no overflow check, so in an unchecked
        /// context Power(10, 10) wraps instead of giving 10^10.
        /// </summary>
        internal static int Power(int value, int exponent)
        {
            int result = 1;
            for (int i = 1; i <= exponent; i++)
            {
                result *= value;
            }
            return result;
        }

        /// <summary>
        /// The duration is multiplied by factor, then cut to whole milliseconds.
        /// </summary>
        internal static TextValue FormatDuration(long milliseconds, double factor)
        {
            // The cast truncates toward zero. A negative input keeps negative parts, because C#
            // remainder takes the sign of the dividend.
            milliseconds = (long)(milliseconds * factor);
            long totalSeconds = milliseconds / 1000L;
            // The millisecond remainder is divided by 10, giving hundredths. Example: 3,723,450 ms
            // leaves 450, which gives 45.
            TextValue hundredths = (TextValue)ProcessingService.ResolveFromTicks(milliseconds % 1000L / 10L, 683, 659);
            long seconds = totalSeconds % 60L;
            TextValue secondsText = (TextValue)ProcessingService.ResolveFromTicks(seconds, 629, 589);
            // Minutes wrap at 60 because hours are computed separately and are not bounded. For
            // 3,723,450 ms: total 3723 s, so 1 hour, 2 minutes and 3 seconds.
            long minutes = totalSeconds % 3600L / 60L;
            TextValue minutesText = (TextValue)ProcessingService.ResolveFromTicks(minutes, 492, 468);
            long hours = totalSeconds / 3600L;
            TextValue hoursText = (TextValue)ProcessingService.ResolveFromTicks(hours, 271, 311);
            // A count of exactly 1 chooses one resolved suffix, and every other count, 0 included,
            // chooses the other. The minutes and seconds branches below follow the same rule.
            if (hours == 1L)
            {
                hoursText = (TextValue)RequestHelper.ConcatValues<TextValue, string>(hoursText, StringDecoder.DecodeString(null, 1, 1746457210), 941, 'Θ');
            }
            else
            {
                hoursText = (TextValue)RequestHelper.ConcatValues<TextValue, string>(hoursText, MainForm2.DecodeString(1857161005, 2, 10, typeof(MessageHandler)), 563, 'Ȇ');
            }
            if (minutes == 1L)
            {
                minutesText = (TextValue)RequestHelper.ConcatValues<TextValue, string>(minutesText, StringDecryptor.DecodeString(2, 331853843, milliseconds, null), 648, 'ʽ');
            }
            else
            {
                minutesText = (TextValue)RequestHelper.ConcatValues<TextValue, string>(minutesText, Helpers.LookupTable.DecodeText(typeof(ResourceLoader2), 1, 969720503), 204, 'ù');
            }
            if (seconds == 1L)
            {
                // The seconds text is built as the count, a resolved string, the hundredths, and a
                // closing resolved string, in that order.
                secondsText = (TextValue)RequestHelper.ConcatValues<TextValue, string>(SyncedOperation.CombineValues<TextValue, TextValue>(RequestHelper.ConcatValues<TextValue, string>(secondsText, StringTable.DecodeEntry('N', 'm', 1811721911, 8), 111, 'Z'), hundredths, 309, 285), StringDecryptor.DecodeString(6, 331853838, milliseconds, null), 978, 'ϧ');
            }
            else
            {
                secondsText = (TextValue)RequestHelper.ConcatValues<TextValue, string>(SyncedOperation.CombineValues<TextValue, TextValue>(RequestHelper.ConcatValues<TextValue, string>(secondsText, StringTable.DecodeEntry('Ô', 'Í', 1811721913, 6), 228, 'Ñ'), hundredths, 285, 309), StringDecryptor.DecodeString(6, 331853838, milliseconds, null), 308, 'ā');
            }
            TextValue result = ObjectConverters.CastEntry<string>(StringDecryptor.DecodeString(1, 331856313, milliseconds, null), 'ͱ', '̀');
            // Hours and minutes each appear only when nonzero, followed by a resolved separator;
            // seconds are always appended. So 5,000 ms shows the seconds part alone.
            if (hours != 0L)
            {
                result = (TextValue)(result + hoursText);
                result = (TextValue)(result + ConfigStore.ResolveString(4, 1470443696, null));
            }
            if (minutes != 0L)
            {
                result = (TextValue)(result + minutesText);
                result = (TextValue)(result + ConfigStore.ResolveString(3, 1470443703, null));
            }
            return (TextValue)(result + secondsText);
        }

        /// <summary>
        /// Takes raw milliseconds with no scaling factor. Hours are not wrapped. Any part below 10,
        /// negatives included, gets a resolved string placed in front. Example: 3,725,000 ms gives
        /// hours 1, minutes 2 and seconds 5, and all three get the prefix.
        /// </summary>
        internal static TextValue FormatTimeShort(long milliseconds)
        {
            long totalSeconds = milliseconds / 1000L;
            int seconds = (int)(totalSeconds % 60L);
            TextValue secondsText = (TextValue)UserSettings.LookupKey(seconds, 'Ũ', 'ų');
            int minutes = (int)(totalSeconds % 3600L / 60L);
            TextValue minutesText = (TextValue)UserSettings.LookupKey(minutes, 'á', 'ú');
            int hours = (int)(totalSeconds / 3600L);
            TextValue hoursText = (TextValue)UserSettings.LookupKey(hours, 'ʘ', 'ʃ');
            if (minutes < 10)
            {
                minutesText = (TextValue)ValueHelpers.Concatenate<string, TextValue>(MainForm2.DecodeString(1857160996, 2, 29, typeof(RequestHandler.CallbackHolder)), minutesText, 739, 649);
            }
            if (seconds < 10)
            {
                secondsText = (TextValue)ValueHelpers.Concatenate<string, TextValue>(MainForm2.DecodeString(1857161006, 8, 1, typeof(Lease)), secondsText, 396, 486);
            }
            if (hours < 10)
            {
                hoursText = (TextValue)ValueHelpers.Concatenate<string, TextValue>(MainForm2.DecodeString(1857160997, 3, 25, typeof(AppContext)), hoursText, 783, 869);
            }
            return hoursText + Helpers.LookupTable.DecodeText(typeof(ContentResolver), 3, 969720154) + minutesText + Helpers.LookupTable.DecodeText(typeof(DownloadForm.ActionHandlers), 5, 969720156) + secondsText;
        }

        /// <summary>
        /// Only minutes within the hour and seconds are shown; whole hours are dropped. Example:
        /// 3,725,000 ms with factor 1 gives minutes 2 and seconds 5.
        /// </summary>
        internal static TextValue FormatTimeSpan(long milliseconds, double factor)
        {
            milliseconds = (long)(milliseconds * factor);
            long totalSeconds = milliseconds / 1000L;
            int seconds = (int)(totalSeconds % 60L);
            TextValue secondsText = (TextValue)UserSettings.LookupKey(seconds, 'ǖ', 'Ǎ');
            int minutes = (int)(totalSeconds % 3600L / 60L);
            TextValue minutesText = (TextValue)UserSettings.LookupKey(minutes, '´', '¯');
            if (minutes < 10)
            {
                minutesText = (TextValue)ValueHelpers.Concatenate<string, TextValue>(MainForm2.DecodeString(1857160993, 7, 21, typeof(ViewRenderer)), minutesText, 1018, 912);
            }
            if (seconds < 10)
            {
                secondsText = (TextValue)ValueHelpers.Concatenate<string, TextValue>(MainForm2.DecodeString(1857160994, 4, 31, typeof(DownloadViews.ApplyState)), secondsText, 592, 570);
            }
            return minutesText + Helpers.LookupTable.DecodeText(typeof(BrowserPane.ValueResolver), 7, 969720158) + secondsText;
        }

        /// <summary>
        /// Takes seconds, not milliseconds. Zero hours replaces the hours text with a resolved
        /// string; hours from 1 to 9 get a prefix, and 10 or more are left as they are.
        /// </summary>
        internal static TextValue FormatHms(long totalSeconds)
        {
            int seconds = (int)(totalSeconds % 60L);
            TextValue secondsText = (TextValue)UserSettings.LookupKey(seconds, 'ʦ', 'ʽ');
            int minutes = (int)(totalSeconds % 3600L / 60L);
            TextValue minutesText = (TextValue)UserSettings.LookupKey(minutes, 'ȗ', 'Ȍ');
            int hours = (int)(totalSeconds / 3600L);
            TextValue hoursText = (TextValue)UserSettings.LookupKey(hours, 'Ž', 'Ŧ');
            if (hours == 0)
            {
                hoursText = ObjectConverters.CastEntry<string>(StringDecryptor.DecodeString(3, 331856315, totalSeconds, null), '˃', 'ʲ');
            }
            else if (hours < 10)
            {
                hoursText = (TextValue)ValueHelpers.Concatenate<string, TextValue>(MainForm2.DecodeString(1857160998, 0, 2, typeof(ResourceLoader4.MenuIds)), hoursText, 984, 946);
            }
            if (minutes < 10)
            {
                minutesText = (TextValue)ValueHelpers.Concatenate<string, TextValue>(MainForm2.DecodeString(1857160992, 6, 4, typeof(DependencyGraph)), minutesText, 138, 224);
            }
            if (seconds < 10)
            {
                secondsText = (TextValue)ValueHelpers.Concatenate<string, TextValue>(MainForm2.DecodeString(1857160998, 0, 27, typeof(ij)), secondsText, 690, 728);
            }
            TextValue result = (TextValue)SyncedOperation.CombineValues<TextValue, TextValue>(RequestHelper.ConcatValues<TextValue, string>(minutesText, Helpers.LookupTable.DecodeText(typeof(RequestHandler), 3, 969720154), 575, 'Ȋ'), secondsText, 393, 417);
            // The hours part and a separator are placed in front only when ConvertTo against the
            // resolved string yields false; otherwise the result stays minutes and seconds.
            // Example: 3725 s gives hours 1, minutes 2, seconds 5.
            if ((bool)!hoursText.ConvertTo((object)StringDecryptor.DecodeString(2, 331856314, totalSeconds, null)))
            {
                result = (TextValue)(hoursText + Helpers.LookupTable.DecodeText(typeof(DownloadViews.CommitHandlers), 7, 969720158) + result);
            }
            return result;
        }

        /// <summary>
        /// The remainder is taken on the long before the int cast, so large values stay right.
        /// </summary>
        internal static TextValue FormatMinutesSeconds(long milliseconds)
        {
            // Only the seconds within the minute and the millisecond remainder are joined; whole
            // minutes and hours are dropped. Example: 61,250 ms gives seconds 1 and millis 250.
            // The seconds value is cast to int before % 60.
            TextValue millis = (TextValue)UserSettings.LookupKey((int)(milliseconds % 1000), 'µ', '®');
            return UserSettings.LookupKey((int)(milliseconds / 1000L) % 60, 'ɴ', 'ɯ') + Helpers.LookupTable.DecodeText(typeof(ResourceLoader4.MenuIds), 1, 969720152) + millis;
        }

        internal static TextValue FormatHoursMinutesSeconds(long milliseconds)
        {
            // Hours come from the whole-second count divided by 3600 with no wrap. The seconds
            // count is cast to int first, so inputs above int.MaxValue seconds are cut by that
            // cast.
            TextValue millis = (TextValue)UserSettings.LookupKey((int)(milliseconds % 1000), '͘', '̓');
            TextValue seconds = (TextValue)UserSettings.LookupKey((int)(milliseconds / 1000L) % 60, '\u03A2', 'ι');
            // Minutes wrap at 60, as hours are shown separately; 3,660,000 ms gives 1 hour, 1 minute.
            TextValue minutes = (TextValue)UserSettings.LookupKey((int)(milliseconds / 1000L) / 60 % 60, 'Ţ', 'Ź');
            // The parts are joined in the order hours, separator, minutes, separator, seconds,
            // resolved string, millis and closing resolved string. Example: 3,661,250 ms gives 1,
            // 1, 1 and 250.
            return RequestHelper.ConcatValues<TextValue, string>(SyncedOperation.CombineValues<TextValue, TextValue>(RequestHelper.ConcatValues<TextValue, string>(UserSettings.LookupKey((int)(milliseconds / 1000L) / 3600, 'Ȫ', 'ȱ'), Helpers.LookupTable.DecodeText(typeof(ExplorerView.PopulateState), 0, 969720153), 932, 'Α'), minutes, 953, 913), Helpers.LookupTable.DecodeText(typeof(INetworkNode), 8, 969720145), 595, 'ɦ') + seconds + StringTable.DecodeEntry(' ', '#', 1811721919, 0) + millis + StringDecryptor.DecodeString(4, 331853836, milliseconds, null);
        }

        internal static TextValue FormatClock(long milliseconds)
        {
            // Seconds wrap at 60 and hours are not wrapped, so an hours text two or more
            // characters long gets no padding.
            TextValue seconds = (TextValue)UserSettings.LookupKey((int)(milliseconds / 1000L) % 60, 'ū', 'Ű');
            // Minutes wrap at 60. Parts whose text is one character long get a padding string
            // placed in front.
            TextValue minutes = (TextValue)UserSettings.LookupKey((int)(milliseconds / 1000L) / 60 % 60, '¿', '¤');
            TextValue hours = (TextValue)UserSettings.LookupKey((int)(milliseconds / 1000L) / 3600, 'ɫ', 'ɰ');
            if (Helpers.LookupTable.MeasureItem<TextValue>(minutes, 562, 'Ȳ') == 1)
            {
                minutes = (TextValue)ValueHelpers.Concatenate<string, TextValue>(MainForm2.DecodeString(1857160996, 2, 12, typeof(DownloadViews.BindingContext)), minutes, 703, 'ʊ');
            }
            if (Helpers.LookupTable.MeasureItem<TextValue>(seconds, 82, 'R') == 1)
            {
                seconds = (TextValue)ValueHelpers.Concatenate<string, TextValue>(MainForm2.DecodeString(1857160999, 1, 3, typeof(DownloadViews.DeferredUpdate)), seconds, 367, 'Ś');
            }
            if (Helpers.LookupTable.MeasureItem<TextValue>(hours, 636, 'ɼ') == 1)
            {
                // Built with the + operator rather than Concatenate, but the padding still goes in
                // front as for minutes and seconds.
                hours = (TextValue)(MainForm2.DecodeString(1857160994, 4, 18, typeof(BrowserPane.ResponseSender)) + hours);
            }
            return hours + Helpers.LookupTable.DecodeText(typeof(PayloadHelpers.ResourceIds), 2, 969720155) + minutes + Helpers.LookupTable.DecodeText(typeof(ResourceLoader4.RawIds), 2, 969720155) + seconds;
        }

        /// <summary>
        /// The scaled value is cut to an int and then divided with integer division by the same
        /// factor, so the result is the whole-number part. Example: Truncate(3.789, 2) gives factor
        /// 100, then 378, then 378 / 100 = 3.
        /// </summary>
        internal static int Truncate(double value, int digits)
        {
            int factor = Power(10, digits);
            return (int)(value * factor) / factor;
        }

        /// <summary>
        /// The result has room for both arrays. The two t calls receive the first offset bytes of
        /// source and all of insert, placed at offset. BlockCopy then moves the rest of source to
        /// just after the inserted block. Example: source length 3, offset 1, insert length 1
        /// copies the last 2 bytes to positions 2 and 3. An offset outside 0..source.Length makes
        /// that BlockCopy throw.
        /// </summary>
        internal static byte[] ConcatBytes(byte[] source, int offset, byte[] insert)
        {
            byte[] result = new byte[source.Length + insert.Length];
            StreamHelperAttribute.t<System.Array, System.Array>(source, 0, result, 0, offset, '͌', 846);
            StreamHelperAttribute.t<System.Array, System.Array>(insert, 0, result, offset, insert.Length, 'ͅ', 839);
            Buffer.BlockCopy(source, offset, result, offset + insert.Length, source.Length - offset);
            return result;
        }

        /// <summary>
        /// Copies all of source, then overwrites from offset, cutting overwrite to the space left.
        /// Example: source length 10, offset 8 and overwrite length 5 write only 2 bytes. The
        /// output always has source's length.
        /// </summary>
        internal static byte[] TailBytes(byte[] source, int offset, byte[] overwrite)
        {
            byte[] result = new byte[source.Length];
            StreamHelperAttribute.t<System.Array, System.Array>(source, 0, result, 0, source.Length, 'ʗ', 661);
            int length = overwrite.Length;
            if (length > source.Length - offset)
            {
                length = source.Length - offset;
            }
            Buffer.BlockCopy(overwrite, 0, result, offset, length);
            return result;
        }

        internal static TextValue ResolveValue(TextValue text)
        {
            // A null input sets the flag directly. The second check runs only when
            // EvaluateCondition on that flag returns false, and its result is merged in through
            // CombineItems; a true final flag returns a fixed resolved string.
            Flag isEmpty = LookupException.ToFlag((object)text == null, 90, 91);
            if (!ControlHost.EvaluateCondition(isEmpty, 'M', 7))
            {
                isEmpty = ResourceLoader3.CombineItems(isEmpty, NetworkHelpers2.ResolveValue<object, TextValue>(text, StringDecryptor.DecodeString(2, 331856314, 13L, null), 934, 971), 102, '\u0017');
            }
            if (TextLoader.CheckFlag(isEmpty, 'ˢ', 'ˎ'))
            {
                return ObjectConverters.CastEntry<string>(StringDecryptor.DecodeString(2, 331856314, 1L, null), 'ʭ', '˜');
            }
            try
            {
                // The result is tested as yi; if it is some other type, the as cast passes null to
                // CheckFlag. Group 2 is returned only when that check passes.
                object matcher = NetworkProbe.ResolveHandler<TextValue, y.IEndpoint>(Pattern, text, 'ʂ', 743);
                if (FlowHelpers.CheckFlag<yi>(matcher as yi, '"', 53))
                {
                    return (TextValue)(matcher as yi).GetGroup(2);
                }
            }
            catch (y.dl ex)
            {
                y.ErrorLogger.o(ex);
                return (TextValue)StringDecryptor.DecodeString(1, 331856313, 9L, null);
            }
            // Reached when the match check fails, and returns another fixed resolved string.
            return (TextValue)StringDecryptor.DecodeString(3, 331856315, 14L, null);
        }

        internal static TextValue BuildDescription(g.HostContext context, TextValue dateText)
        {
            // Fields d, f, s and y are set to 0 on this node and on the two below, so the
            // CompareTo calls later match on the fields that are left.
            object today = ControlHost.CreateDefaultNode(1009, 917);
            HttpHeaderHelpers.Write<y.IWritable>(today as y.IWritable, y.IWritable.d, 0, 917, 955);
            HttpHeaderHelpers.Write<y.IWritable>(today as y.IWritable, y.IWritable.f, 0, 1018, 980);
            HttpHeaderHelpers.Write<y.IWritable>(today as y.IWritable, y.IWritable.s, 0, 10, 36);
            HttpHeaderHelpers.Write<y.IWritable>(today as y.IWritable, y.IWritable.y, 0, 833, 879);
            object yesterday = ControlHost.CreateDefaultNode(841, 813);
            HttpHeaderHelpers.Write<y.IWritable>(yesterday as y.IWritable, y.IWritable.d, 0, 523, 549);
            HttpHeaderHelpers.Write<y.IWritable>(yesterday as y.IWritable, y.IWritable.f, 0, 341, 379);
            HttpHeaderHelpers.Write<y.IWritable>(yesterday as y.IWritable, y.IWritable.s, 0, 20, 58);
            HttpHeaderHelpers.Write<y.IWritable>(yesterday as y.IWritable, y.IWritable.y, 0, 970, 996);
            // The only difference between this node and the first one is this SetPosition call
            // with -1 on field i.
            DesignSurface.SetPosition<y.IWritable>((y.IWritable)yesterday, y.IWritable.i, -1, 537, 595);
            object parser = new y.ErrorInfo(ObjectConverters.CastEntry<string>(ResourceLoader3.DecodeString(1109385745, typeof(Defaults), 0, 12L), '̡', '͐'));
            object parsed;
            try
            {
                // If parsing throws y.ol, the exception is logged and dateText comes back
                // unchanged; other exception types propagate.
                parsed = Downloader.Lookup2<y.ErrorInfo, TextValue>((y.ErrorInfo)parser, dateText, '\u009D', 'ô');
            }
            catch (y.ol ex)
            {
                RequestValidator.LogException<Exception>(ex, 734, 697);
                return dateText;
            }
            // Built from the parsed value, with the same fields zeroed as on the two reference
            // nodes. Field y is set through w() directly rather than through Write.
            object day = new y.rs();
            NavigationHost.Process<y.IWritable, y.Clock>(day as y.IWritable, (y.Clock)parsed, 988, 912);
            HttpHeaderHelpers.Write<y.IWritable>((y.IWritable)day, y.IWritable.d, 0, 723, 765);
            HttpHeaderHelpers.Write<y.IWritable>((y.IWritable)day, y.IWritable.f, 0, 964, 1002);
            HttpHeaderHelpers.Write<y.IWritable>(day as y.IWritable, y.IWritable.s, 0, 12, 34);
            (day as y.IWritable).w(y.IWritable.y, 0);
            // The time text is built before the comparisons and is used only by the two matching
            // branches.
            object time = new y.ErrorInfo((TextValue)StringDecryptor.DecodeString(3, 331853827, 8L, null)).y((y.Clock)parsed);
            // A match with the first node returns the context's resource for ResourceIdE, a
            // separator and the time. A match with the second returns ResourceIdN instead. Any
            // other day returns dateText unchanged.
            if (((y.IWritable)day).CompareTo((y.IWritable)today) == 0)
            {
                return ((y.Context)context).t().b(PayloadHelpers.ResourceIds.ResourceIdE) + MainForm2.DecodeString(1857159917, 8, 2, typeof(iv)) + (time as TextValue);
            }
            if (((y.IWritable)day).CompareTo((y.IWritable)yesterday) == 0)
            {
                return ((y.Context)context).t().b(PayloadHelpers.ResourceIds.ResourceIdN) + MainForm2.DecodeString(1857159908, 1, 8, typeof(ie)) + (TextValue)time;
            }
            return dateText;
        }

        /// <summary>
        /// Array.Resize fills any added slots with null and drops items past the new length. A null
        /// items array gives a new array of that length, and a negative length throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        internal static object[] ResizeArray(object[] items, int length)
        {
            Array.Resize<object>(ref items, length);
            return items;
        }
    }
}
