/*
 * Keeps a large set of shared static settings, such as toggles, byte and time limits, counts,
 * screen bindings and label texts, plus methods that build address text from a g.HostContext. The
 * static constructor assigns the settings once, after calling ResourceLoader4.InitializeResolver,
 * and any field it skips keeps its type's default. Every builder takes a Context out of the host
 * context and reads a resource-keyed text from it. Some then join further pieces such as
 * ReadSuffix, ReadHostName or ReadPathSegment. Others pass the text through ConfigStore.LookupPair
 * and SubstituteFirst. Nearly every field is writable, so other code can change these settings
 * later.
 */
using y;

namespace Utilities {
	internal sealed class ServiceEndpoints {
		/// <summary>
		/// The only read-only field in this class; it is set to 5 and cannot change after type
		/// initialization.
		/// </summary>
		internal static readonly int Revision;
		internal static Flag PrimaryToggle;
		internal static Flag SecondaryToggle;
		internal static Flag TertiaryToggle;
		internal static Flag QuaternaryToggle;
		internal static Flag QuinaryToggle;
		internal static Flag SenaryToggle;
		internal static Flag SeptenaryToggle;
		internal static int RetryLimit;
		internal static int MaxItems;
		internal static int LimitCount;
		internal static long TimeoutMs;
		internal static int MaxPayloadBytes;
		internal static int ChunkBytes;
		internal static long WindowBytes;
		internal static long QuotaBytes;
		/// <summary>
		/// The only public field; every other member of the class is internal.
		/// </summary>
		public static int PageSize;
		internal static int Mode;
		internal static int Version;
		internal static Flag EnabledToggle;
		internal static Flag BaseToggle;
		internal static Flag AltBaseToggle;
		internal static long MinBytes;
		internal static long MaxBytes;
		internal static long SmallBytes;
		internal static long LargeBytes;
		internal static int Offset;
		internal static long BufferBytes;
		internal static long ReadAheadBytes;
		internal static Flag IndexToggle;
		internal static Flag CacheToggle;
		internal static Flag PrefetchToggle;
		internal static TypeBinding PrimaryBinding;
		internal static TypeBinding SecondaryBinding;
		internal static TypeBinding TertiaryBinding;
		internal static TypeBinding QuaternaryBinding;
		internal static Flag HostToggle;
		internal static Flag SecureToggle;
		internal static Flag ProxyToggle;
		internal static Flag CompressToggle;
		internal static Flag LoggingToggle;
		internal static Flag StrictToggle;
		internal static int ZeroA;
		internal static int ZeroB;
		internal static int ZeroC;
		internal static int ZeroD;
		internal static int ZeroE;
		internal static int ZeroF;
		internal static int ZeroG;
		internal static int ZeroH;
		internal static int ZeroI;
		internal static int ZeroJ;
		internal static int ZeroK;
		internal static int ZeroL;
		internal static int ZeroM;
		internal static TextValue ImageHost;
		internal static TextValue VideoHost;
		internal static TextValue AudioHost;
		internal static Flag ApiToggle;
		internal static Flag ApiSecureToggle;
		internal static Flag CdnToggle;
		internal static Flag CdnSecureToggle;
		internal static TextValue PathLabelA;
		internal static TextValue PathLabelB;
		internal static TextValue PathLabelC;
		internal static TextValue PathLabelD;
		internal static TextValue PathLabelE;
		internal static TextValue PathLabelF;
		internal static TextValue PathLabelG;
		internal static TextValue PathLabelH;
		internal static TextValue PathLabelI;
		internal static TextValue PathLabelJ;
		internal static TextValue PathLabelK;
		internal static TextValue PathLabelL;
		internal static TextValue PathLabelM;
		internal static TextValue PathLabelN;
		internal static TextValue PathLabelO;
		internal static TextValue PathLabelP;
		internal static TextValue HostLabelA;
		internal static TextValue HostLabelB;
		internal static TextValue HostLabelC;
		internal static int DefaultMinItems;
		internal static int DefaultMaxItems;
		internal static TextValue FallbackLabel;
		internal static Flag RetryToggle;
		internal static Flag BackoffToggle;
		internal static Flag JitterToggle;
		internal static TextValue TimeoutLabel;
		internal static Flag DetailToggleA;
		internal static Flag DetailToggleB;
		internal static Flag DetailToggleC;
		internal static Flag DetailToggleD;
		internal static Flag DetailToggleE;
		internal static Flag DetailToggleF;
		internal static Flag DetailToggleG;
		internal static Flag DetailToggleH;
		internal static Flag DetailToggleI;
		internal static Flag DetailToggleJ;
		internal static Flag DetailToggleK;
		internal static Flag DetailToggleL;
		internal static Flag DetailToggleM;
		internal static TextValue DetailLabelA;
		internal static Flag DetailToggleN;
		internal static Flag DetailToggleO;
		internal static Flag DetailToggleP;
		internal static Flag DetailToggleQ;
		internal static TextValue DetailLabelB;
		internal static Flag DetailToggleR;
		internal static ColumnKey DetailBinding;
		internal static Flag DetailToggleS;
		internal static Flag DetailToggleT;
		internal static Flag DetailToggleU;
		internal static Flag DetailToggleV;
		internal static Flag DetailToggleW;
		internal static Flag DetailToggleX;
		internal static Flag DetailToggleY;
		internal static Flag DetailToggleZ;
		internal static TextValue FooterLabelA;
		internal static TextValue FooterLabelB;
		internal static Flag FooterToggleA;
		internal static Flag FooterToggleB;
		internal static Flag FooterToggleC;
		internal static Flag FooterToggleD;
		internal static Flag FooterToggleE;
		internal static TextValue FooterLabelC;
		internal static int MaxFooterItems;
		internal static int FooterLimit;
		internal static Flag FooterToggleF;
		internal static Flag FooterToggleG;
		internal static int FooterCount;
		internal static TextValue FooterLabelD;
		internal static Flag FooterToggleH;
		internal static Flag FooterToggleI;
		internal static TextValue CacheLabelA;
		internal static Flag FooterToggleJ;
		internal static Flag FooterToggleK;
		internal static Flag FooterToggleL;
		internal static Flag FooterToggleM;
		internal static Flag FooterToggleN;
		internal static Flag FooterToggleQ;
		internal static Flag FooterToggleO;
		internal static Flag FooterToggleP;
		internal static Flag FooterToggleR;
		internal static int FooterSize;
		internal static Flag FooterToggleS;
		internal static Flag FooterToggleT;
		internal static Flag FooterToggleU;
		internal static Flag FooterToggleV;
		internal static Flag FooterToggleW;
		internal static Flag FooterToggleX;
		internal static Flag FooterToggleY;
		internal static TextValue FooterLabelE;
		internal static Flag FooterToggleZ;
		internal static Flag CacheToggleA;
		internal static TypeBinding CacheBindingA;
		internal static TypeBinding CacheBindingB;
		internal static TypeBinding CacheBindingC;
		internal static int CacheLimit;
		internal static Flag CacheToggleB;
		internal static TextValue CacheLabelB;
		internal static TextValue CacheLabelD;
		internal static Flag CacheToggleC;
		internal static Flag CacheToggleD;
		internal static Flag CacheToggleE;
		internal static Flag CacheToggleF;
		internal static Flag CacheToggleG;
		internal static Flag CacheToggleH;
		internal static Flag CacheToggleI;
		internal static Flag CacheToggleJ;
		internal static Flag CacheToggleK;
		internal static long CacheWindowMs;
		internal static Flag CacheToggleL;
		internal static Flag CacheToggleM;
		internal static Flag CacheToggleN;
		internal static Flag CacheToggleO;
		internal static Flag CacheToggleP;
		internal static TextValue CacheLabelC;
		internal static Flag CacheToggleQ;
		internal static Flag CacheToggleR;
		internal static TextValue CacheLabelF;
		internal static TextValue CacheLabelG;
		internal static Flag CacheToggleS;
		internal static Flag CacheToggleT;
		internal static Flag CacheToggleU;
		internal static Flag CacheToggleV;
		internal static TextValue CacheLabelH;
		internal static int CacheSize;
		/// <summary>
		/// Bool and string fields that the constructor skips stay false or null. Of this group it
		/// assigns only FlagI, NameB, NameC, FlagW, LogLevel and LogFlagN.
		/// </summary>
		internal static bool FlagA;
		internal static bool FlagB;
		internal static bool FlagC;
		internal static bool FlagD;
		internal static bool FlagE;
		internal static string NameA;
		internal static bool FlagF;
		internal static bool FlagG;
		internal static bool FlagH;
		internal static bool FlagI;
		internal static string NameB;
		/// <summary>
		/// Chooses the middle part of BuildFullAddress. The constructor never assigns it, so it
		/// starts false and the fixed text is used until other code sets it.
		/// </summary>
		internal static bool UseHostFlag;
		internal static bool FlagJ;
		internal static Flag CacheToggleX;
		internal static bool FlagK;
		internal static string NameC;
		internal static bool FlagL;
		internal static Flag CacheToggleY;
		internal static TextValue CacheLabelE;
		internal static TextValue CacheLabelI;
		internal static TextValue CacheLabelJ;
		internal static bool FlagM;
		internal static bool FlagN;
		internal static bool FlagO;
		internal static bool FlagP;
		internal static bool FlagQ;
		internal static bool FlagR;
		internal static bool FlagS;
		internal static bool FlagT;
		internal static bool FlagU;
		internal static bool FlagV;
		internal static bool FlagW;
		internal static bool FlagX;
		internal static bool FlagY;
		internal static bool LogFlagA;
		internal static bool LogFlagB;
		internal static bool LogFlagC;
		internal static TypeBinding LogBinding;
		internal static bool LogFlagD;
		internal static bool LogFlagE;
		internal static bool LogFlagF;
		internal static bool LogFlagG;
		internal static int LogLevel;
		internal static bool LogFlagH;
		internal static bool LogFlagI;
		internal static bool LogFlagJ;
		internal static bool LogFlagK;
		internal static bool LogFlagL;
		internal static bool LogFlagM;
		internal static bool LogFlagN;
		internal static bool LogFlagO;
		internal static bool LogFlagP;
		internal static bool LogFlagQ;
		internal static Flag CacheToggleZ;

