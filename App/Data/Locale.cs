/*
 * Wraps a culture name string and keeps three shared instances, Invariant, Default and Current.
 * The static constructor builds them from decoded strings, and SetDefault and SetCurrent can
 * replace them. CreateFromCulture builds a Locale from the current culture's name and stores that
 * culture's native name in nativeInfo.
 */
namespace App.Data {
    public class Locale {
        public string Value;

        public static Locale Invariant;

        public static Locale Default;

        public Locale(string value) {
            Value = value;
        }

        public static Locale GetCurrent() {
            return Current;
        }

        public static Locale CreateFromCulture() {
            PlatformHelper.GetCurrentRegion(980, 897);
            object culture = Utilities.GetCurrentCulture(279, 'į');
            Locale locale = new Locale(SettingsStore2.GetCultureName<System.Globalization.CultureInfo>((System.Globalization.CultureInfo)culture, 'ʜ', '˯'));
            // The earlier direct cast already throws for a value that is not a CultureInfo, so a
            // non-null culture here is always a CultureInfo.
            locale.nativeInfo.d = (culture as System.Globalization.CultureInfo).NativeName;
            return locale;
        }

        public StringValue ToLiteral() {
            return new StringValue(Value);
        }

        /// <summary>
        /// Converts with StringValue's explicit operator, while ToLiteral uses its constructor;
        /// whether the two differ depends on StringValue.
        /// </summary>
        public StringValue ToText() {
            return (StringValue)Value;
        }

        public static void SetDefault(Locale locale) {
            Default = locale;
        }

        public static void SetCurrent(Locale locale) {
            Current = locale;
        }

        public static Locale Current;

        private yc.e nativeInfo = new yc.e();

        /// <summary>
        /// Runs once, before the first use of a Locale static, so all three shared instances exist
        /// before GetCurrent, SetDefault or SetCurrent runs.
        /// </summary>
        static Locale() {
            Invariant = new Locale(PlatformHelper.Decode(731645018, 4, 6));
            Default = new Locale(StringDecoder.DecodeString(4, null, 12, 626561748));
            Current = new Locale(StringDecoder.DecodeString(6, null, 29, 626561750));
        }
    }
}
