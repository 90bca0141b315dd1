/*
 * Holds a fixed set of integer codes, index and step constants, and label texts. The static
 * constructor fills all of them once, the first time the class is touched. The writable codes
 * CodeA to CodeN come in equal pairs. The read-only codes from CodeO onward run from 1000 to 1032
 * with no gaps. Label texts are fetched through helper calls only after
 * ResourceLoader4.InitializeResolver has run, and ErrorLabels holds six of them in a fixed order.
 */
using y;

namespace Utilities {
	internal sealed class ErrorCodes2 {
		/// <summary>
		/// Eighteen content categories with no explicit values, so they number from 0 (Image) to 17
		/// (Notice) in declaration order; inserting or reordering members shifts every later
		/// number.
		/// </summary>
		internal enum ContentKind {
			Image,
			Video,
			Audio,
			Document,
			Archive,
			Text,
			Json,
			Xml,
			Binary,
			Css,
			Script,
			Font,
			Icon,
			Map,
			Config,
			Dash,
			Yield,
			Notice
		}

		/// <summary>
		/// CodeA to CodeN can be written after initialization, unlike the block that follows. They
		/// are set in twos to the same value, and the pairs cover 1001, 1002, 1003, 1005, 1006,
		/// 1007 and 1008; 1004 has no writable pair.
		/// </summary>
		internal static int CodeA;
		internal static int CodeB;
		internal static int CodeC;
		internal static int CodeD;
		internal static int CodeE;
		internal static int CodeF;
		internal static int CodeG;
		internal static int CodeH;
		internal static int CodeI;
		internal static int CodeJ;
		internal static int CodeK;
		internal static int CodeL;
		internal static int CodeM;
		internal static int CodeN;
		/// <summary>
		/// Read-only from here on. CodeO is 1000 and each later letter adds one, so CodeS is 1004
		/// and CodeZ is 1011. From there on, Code1012 to Code1032 hold the number in their own
		/// name.
		/// </summary>
		internal static readonly int CodeO;
		internal static readonly int CodeP;
		internal static readonly int CodeQ;
		internal static readonly int CodeR;
		internal static readonly int CodeS;
		internal static readonly int CodeT;
		internal static readonly int CodeU;
		internal static readonly int CodeV;
		internal static readonly int CodeW;
		internal static readonly int CodeX;
		internal static readonly int CodeY;
		internal static readonly int CodeZ;
		internal static readonly int Code1012;
		internal static readonly int Code1013;
		internal static readonly int Code1014;
		internal static readonly int Code1015;
		internal static readonly int Code1016;
		internal static readonly int Code1017;
		internal static readonly int Code1018;
		internal static readonly int Code1019;
		internal static readonly int Code1020;
		internal static readonly int Code1021;
		internal static readonly int Code1022;
		internal static readonly int Code1023;
		internal static readonly int Code1024;
		internal static readonly int Code1025;
		internal static readonly int Code1026;
		internal static readonly int Code1027;
		internal static readonly int Code1028;
		internal static readonly int Code1029;
		internal static readonly int Code1030;
		internal static readonly int Code1031;
		internal static readonly int Code1032;
		internal static readonly TextValue ErrorLabel;
		/// <summary>
		/// IndexZero, IndexOne, IndexTwo and IndexEight hold 0, 1, 2 and 8, and StepOne to StepSix
		/// hold 1 to 6; all are fixed once the constructor finishes.
		/// </summary>
		internal static readonly int IndexZero;
		internal static readonly int IndexOne;
		internal static readonly int IndexTwo;
		internal static readonly int IndexEight;
		internal static readonly int StepOne;
		internal static readonly int StepTwo;
		internal static readonly int StepThree;
		internal static readonly int StepFour;
		internal static readonly int StepFive;
		internal static readonly int StepSix;
		internal static readonly TextValue UnknownLabel;
		/// <summary>
		/// The only label field that is not read-only: other code may replace the whole array or
		/// overwrite any of its six slots after initialization.
		/// </summary>
		internal static TextValue[] ErrorLabels;
		internal static readonly TextValue DefaultLabel;

		[System.Security.SecuritySafeCritical]
		static ErrorCodes2()
		{
			// Runs before every assignment below, so each label lookup in this constructor happens
			// after it.
			ResourceLoader4.InitializeResolver();
			CodeA = 1001;
			CodeB = 1001;
			CodeC = 1002;
			CodeD = 1002;
			CodeE = 1003;
			CodeF = 1003;
			CodeG = 1005;
			CodeH = 1005;
			CodeI = 1006;
			CodeJ = 1006;
			CodeK = 1007;
			CodeL = 1007;
			CodeM = 1008;
			CodeN = 1008;
			CodeO = 1000;
			CodeP = 1001;
			CodeQ = 1002;
			CodeR = 1003;
			CodeS = 1004;
			CodeT = 1005;
			CodeU = 1006;
			CodeV = 1007;
			CodeW = 1008;
			CodeX = 1009;
			CodeY = 1010;
			CodeZ = 1011;
			Code1012 = 1012;
			Code1013 = 1013;
			Code1014 = 1014;
			Code1015 = 1015;
			Code1016 = 1016;
			Code1017 = 1017;
			Code1018 = 1018;
			Code1019 = 1019;
			Code1020 = 1020;
			Code1021 = 1021;
			Code1022 = 1022;
			Code1023 = 1023;
			Code1024 = 1024;
			Code1025 = 1025;
			Code1026 = 1026;
			Code1027 = 1027;
			Code1028 = 1028;
			Code1029 = 1029;
			Code1030 = 1030;
			Code1031 = 1031;
			Code1032 = 1032;
			ErrorLabel = ObjectConverters.CastEntry<string>(StringDecryptor.DecodeString(2, 331856726, 3L, null), 'Ț', 'ɫ');
			IndexZero = 0;
			IndexOne = 1;
			IndexTwo = 2;
			IndexEight = 8;
			StepOne = 1;
			StepTwo = 2;
			StepThree = 3;
			StepFour = 4;
			StepFive = 5;
			StepSix = 6;
			UnknownLabel = ObjectConverters.CastEntry<string>(StringDecoder.DecodeString(null, 4, 1746457800), '͞', '̯');
			// Exactly six entries, each filled through a different helper; their order fixes which
			// index, 0 to 5, each label sits at.
			ErrorLabels = new TextValue[6]
			{
				ObjectConverters.CastEntry<string>(ResourceLoader3.DecodeString(1109386189, typeof(ContentKind), 1, 7L), 'ɹ', 'Ȉ'),
				ObjectConverters.CastEntry<string>(MainForm2.DecodeString(1857160085, 0, 31, typeof(PlaybackControl.PlayerFaultException)), 'Ĉ', 'Ź'),
				ObjectConverters.CastEntry<string>(Downloader.DecodeString(8L, 2, 568810066), 'ͭ', '̜'),
				ObjectConverters.CastEntry<string>(StringTable.DecodeTypedEntry(0, typeof(EmbeddedData), 968264401), 'ɿ', 'Ȏ'),
				ObjectConverters.CastEntry<string>(StringDecryptor.DecodeString(0, 331857882, 0L, null), '\u0095', 'ä'),
				(TextValue)StringTable.DecodeEntry('«', 'Ò', 1811721582, 4)
			};
			// Assigned last, after the array is built, through Helpers.LookupTable.DecodeText
			// rather than CastEntry.
			DefaultLabel = (TextValue)Helpers.LookupTable.DecodeText(typeof(ExplorerView.FinishState), 0, 969720000);
		}
	}
}