		/// <summary>
		/// Takes the Context out of context and reads the text keyed by ResourceIds.rf.
		/// ConfigStore.LookupPair then combines that text with a StringDecoder value and a key
		/// built from Accessor.t. Finally SubstituteFirst is applied with a second StringDecoder
		/// value and the string form of Accessor.i.
		/// </summary>
		internal static TextValue BuildApiBaseUrl(g.HostContext context)
		{
			return ConfigStore.LookupPair<TextValue, string, string>(Helpers.LookupTable.ConvertItem<CommandTarget>(StringDecryptor.ExtractValue<Context>(context, 'Ü', 'Å'), ResourceLoader4.ResourceIds.rf, 91, '\f'), StringDecoder.DecodeString(null, 8, 1746457667), DesignSurface.EntryComparer.ToStringKey<TextValue>(Accessor.t, 490, 440), 947, 1015).SubstituteFirst(StringDecoder.DecodeString(null, 8, 1746457767), (string)Accessor.i);
		}

		/// <summary>
		/// Same steps as BuildApiBaseUrl but starting from ResourceIds.gl. Its second StringDecoder
		/// value, (6, 1746457769), is the one ReadLabelText also uses.
		/// </summary>
		internal static TextValue BuildCdnBaseUrl(g.HostContext context)
		{
			return ConfigStore.LookupPair<TextValue, string, string>(Helpers.LookupTable.ConvertItem<CommandTarget>(StringDecryptor.ExtractValue<Context>(context, 'Ģ', 'Ļ'), ResourceLoader4.ResourceIds.gl, 679, '˰'), StringDecoder.DecodeString(null, 5, 1746457678), DesignSurface.EntryComparer.ToStringKey<TextValue>(Accessor.t, 618, 568), 572, 632).SubstituteFirst(StringDecoder.DecodeString(null, 6, 1746457769), (string)Accessor.i);
		}

