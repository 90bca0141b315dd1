/*
 * Static in-memory indexes are filled from XML files under DataDirectory and from reflection over
 * a type's fields, and they serve localized string lookups and file paths. ReadListsFromXml and
 * WriteXmlValues key their entries by file name, a separator and a name attribute. ObjectIndex is
 * the store that GetEntry, GetStringEntry and ResolvePath read. WriteFieldEntries and
 * WriteFieldIndex turn each field into an int id and fill EntryIndex and EntryCache. GetEntry and
 * BuildPath only find what those indexing calls stored earlier, and every instance shares the same
 * static state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;

namespace App.Data {
	public class FileDataStore {
		/// <summary>
		/// Read only through LookupName, which WriteFieldIndex uses to skip ids that have no name
		/// here.
		/// </summary>
		public static DictionaryStore<int, string> NameIndex = new DictionaryStore<int, string>();
		public static DictionaryStore<string, List<string>> StringListIndex = new DictionaryStore<string, List<string>>();
		public static DictionaryStore<string, object> ObjectIndex = new DictionaryStore<string, object>();
		/// <summary>
		/// Maps a field id to prefix + field name + suffix; BuildPath appends the value to
		/// DataDirectory.
		/// </summary>
		public static DictionaryStore<int, StringValue> EntryIndex = new DictionaryStore<int, StringValue>();
		/// <summary>
		/// Maps a field id to the key template that GetEntry looks up in ObjectIndex.
		/// </summary>
		public static DictionaryStore<int, StringValue> EntryCache = new DictionaryStore<int, StringValue>();
		/// <summary>
		/// Computed once when the type initializes; ReadFileText and BuildPath prepend it to their
		/// file names.
		/// </summary>
		public static readonly string DataDirectory = FileHelper.GetWorkingDirectory(777, 'ͱ') + PlatformHelper.Decode(731645043, 3, 1);
		/// <summary>
		/// Because the old key is removed before adding, a later field with the same id replaces
		/// the earlier entry. For example, prefix "a/", field Foo and suffix ".x" store "a/Foo.x".
		/// </summary>
		public static void WriteFieldEntries(Type type, StringValue prefix, StringValue suffix) {
			FieldInfo[] fields = StreamExtensions.GetAllFields(type);
			for (int index = 0; index < fields.Length; index++) {
				FieldInfo field = fields[index];
				if (EntryIndex.ContainsKey((int)ObjectExtensions.GetFieldValue<object, FieldInfo>(field, null, '˨', 726))) {
					EntryIndex.RemoveKey((int)ObjectExtensions.GetFieldValue<object, FieldInfo>(field, null, 'ͬ', 850));
				}
				EntryIndex.AddItem((int)ObjectExtensions.GetFieldValue<object, FieldInfo>(field, null, '̒', 812), prefix + field.Name + suffix);
			}
		}
		/// <summary>
		/// Builds each template as prefix + separator + the name that NameIndex holds for the
		/// field's id. A field whose id has no name gets no template, and an existing entry for
		/// that id is left untouched.
		/// </summary>
		public static void WriteFieldIndex(Type type, StringValue prefix) {
			FieldInfo[] fields = StreamExtensions.GetAllFields(type);
			for (int index = 0; index < fields.Length; index++) {
				FieldInfo field = fields[index];
				int id = (int)ObjectExtensions.GetFieldValue<object, FieldInfo>(field, null, '͑', 879);
				StringValue name = LookupName(id);
				if (name == null) continue;
				if (EntryCache.ContainsKey(id)) {
					EntryCache.RemoveKey(id);
				}
				EntryCache.AddItem(id, prefix + LookupCache.DecodeString(26, 1190879354, 2, '-') + name);
			}
		}
		private static StringValue LookupName(int id) {
			if (NameIndex.ContainsKey(id)) {
				StringValue name = (StringValue)NameIndex.Get(id);
				return name;
			}
			return null;
		}
		/// <summary>
		/// The template comes from EntryCache, and an unknown id throws with the id in the message.
		/// The template is first tried in a language-specific form and then as is; the text found
		/// in ObjectIndex then goes through four fixed substitutions.
		/// </summary>
		public StringValue GetEntry(int id) {
			StringValue result = null;
			StringValue template = null;
			if (EntryCache.ContainsKey(id)) template = EntryCache.Get(id);
			if (template == null) {
				throw new CompareException(TextHelpers.Concatenate<object, object>(StringPool.LookupString(id, 5, 1438388386), (object)id, 1020, 949));
			}
			// Runs before Locale.GetCurrent so the current locale is set up before its two-letter
			// code is read.
			Locale.CreateFromCulture();
			// Only when the language's first two characters differ from the decoded constant is a
			// localized key built, by putting a language-specific piece plus those two characters
			// into the template.
			if (!CompareException.AreEqual<object, object>(Locale.GetCurrent().ToLiteral().Slice(0, 2), StringDecoder.DecodeString(0, null, 20, 626561744), '̍', 855)) {
				StringValue localized = template.SubstituteAll(StringDecoder2.DecodeString(null, 1755895953, 2), (string)(AddKeyException.DecodeString(null, 7, 234482034, 28) + Locale.GetCurrent().ToLiteral().Slice(0, 2)));
				result = GetStringEntry((string)localized);
			}
			// A localized key that has no string value falls back to the plain template.
			if (result == null) {
				result = GetStringEntry((string)template);
			}
			// The replacements are chained in order, so text added by one step can still be
			// matched by a later pattern.
			result = result.SubstituteAll(ThreadEntry.ResolveLookupString('^', 7, 647841352, null), StringPool.LookupString(id, 7, 1438388412)).SubstituteAll(StringDecoder2.DecodeString(null, 1755895965, 7), AddKeyException.DecodeString(null, 7, 234482040, 26)).SubstituteAll(LookupCache.DecodeString(20, 1190879354, 6, '%'), TextDecoder.DecodeSegment(4, 4, 502798535, 4)).SubstituteAll(StringPool.LookupString(id, 4, 1438388355), StringDecoder.DecodeString(6, null, 7, 626561747));
			return result;
		}
		/// <summary>
		/// Returns null when the stored value is not a string, which includes the ints that
		/// WriteXmlValues stores.
		/// </summary>
		public StringValue GetStringEntry(string key) {
			object value = ObjectIndex.Get(key);
			if (!(value is string)) {
				return null;
			}
			return (StringValue)(string)value;
		}
		/// <summary>
		/// The second '/'-separated segment of path becomes the name, so "a/b/c" gives "b". The
		/// pattern is localized only when the trimmed language is not the decoded constant and
		/// Logger.Lookup has it. The key is pattern + separator + name.
		/// </summary>
		public StringValue ResolvePath(string path, StringValue pattern) {
			StringValue name = (StringValue)MissingFileException.SplitText<string>(path, new char[] { '/' }, 444, 482)[1];
			StringValue language = Locale.GetCurrent().ToLiteral().TrimText().Slice(0, 2);
			if (!CompareException.AreEqual<object, object>(language, StringDecoder.DecodeString(4, null, 30, 626561748), 'Ȓ', 584) && Logger.Lookup.ContainsKey((string)language)) {
				pattern = pattern.SubstituteAll(StringDecoder2.DecodeString(null, 1755895954, 1), (string)(AddKeyException.DecodeString(null, 3, 234482038, 19) + Locale.GetCurrent().ToLiteral().Slice(0, 2)));
			}
			if (pattern == null) {
				throw new PathException(LookupCache.DecodeString(18, 1190879335, 0, 'v'));
			}
			object value = ObjectIndex.Get((string)(pattern + LookupCache.DecodeString(15, 1190879354, 2, '¤') + name));
			if (value == null) {
				throw new CompareException(StringPool.LookupString(3, 4, 1438388358));
			}
			// An int stored by WriteXmlValues under this key ends up here.
			if (!(value is string)) {
				throw new ConvertException(ThreadEntry.ResolveLookupString('-', 3, 647841353, null));
			}
			return new StringValue((string)value).SubstituteAll(ThreadEntry.ResolveLookupString('\'', 2, 647841357, null), StringPool.LookupString(2, 6, 1438388413)).SubstituteAll(StringDecoder2.DecodeString(null, 1755895954, 8), AddKeyException.DecodeString(null, 1, 234482046, 24)).SubstituteAll(LookupCache.DecodeString(4, 1190879358, 2, 'q'), TextDecoder.DecodeSegment(23, 6, 502798534, 5)).SubstituteAll(StringPool.LookupString(0, 5, 1438388354), StringDecoder.DecodeString(1, null, 27, 626561748));
		}
		/// <summary>
		/// List elements start a new list and register it under fileName + separator + name
		/// attribute. Item elements add to the most recently started list, which the index holds by
		/// reference, so later additions show up there.
		/// </summary>
		public static void ReadListsFromXml(string fileName) {
			string content = ReadFileText(fileName);
			List<string> items = null;
			using (XmlReader reader = XmlReaderFactory.CreateXmlReader<TextReader>(new StringReader(content), 448, 387) as XmlReader) {
				while (reader.Read()) {
					if (StringPool.ReadNodeType<XmlReader>(reader, 156, 129) != XmlNodeType.Element) continue;
					if (Flag2.AreEqual<string, string>(LockedBuilder.ReadName<XmlReader>(reader, 'è', 'Ý'), StringPool.LookupString(3, 0, 1438388463), '͎', 885)) {
						object listName = Renderer.GetAttributeValue<string, XmlReader>(reader, StringDecoder.DecodeString(6, null, 13, 626561759), 643, 728);
						items = new List<string>();
						StringListIndex.AddItem(PathException.JoinStrings<string, string, string>(fileName, LookupCache.DecodeString(23, 1190879358, 6, '\u007F'), listName as string, 731, 722), items);
					} else if (LockedBuilder.ReadName<XmlReader>(reader, '͇', 'Ͳ').Equals(AddKeyException.DecodeString(null, 3, 234482016, 19))) {
						// Consumes the element's text and leaves the reader past its end tag.
						string item = reader.ReadElementContentAsString();
						items.Add(item);
					}
				}
			}
		}
		/// <summary>
		/// Named elements store their text content, and any earlier value for the same key is
		/// replaced. Keyed elements store their content parsed as an int, with no earlier removal.
		/// </summary>
		public static void WriteXmlValues(string fileName) {
			string content = ReadFileText(fileName);
			using (XmlReader reader = XmlReaderFactory.CreateXmlReader<TextReader>(new StringReader(content), 1010, 945) as XmlReader) {
				while (reader.Read()) {
					if (StringPool.ReadNodeType<XmlReader>(reader, 842, 855) != XmlNodeType.Element) continue;
					if (Flag2.AreEqual<string, string>(LockedBuilder.ReadName<XmlReader>(reader, 'T', 'a'), ThreadEntry.ResolveLookupString('\u0014', 3, 647841361, null), '\u0093', 168)) {
						object name = Renderer.GetAttributeValue<string, XmlReader>(reader, StringDecoder.DecodeString(1, null, 4, 626561752), 443, 480);
						object text = ChunkReader.ReadContentString<XmlReader>(reader, 469, 450);
						if (ObjectIndex.ContainsKey(PathException.JoinStrings<string, string, string>(fileName, LookupCache.DecodeString(12, 1190879344, 8, 'O'), (string)name, 275, 282))) {
							ObjectIndex.RemoveKey(PathException.JoinStrings<string, string, string>(fileName, LookupCache.DecodeString(15, 1190879354, 2, 'w'), (string)name, 232, 225));
						}
						ObjectIndex.AddItem(PathException.JoinStrings<string, string, string>(fileName, LookupCache.DecodeString(18, 1190879354, 2, '\u0083'), name as string, 592, 601), (string)text);
					} else if (Flag2.AreEqual<string, string>(LockedBuilder.ReadName<XmlReader>(reader, '\u0096', '£'), StringDecoder.DecodeString(5, null, 12, 626561733), '̵', 782)) {
						string key = reader.GetAttribute(StringDecoder.DecodeString(3, null, 10, 626561754));
						int number = reader.ReadElementContentAsInt();
						ObjectIndex.AddItem(string.Concat(fileName, LookupCache.DecodeString(19, 1190879357, 5, '8'), key), number);
					}
				}
			}
		}
		public StreamChecks CreateBuffer() {
			return new StreamChecks();
		}
		public Translator NewDescriptor() {
			Translator descriptor = new Translator();
			return descriptor;
		}
		/// <summary>
		/// Any exception from the lookup is swallowed and gives null.
		/// </summary>
		private static StringValue FindEntry(int id) {
			object entry = null;
			try {
				entry = EntryIndex.Get(id);
			} catch (Exception) {
			}
			return (StringValue)entry;
		}
		public static string ReadFileText(string fileName) {
			string text = File.ReadAllText(Adapter.ConcatText<string, string>(DataDirectory, fileName, 'ˡ', 681));
			return text;
		}
		/// <summary>
		/// The file opened is the path that BuildPath gives for this id.
		/// </summary>
		public SocketStreamAdapter OpenStream(int id) {
			return (SocketStreamAdapter)new ReadFileStream(new FileItem(BuildPath(id)));
		}
		/// <summary>
		/// The id's EntryIndex value, relative to DataDirectory.
		/// </summary>
		public static string BuildPath(int id) {
			StringValue entry = FindEntry(id);
			return (string)(DataDirectory + entry);
		}
		public class StubFactory {
			/// <summary>
			/// Ignores all of its arguments and always returns true converted to Flag.
			/// </summary>
			public Flag Create(int index, SizeResolver resolver, bool enabled) {
				return (Flag)true;
			}
		}
	}
}
