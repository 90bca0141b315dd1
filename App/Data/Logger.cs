/*
 * Keeps process-wide logging state in static fields and writes category-tagged lines to a lazily
 * opened file. OpenLogWriter creates the shared LogWriter, WriteLog writes through it, and
 * FlushLog closes it and clears the field so a later OpenLogWriter can open a new one. Each of the
 * three returns at once when LoggingEnabled is false and swallows exceptions, so a failing file
 * never reaches callers. Folder and file names are set once by the static constructor from decoded
 * strings.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.IO;
using System.Windows.Forms;

namespace App.Data
{
	public class Logger
	{
		public static bool Verbose;
		public static StringValue DefaultLogFolder;
		public static StringValue FallbackLogFolder;
		public static bool LoggingEnabled;
		public static StringValue CurrentLogFile;
		public static bool IsInitialized;
		public static string LogFileName;
		public static StreamWriter LogWriter;
		public static bool IsFlushRequested;
		public static bool IsClosed;
		public static Flag ActiveMode;
		public static DictionaryStore<string, string> Lookup;
		public static bool IsTracing;
		public static bool IsQuiet;
		public static bool IsAppending;
		public static bool IsReady;
		public static bool IsDisposed;
		public static Form MainForm;
		public static string SessionId;
		public static int MaxLogLines;
		public static string LastMessage;
		public static bool IsPaused;
		public static Type ContextType;
		public static bool IsAtExitRegistered;
		/// <summary>
		/// Because of Conditional("WRITE_LOG"), calls to this method are dropped at compile time
		/// from callers built without that symbol.
		/// </summary>
		[System.Diagnostics.Conditional("WRITE_LOG")]
		public static void LogDebug(string message)
		{
		}
		static Logger()
		{
			DefaultLogFolder = (StringValue)TextDecoder.DecodeSegment(25, 19, 502798582, 6);
			FallbackLogFolder = (StringValue)StringDecoder.DecodeString(4, null, 31, 626561790);
			CurrentLogFile = (StringValue)PlatformHelper.Decode(731644989, 5, 1);
			LogFileName = TextDecoder.DecodeSegment(6, 0, 502798542, 3);
			LogWriter = null;
			ActiveMode = (Flag)true;
			Lookup = new DictionaryStore<string, string>();
			SessionId = StringPool.LookupString(12, 1, 1438388286);
			MaxLogLines = 100;
			IsAtExitRegistered = true;
		}
		internal static bool CompareTypes(Type first, Type second)
		{
			return ImageException.IsDerivedFrom<Type, Type>(first, second, 245, '\u00EC');
		}
		public static StringValue GetLogDirectory()
		{
			string folder;
			if (PlatformHelper.m<OperatingSystem>(PlatformException.GetOperatingSystem(523, 576), '\u00CD', 192) == PlatformID.Unix
				|| PlatformHelper.m<OperatingSystem>(PlatformException.GetOperatingSystem(96, 43), '\u00F5', 248) == PlatformID.MacOSX) {
				folder = System.Environment.GetEnvironmentVariable(StringDecoder.DecodeString(4, null, 20, 626561783));
			} else {
				folder = PathFormatter.ExpandPath<string>(LookupCache.DecodeString(15, 1190879279, 7, 'p'), 810, 861);
			}
			// The looked-up value is only tested for emptiness and never returned: a non-empty
			// value selects DefaultLogFolder, a null or empty one FallbackLogFolder.
			if (!string.IsNullOrEmpty(folder)) {
				return new StringValue(DefaultLogFolder);
			}
			return new StringValue(FallbackLogFolder);
		}
		public static FileItem GetConfigPath()
		{
			string path;
			if (PlatformHelper.m<OperatingSystem>(PlatformException.GetOperatingSystem(659, 728), '\u0099', 148) == PlatformID.Unix
				|| PlatformHelper.m<OperatingSystem>(PlatformException.GetOperatingSystem(897, 970), '\u0301', 844) == PlatformID.MacOSX) {
				path = System.Environment.GetEnvironmentVariable(StringDecoder.DecodeString(7, null, 31, 626561780));
			} else {
				path = System.Environment.ExpandEnvironmentVariables(LookupCache.DecodeString(27, 1190879275, 3, '4'));
			}
			// The string is wrapped without a null or empty check, and GetEnvironmentVariable
			// yields null when its variable is unset.
			return new FileItem(path);
		}
		public static void ResetState()
		{
		}
		public static void WriteLog(StringValue category, StringValue message)
		{
			if (!LoggingEnabled) {
				return;
			}
			if (LogWriter != null) {
				try {
					// The line joins Placeholder.Describe(), the category and the message with
					// decoded separators; a write error is ignored and the writer stays assigned.
					MessageWriter.WriteMessage<string, TextWriter>(LogWriter, (string)(Placeholder.Describe() + AddKeyException.DecodeString(null, 1, 234482046, 13) + category + StringDecoder2.DecodeString(null, 1755896029, 5) + message), '\u01E4', 410);
				} catch (Exception) {
				}
			}
		}
		public static void OpenLogWriter()
		{
			if (!LoggingEnabled) {
				return;
			}
			if (LogWriter == null) {
				try {
					// Passing true appends to an existing file, and AutoFlush pushes every write
					// to the file at once; if opening fails, LogWriter stays null and WriteLog
					// does nothing.
					LogWriter = new StreamWriter(Adapter.ConcatText<string, string>(FileHelper.GetWorkingDirectory(711, '\u02BF'), TextDecoder.DecodeSegment(6, 5, 502798584, 5), '#', 107), true);
					LogWriter.AutoFlush = true;
				} catch (Exception) {
				}
			}
		}
		public static void FlushLog()
		{
			if (!LoggingEnabled) {
				return;
			}
			if (LogWriter != null) {
				try {
					PlatformException.CloseWriter<TextWriter>(LogWriter, '\u026F', 598);
					// Clearing the field lets OpenLogWriter create a new writer; if closing
					// throws, this line is skipped and the old writer stays assigned.
					LogWriter = null;
				} catch (Exception) {
				}
			}
		}
	}
}