		/// <summary>
		/// Reads the entry keyed by ResourceIds.mt and casts it to string; BuildFullAddress uses it
		/// as its middle part only when UseHostFlag is true.
		/// </summary>
		internal static string ReadHostName(g.HostContext context)
		{
			return (string)StringDecryptor.ExtractValue<Context>(context, 'ˇ', '˞').b(ResourceLoader4.ResourceIds.mt);
		}

		/// <summary>
		/// Joins three parts in a fixed order: the ResourceIds.gs text, then the host name or a
		/// fixed text, then ReadPathSegment. For example, with UseHostFlag false the result is the
		/// gs text, then the fixed text, then the path segment.
		/// </summary>
		internal static TextValue BuildFullAddress(g.HostContext context)
		{
			return Helpers.LookupTable.ConvertItem<CommandTarget>(StringDecryptor.ExtractValue<Context>(context, 'Ͳ', 'ͫ'), ResourceLoader4.ResourceIds.gs, 371, 'Ĥ') + (UseHostFlag ? ReadHostName(context) : StringDecryptor.DecodeString(8, 331856304, 11L, null)) + ReadPathSegment(context);
		}

		/// <summary>
		/// ReadPathSegment, ReadQueryPart and ReadSuffix differ only in the resource id they pass
		/// to b: ge, gd and gw.
		/// </summary>
		internal static TextValue ReadPathSegment(g.HostContext context)
		{
			return StringDecryptor.ExtractValue<Context>(context, 'ý', 'ä').b(ResourceLoader4.ResourceIds.ge);
		}

