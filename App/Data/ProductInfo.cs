/*
 * Holds per-instance context, name, source, binder and writer references, a payload kept in a
 * private ConvertException.Slot, and static strings that the static constructor fills once.
 * Constructors that take a TypeBinder copy its TargetType into SourceType. GetProductAttributes
 * passes SourceType to StreamWrapper.GetAssembly and reads that assembly's
 * AssemblyProductAttribute, and GetProductName builds its result from the first such attribute or
 * returns null. Write creates a CacheAccessor on first use and stores values through it.
 */
namespace App.Data {
    public class ProductInfo {
        public static readonly string Key;
        public UriWrapper Context;

        public StringValue Name;

        public SubscriptionHub Source;

        public TypeBinder Target;

        public CacheAccessor Writer;

        public System.Type SourceType;

        public static readonly string Label;

        public static StringValue ProductName;

        public static StringValue Title;

        public static readonly string Caption;

        /// <summary>
        /// Sets IsSet on the instance passed in and returns that same instance; a null info throws.
        /// </summary>
        public static ProductInfo Activate(ProductInfo info, TextValue value) {
            info.IsSet = true;
            return info;
        }

        /// <summary>
        /// The writer is created on first use, so an instance built without one can still store
        /// values; after SetWriter, later writes go to the new writer.
        /// </summary>
        public void Write(string key, object value) {
            if (Writer == null) {
                Writer = new CacheAccessor();
            }
            Writer.SaveObject((StringValue)key, value);
        }

        public void SetName(StringValue name) {
            Name = name;
        }

        public ProductInfo() {
        }

        public UriWrapper GetContext() {
            return Context;
        }

        /// <summary>
        /// binder must not be null, because its TargetType is read first.
        /// </summary>
        public ProductInfo(SubscriptionHub source, TypeBinder binder) {
            SourceType = binder.TargetType;
            Source = source;
            Info = binder;
        }

        public oo Lookup(StringValue name) {
            return slot.Owner;
        }

        public CacheAccessor GetWriter() {
            return Writer;
        }

        /// <summary>
        /// Sets every reference except Name and Writer; Writer is still created by the first Write.
        /// </summary>
        public ProductInfo(StringValue value, UriWrapper context, SubscriptionHub source, TypeBinder binder) {
            slot.Payload = value;
            Context = context;
            Source = source;
            SourceType = binder.TargetType;
            Info = binder;
        }

        public void SetWriter(CacheAccessor writer) {
            Writer = writer;
        }

        public StringValue GetValue() {
            return slot.Payload;
        }

        public void SetValue(StringValue value) {
            slot.Payload = value;
        }

        public void Assign(UriWrapper context, StringValue name) {
            Context = context;
            Name = name;
        }

        public ProductInfo(StringValue value) {
            slot.Payload = value;
        }

        public ProductInfo(StringValue value, UriWrapper context) {
            Context = context;
            slot.Payload = value;
        }

        public string GetProductName() {
            object[] attributes = GetProductAttributes();
            // An empty array means no AssemblyProductAttribute was found, so null is returned
            // before attributes[0] is read.
            if (attributes.Length == 0) {
                return null;
            }
            return LockedBuilder.h<System.Reflection.AssemblyProductAttribute>(attributes[0] as System.Reflection.AssemblyProductAttribute, 531, 550);
        }

        /// <summary>
        /// SourceType must already be set by a TypeBinder constructor; the other constructors leave
        /// it null.
        /// </summary>
        public object[] GetProductAttributes() {
            return StreamWrapper.GetAssembly<System.Type>(SourceType, 785, 774).GetCustomAttributes(typeof(System.Reflection.AssemblyProductAttribute), false);
        }

        /// <summary>
        /// Fills the static strings once, before the first static access or construction. Version
        /// is assigned here even though it is declared further down.
        /// </summary>
        static ProductInfo() {
            Key = TextDecoder.DecodeSegment(15, 3, 502798552, 7);
            Label = StringPool.LookupString(3, 7, 1438388475);
            Caption = StringDecoder2.DecodeString(null, 1755895960, 5);
            ProductName = (StringValue)PlatformHelper.Decode(731645008, 3, 13);
            Title = (StringValue)ThreadEntry.ResolveLookupString('\u008F', 0, 647841385, null);
            Version = (StringValue)StringDecoder2.DecodeString(null, 1755895999, 1);
        }

        public static StringValue Version;

        public bool IsSet;

        public TypeBinder Info;

        /// <summary>
        /// Holds the payload that GetValue and SetValue read and write, and the Owner that Lookup
        /// returns.
        /// </summary>
        private ConvertException.Slot slot;
    }
}