		internal static TextValue ReadQueryPart(g.HostContext context)
		{
			return StringDecryptor.ExtractValue<Context>(context, 'ȃ', 'Ț').b(ResourceLoader4.ResourceIds.gd);
		}

		/// <summary>
		/// The shared last part of BuildSuffixedPath, BuildTailPath, BuildDetailPath and
		/// BuildFooterPath, so changing what it returns changes all four.
		/// </summary>
		internal static TextValue ReadSuffix(g.HostContext context)
		{
			return StringDecryptor.ExtractValue<Context>(context, 'Õ', 'Ì').b(ResourceLoader4.ResourceIds.gw);
		}

		/// <summary>
		/// Joins a resource-keyed base, a ConnectionPolicy.BuildText piece and ReadSuffix, in that
		/// order. The three sibling builders below follow the same pattern and differ only in the
		/// resource id and the BuildText arguments.
		/// </summary>
		internal static TextValue BuildSuffixedPath(g.HostContext context)
		{
			return Helpers.LookupTable.ConvertItem<CommandTarget>(StringDecryptor.ExtractValue<Context>(context, 'Ģ', 'Ļ'), ResourceLoader4.ResourceIds.rz, 437, 'Ǣ') + ConnectionPolicy.BuildText(7, 10, 847212753) + ReadSuffix(context);
		}

		internal static TextValue ReadHeaderValue(g.HostContext context)
		{
			// The value is read before the buffer change below, so the returned text does not
			// depend on that change.
			TextValue result = StringDecryptor.ExtractValue<Context>(context, '@', 'Y').b(ResourceLoader4.ResourceIds.mc);
			// Each call also rewrites element 127 of Downloader.Glyphs.CharBuffer: it XORs it with
			// ComboPanel.Table[2], then ANDs it with 231 (binary 11100111), which clears bits 3
			// and 4. Calling this method therefore changes shared state as well as reading a
			// value.
			Downloader.Glyphs.CharBuffer[127] = (char)(((uint)Downloader.Glyphs.CharBuffer[127] ^ (uint)ComboPanel.Table[2]) & 231u);
			return result;
		}

		internal static TextValue BuildTailPath(g.HostContext context)
		{
			return Helpers.LookupTable.ConvertItem<CommandTarget>(StringDecryptor.ExtractValue<Context>(context, 'Ϣ', 'ϻ'), ResourceLoader4.ResourceIds.gq, 833, '̖') + ConnectionPolicy.BuildText(6, 3, 847212752) + ReadSuffix(context);
		}

		internal static TextValue BuildDetailPath(g.HostContext context)
		{
			// Uses ResourceIds.gp like BuildFooterPath; the two differ only in their
			// ConnectionPolicy.BuildText arguments.
			return Helpers.LookupTable.ConvertItem<CommandTarget>(StringDecryptor.ExtractValue<Context>(context, 'Ĳ', 'ī'), ResourceLoader4.ResourceIds.gp, 605, 'Ȋ') + ConnectionPolicy.BuildText(0, 9, 847212758) + ReadSuffix(context);
		}

		internal static TextValue BuildFooterPath(g.HostContext context)
		{
			return Helpers.LookupTable.ConvertItem<CommandTarget>(StringDecryptor.ExtractValue<Context>(context, '\u0006', '\u001F'), ResourceLoader4.ResourceIds.gp, 111, '8') + ConnectionPolicy.BuildText(1, 1, 847212759) + ReadSuffix(context);
		}

		internal static TextValue AppendPathSegment(g.HostContext context, TextValue value)
		{
			// Unlike the LookupPair builders, this takes the ResourceIds.ai text directly. It
			// passes the caller's value to SubstituteFirst as the second argument, where the other
			// builders pass Accessor.i.
			return Helpers.LookupTable.ConvertItem<CommandTarget>(StringDecryptor.ExtractValue<Context>(context, '9', ' '), ResourceLoader4.ResourceIds.ai, 119, ' ').SubstituteFirst(StringDecoder.DecodeString(null, 0, 1746457675), (string)value);
		}

		internal static TextValue ReadLabelText(g.HostContext context)
		{
			// Follows the BuildApiBaseUrl pattern from ResourceIds.rh. Its first StringDecoder
			// arguments (0, 1746457675) match AppendPathSegment's, and its second match
			// BuildCdnBaseUrl's.
			return ConfigStore.LookupPair<TextValue, string, string>(Helpers.LookupTable.ConvertItem<CommandTarget>(StringDecryptor.ExtractValue<Context>(context, 'Ǣ', 'ǻ'), ResourceLoader4.ResourceIds.rh, 761, 'ʮ'), StringDecoder.DecodeString(null, 0, 1746457675), DesignSurface.EntryComparer.ToStringKey<TextValue>(Accessor.t, 840, 794), 36, 96).SubstituteFirst(StringDecoder.DecodeString(null, 6, 1746457769), (string)Accessor.i);
		}

		internal static TextValue AppendQueryPart(g.HostContext context, TextValue value)
		{
			// Follows the BuildApiBaseUrl pattern from ResourceIds.rp, with Accessor.i as the
			// SubstituteFirst replacement.
			return ConfigStore.LookupPair<TextValue, string, string>(Helpers.LookupTable.ConvertItem<CommandTarget>(StringDecryptor.ExtractValue<Context>(context, '͎', '͗'), ResourceLoader4.ResourceIds.rp, 572, 'ɫ'), StringDecoder.DecodeString(null, 1, 1746457674), DesignSurface.EntryComparer.ToStringKey<TextValue>(Accessor.t, 815, 893), 520, 588).SubstituteFirst(StringDecoder.DecodeString(null, 1, 1746457774), (string)Accessor.i);
		}

		internal static TextValue AppendFragment(g.HostContext context, TextValue value)
		{
			// Shares ResourceIds.rp and the second StringDecoder value (1, 1746457774) with
			// AppendQueryPart; only the first lookup and the key arguments differ.
			return ConfigStore.LookupPair<TextValue, string, string>(Helpers.LookupTable.ConvertItem<CommandTarget>(StringDecryptor.ExtractValue<Context>(context, 'Š', 'Ź'), ResourceLoader4.ResourceIds.rp, 843, '̜'), StringDecoder.DecodeString(null, 4, 1746457679), DesignSurface.EntryComparer.ToStringKey<TextValue>(Accessor.t, 526, 604), 228, 160).SubstituteFirst(StringDecoder.DecodeString(null, 1, 1746457774), (string)Accessor.i);
		}

		internal static TextValue AppendToken(g.HostContext context, TextValue value)
		{
			// Same pattern again, starting from ResourceIds.ms.
			return ConfigStore.LookupPair<TextValue, string, string>(Helpers.LookupTable.ConvertItem<CommandTarget>(StringDecryptor.ExtractValue<Context>(context, '͟', '͆'), ResourceLoader4.ResourceIds.ms, 641, '˖'), StringDecoder.DecodeString(null, 2, 1746457673), DesignSurface.EntryComparer.ToStringKey<TextValue>(Accessor.t, 20, 70), 537, 605).SubstituteFirst(StringDecoder.DecodeString(null, 5, 1746457770), (string)Accessor.i);
		}

		internal static TextValue ReadDefaultText(g.HostContext context)
		{
			// The result comes only from ConfigStore.ResolveString with fixed arguments, passed
			// through CastEntry.
			return ObjectConverters.CastEntry<string>(ConfigStore.ResolveString(6, 1470444423, null), '͉', '̸');
		}

		[System.Security.SecuritySafeCritical]
		static ServiceEndpoints()
		{
			// Runs before every assignment below, so each lookup in this constructor happens after
			// it.
			ResourceLoader4.InitializeResolver();
			Revision = 5;
			// Of the seven numbered toggles, only TertiaryToggle is built from true; the others
			// are built from false.
			PrimaryToggle = LookupException.ToFlag(false, 1023, 1022);
			SecondaryToggle = LookupException.ToFlag(false, 890, 891);
			TertiaryToggle = LookupException.ToFlag(true, 720, 721);
			QuaternaryToggle = LookupException.ToFlag(false, 992, 993);
			QuinaryToggle = LookupException.ToFlag(false, 499, 498);
			SenaryToggle = LookupException.ToFlag(false, 284, 285);
			SeptenaryToggle = LookupException.ToFlag(false, 45, 44);
			// TimeoutMs 1000 is one second. MaxItems and LimitCount copy the integer values of
			// g.NotificationIds once, so later changes there do not reach these fields.
			RetryLimit = 20;
			MaxItems = global::g.NotificationIds.k;
			LimitCount = global::g.NotificationIds.g;
			TimeoutMs = 1000L;
			// MaxPayloadBytes, WindowBytes and QuotaBytes are whole MiB (1,048,576 bytes):
			// 31457280 is 30 MiB, 6291456 is 6 MiB and 209715200 is 200 MiB. ChunkBytes 8192 is 8
			// KiB.
			MaxPayloadBytes = 31457280;
			ChunkBytes = 8192;
			WindowBytes = 6291456L;
			QuotaBytes = 209715200L;
			PageSize = 50;
			Mode = 1;
			Version = 1;
			EnabledToggle = LookupException.ToFlag(true, 673, 672);
			BaseToggle = LookupException.ToFlag(false, 458, 459);
			AltBaseToggle = LookupException.ToFlag(false, 898, 899);
			// On the same MiB scale, MinBytes is 5, MaxBytes 50, SmallBytes 2 and LargeBytes 8,
			// giving SmallBytes < MinBytes < LargeBytes < MaxBytes.
			MinBytes = 5242880L;
			MaxBytes = 52428800L;
			SmallBytes = 2097152L;
			LargeBytes = 8388608L;
			Offset = 0;
			// 78643200 is 75 MiB, and ReadAheadBytes below, 20971520, is 20 MiB.
			BufferBytes = 78643200L;
			ReadAheadBytes = 20971520L;
			IndexToggle = LookupException.ToFlag(false, 676, 677);
			CacheToggle = LookupException.ToFlag(false, 79, 78);
			PrefetchToggle = LookupException.ToFlag(false, 136, 137);
			// The screens and the service the commands name: a download's notice and the
			// dialogs' templates open the main window, the service commands start ButtonHelper.
			PrimaryBinding = new TypeBinding(typeof(MainWindow2));
			// A separate TypeBinding object from PrimaryBinding, even though both name
			// MainWindow2.
			SecondaryBinding = new TypeBinding(typeof(MainWindow2));
			TertiaryBinding = new TypeBinding(typeof(ButtonHelper));
			// Left null, unlike the three bindings above, so reading a member through it without a
			// null check would throw.
			QuaternaryBinding = null;
			HostToggle = LookupException.ToFlag(true, 802, 803);
			SecureToggle = LookupException.ToFlag(false, 655, 654);
			ProxyToggle = LookupException.ToFlag(false, 30, 31);
			CompressToggle = LookupException.ToFlag(true, 915, 914);
			LoggingToggle = LookupException.ToFlag(false, 830, 831);
			StrictToggle = LookupException.ToFlag(true, 67, 66);
			// ZeroB to ZeroM copy ZeroA after it is set, so all thirteen start at 0 and changing
			// this literal changes them all. The copy happens once; later writes to ZeroA do not
			// reach the others.
			ZeroA = 0;
			ZeroB = ZeroA;
			ZeroC = ZeroA;
			ZeroD = ZeroA;
			ZeroE = ZeroA;
			ZeroF = ZeroA;
			ZeroG = ZeroA;
			ZeroH = ZeroA;
			ZeroI = ZeroA;
			ZeroJ = ZeroA;
			ZeroK = ZeroA;
			ZeroL = ZeroA;
			ZeroM = ZeroA;
			// ImageHost and VideoHost pass the same last two arguments, (7, 568809611), to
			// Downloader.DecodeString and differ only in the first, 4 against 12.
			ImageHost = ObjectConverters.CastEntry<string>(Downloader.DecodeString(4L, 7, 568809611), '͐', '̡');
			VideoHost = ObjectConverters.CastEntry<string>(Downloader.DecodeString(12L, 7, 568809611), 'ɦ', 'ȗ');
			AudioHost = ObjectConverters.CastEntry<string>(Downloader.DecodeString(11L, 7, 568809990), '϶', '·');
			ApiToggle = LookupException.ToFlag(true, 254, 255);
			ApiSecureToggle = LookupException.ToFlag(false, 500, 501);
			CdnToggle = LookupException.ToFlag(false, 730, 731);
			CdnSecureToggle = LookupException.ToFlag(false, 161, 160);
			// PathLabelA to PathLabelP alternate between StringTable.DecodeEntry and
			// ResourceLoader3.DecodeString, and each result goes through
			// ObjectConverters.CastEntry.
			PathLabelA = ObjectConverters.CastEntry<string>(StringTable.DecodeEntry('Ä', '\u0012', 1811721464, 6), 'ǁ', 'ư');
			PathLabelB = ObjectConverters.CastEntry<string>(ResourceLoader3.DecodeString(1109385273, typeof(DownloadViews.ButtonReleaser), 8, 2L), '͝', '̬');
			PathLabelC = ObjectConverters.CastEntry<string>(StringTable.DecodeEntry('Ø', '*', 1811721347, 6), '\u008C', 'ý');
			PathLabelD = ObjectConverters.CastEntry<string>(ResourceLoader3.DecodeString(1109385293, typeof(iu), 2, 8L), 'ţ', 'Ē');
			PathLabelE = ObjectConverters.CastEntry<string>(StringTable.DecodeEntry('\u0087', '\u0085', 1811721300, 7), 'Ŕ', 'ĥ');
			PathLabelF = ObjectConverters.CastEntry<string>(ResourceLoader3.DecodeString(1109385371, typeof(ResourceCleanup), 0, 0L), 'Ͱ', '́');
			PathLabelG = ObjectConverters.CastEntry<string>(StringTable.DecodeEntry('½', ']', 1811721336, 0), 'ͣ', '̒');
			PathLabelH = ObjectConverters.CastEntry<string>(ResourceLoader3.DecodeString(1109385387, typeof(ServiceRouter), 1, 8L), 'ʠ', 'ˑ');
			PathLabelI = ObjectConverters.CastEntry<string>(StringTable.DecodeEntry('®', '_', 1811721220, 1), 'Q', ' ');
			PathLabelJ = ObjectConverters.CastEntry<string>(ResourceLoader3.DecodeString(1109385422, typeof(ExplorerView.FinishState), 8, 10L), 'Í', '¼');
			PathLabelK = ObjectConverters.CastEntry<string>(StringTable.DecodeEntry('\u0016', 'Î', 1811721694, 8), 'ľ', 'ŏ');
			PathLabelL = ObjectConverters.CastEntry<string>(ResourceLoader3.DecodeString(1109386006, typeof(PayloadHelpers.ActionIds), 0, 4L), 'N', '?');
			PathLabelM = ObjectConverters.CastEntry<string>(StringTable.DecodeEntry('E', 'Þ', 1811721698, 4), 'y', '\u0008');
			PathLabelN = ObjectConverters.CastEntry<string>(ResourceLoader3.DecodeString(1109386021, typeof(Helpers.Comparer), 7, 14L), 'ǡ', 'Ɛ');
			PathLabelO = ObjectConverters.CastEntry<string>(StringTable.DecodeEntry('Ê', '\u0085', 1811721648, 8), 'ͭ', '̜');
			PathLabelP = ObjectConverters.CastEntry<string>(ResourceLoader3.DecodeString(1109386093, typeof(SyncedOperation), 5, 1L), 'ǲ', 'ƃ');
			// HostLabelB uses the same first two StringDecryptor arguments, (7, 331856319), as
			// DetailBinding below; only the third differs, 12 against 0.
			HostLabelA = ObjectConverters.CastEntry<string>(StringDecryptor.DecodeString(1, 331856313, 13L, null), 'Ǻ', 'Ƌ');
			HostLabelB = ObjectConverters.CastEntry<string>(StringDecryptor.DecodeString(7, 331856319, 12L, null), 'ʙ', '˨');
			HostLabelC = ObjectConverters.CastEntry<string>(StringDecryptor.DecodeString(6, 331856318, 1L, null), 'û', '\u008A');
			// DefaultMinItems 1000 is half of DefaultMaxItems 2000.
			DefaultMinItems = 1000;
			DefaultMaxItems = 2000;
			FallbackLabel = ObjectConverters.CastEntry<string>(ResourceLoader3.DecodeString(1109386160, typeof(PayloadHelpers.ResourceIds), 3, 1L), 'ǋ', 'ƺ');
			// Only some of the retry, Detail, Footer and Cache toggles are assigned here; the rest
			// keep their type's default value.
			RetryToggle = LookupException.ToFlag(false, 241, 240);
			BackoffToggle = LookupException.ToFlag(false, 1017, 1016);
			DetailToggleE = LookupException.ToFlag(true, 897, 896);
			DetailToggleJ = LookupException.ToFlag(true, 196, 197);
			DetailLabelA = ObjectConverters.CastEntry<string>(Downloader.DecodeString(12L, 4, 568809608), 'υ', 'δ');
			DetailToggleN = LookupException.ToFlag(true, 919, 918);
			DetailToggleQ = LookupException.ToFlag(true, 979, 978);
			DetailLabelB = ObjectConverters.CastEntry<string>(StringDecryptor.DecodeString(4, 331856316, 12L, null), 'ʆ', '˷');
			// Unlike the labels around it, this is a ColumnKey built by
			// BrowserHelpers2.ConvertToUrlToken, not a TextValue built through CastEntry.
			DetailBinding = BrowserHelpers2.ConvertToUrlToken<string>(StringDecryptor.DecodeString(7, 331856319, 0L, null), 'Ĥ', 289);
			DetailToggleT = LookupException.ToFlag(true, 119, 118);
			FooterLabelA = ObjectConverters.CastEntry<string>(StringDecoder.DecodeString(null, 4, 1746457825), 'Ȋ', 'ɻ');
			FooterLabelB = ObjectConverters.CastEntry<string>(StringDecryptor.DecodeString(3, 331856752, 14L, null), 'ª', 'Û');
			// From here on, labels and toggles are made with direct casts to TextValue or Flag
			// instead of CastEntry or LookupException.ToFlag.
			FooterLabelC = (TextValue)Downloader.DecodeString(12L, 6, 568809610);
			// 999999 is the largest six-digit number, well above FooterLimit 15000 and FooterSize
			// 10.
			MaxFooterItems = 999999;
			FooterLimit = 15000;
			FooterCount = 1;
			FooterLabelD = (TextValue)ConfigStore.ResolveString(0, 1470444452, null);
			FooterToggleJ = (Flag)true;
			FooterToggleN = (Flag)true;
			FooterToggleQ = (Flag)false;
			FooterToggleR = (Flag)false;
			FooterSize = 10;
			FooterToggleS = (Flag)false;
			FooterLabelE = (TextValue)Downloader.DecodeString(8L, 2, 568809987);
			// CacheBindingB and CacheBindingC both bind the settings screen but are separate
			// TypeBinding objects.
			CacheBindingA = new TypeBinding(typeof(DownloadDialog));
			CacheBindingB = new TypeBinding(typeof(OptionsPage));
			CacheBindingC = new TypeBinding(typeof(OptionsPage));
			CacheLabelA = (TextValue)ResourceLoader3.DecodeString(1109386147, typeof(DownloadViews.SessionController), 1, 2L);
			CacheToggleG = (Flag)true;
			CacheToggleH = (Flag)false;
			CacheToggleI = (Flag)true;
			CacheToggleJ = (Flag)false;
			CacheToggleK = (Flag)false;
			// 15000 milliseconds is 15 seconds.
			CacheWindowMs = 15000L;
			CacheToggleL = (Flag)false;
			CacheToggleM = (Flag)false;
			CacheToggleN = (Flag)true;
			CacheToggleR = (Flag)false;
			CacheLabelD = (TextValue)Downloader.DecodeString(7L, 3, 568809615);
			// Copied once from g.NotificationIds.b, in the same way as MaxItems and LimitCount.
			CacheSize = global::g.NotificationIds.b;
			CacheLabelE = (TextValue)Downloader.DecodeString(14L, 2, 568809614);
			CacheLabelF = (TextValue)Downloader.DecodeString(9L, 0, 568809612);
			CacheLabelG = (TextValue)Downloader.DecodeString(4L, 1, 568809613);
			CacheLabelH = (TextValue)Downloader.DecodeString(0L, 6, 568809610);
			// In the bool group, only FlagI, FlagW and LogFlagN are set true here; every other
			// bool stays false unless other code sets it.
			FlagI = true;
			NameB = Downloader.DecodeString(2L, 6, 568809987);
			CacheToggleX = (Flag)true;
			NameC = StringDecoder.DecodeString(null, 3, 1746457826);
			CacheLabelI = (TextValue)StringDecoder.DecodeString(null, 6, 1746457794);
			CacheLabelJ = (TextValue)StringDecryptor.DecodeString(6, 331856750, 15L, null);
			FlagW = true;
			// The last assignments; nothing in this constructor reads LogLevel or LogFlagN back.
			LogLevel = 3;
			LogFlagN = true;
		}
	}
}
