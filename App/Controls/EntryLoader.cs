/*
 * Reads a text resource, parses it as XML, and groups the entries it describes into lists keyed by
 * an attribute of group elements. Each recognised child element becomes a MenuEntry whose
 * ParseState comes from its element name, and it is appended to the list of the most recently
 * opened group. While reading, each copied node kind is also written to an XmlWriter over a
 * StringBuilder. Attribute values pass through ReadAttribute, which can resolve them through a
 * host context. A lazily created SettingsStore is shared through GetInstance, and the static
 * constructor fills three path strings once.
 */
using App.Data;
using HostContext = y.Context;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using y;

namespace App.Controls
{
    public class EntryLoader
    {
        /// <summary>
        /// Primary is the default, and ParseEntries replaces it with Keyword, Unit or Extra only
        /// when the element name matches the corresponding check.
        /// </summary>
        public enum ParseState
        {
            Keyword,
            Unit,
            Extra,
            Primary
        }

        public static readonly Caption ConfigPath;

        public static readonly string BasePrefix;

        public static readonly string FileSuffix;

        /// <summary>
        /// Filled on the first call to GetInstance and reused afterwards.
        /// </summary>
        private static SettingsStore instance;

        /// <summary>
        /// a selects the resource to read, c supplies the fallback text handed to every
        /// ReadAttribute call, and both c and e are stored in each MenuEntry.
        /// </summary>
        public static DictionaryStore<string, List<MenuEntry>> ParseEntries(int a, Caption c, Caption e)
        {
            DictionaryStore<string, List<MenuEntry>> dictionary = new DictionaryStore<string, List<MenuEntry>>();
            // Starts as a list that is not in the dictionary, so entry elements that appear before
            // any group element are collected there and are not returned.
            List<MenuEntry> list = new List<MenuEntry>();
            Caption path = ReadFileText(ISessionInfo.ResourceLookup.y(a));
            StringBuilder stringBuilder = new StringBuilder();
            using XmlReader input = XmlReader.Create(new StringReader(ListViewHost.ExtractString<Caption>(path, 668, '\u0296')));
            XmlWriterSettings settings = new XmlWriterSettings();
            MenuEntry.d<XmlWriterSettings>(settings, true, 176, '¹');
            using XmlWriter output = XmlWriter.Create(stringBuilder, settings);
            while (input.Read())
            {
                XmlNodeType nodeType = input.NodeType;
                // Element (1), Text (3) and ProcessingInstruction (7) are copied in this branch,
                // and the other kinds up to 7, such as CDATA, are dropped. In the else branch only
                // Comment, EndElement and XmlDeclaration are copied, so whitespace nodes never
                // reach the output.
                if (nodeType <= XmlNodeType.ProcessingInstruction)
                {
                    if (nodeType == XmlNodeType.Element)
                    {
                        if (TextMatchRule.MatchStrings<string, string>(GridView.ReadName<XmlReader>(input, 673, 762), ThemedRadioButton.DecodeString(null, 1532482935, 6), 384, 456))
                        {
                            string key = ReadAttribute(input, SelectorComboBox.LoadResourceString(null, 316318220, 8), ListViewHost.ExtractString<Caption>(c, 542, '\u0214'));
                            // A group element without its key attribute aborts the whole parse
                            // with EntryLoadException.
                            if (key == null)
                            {
                                throw new EntryLoadException(ThemedRadioButton.DecodeString(null, 1532482905, 5));
                            }
                            // Each group gets a fresh list, and later entry elements are appended
                            // to it until the next group element.
                            list = new List<MenuEntry>();
                            dictionary.AddItem(key, list);
                        }
                        else if (TextMatchRule.MatchStrings<string, string>(GridView.ReadName<XmlReader>(input, 527, 596), IconPictureBox.DecodeString(6, a, 1818302497), 303, 359)
                            || TextMatchRule.MatchStrings<string, string>(GridView.ReadName<XmlReader>(input, 745, 690), ThemedRadioButton.DecodeString(null, 1532482751, 3), 282, 338)
                            || TextMatchRule.MatchStrings<string, string>(GridView.ReadName<XmlReader>(input, 114, 41), SelectorComboBox.LoadResourceString(null, 316318320, 4), 242, 186))
                        {
                            // The first, second, third and fourth attributes are read for every
                            // entry kind, and only the Keyword case reads the two extra
                            // attributes, which otherwise stay null.
                            ParseState state = ParseState.Primary;
                            string first = ReadAttribute(input, IconPictureBox.DecodeString(7, 8, 1818302671), ListViewHost.ExtractString<Caption>(c, 452, '\u01CE'));
                            string second = ReadAttribute(input, SelectorComboBox.LoadResourceString(null, 316318215, 3), ListViewHost.ExtractString<Caption>(c, 611, '\u0269'));
                            string third = ReadAttribute(input, ThemedRadioButton.DecodeString(null, 1532482727, 0), ListViewHost.ExtractString<Caption>(c, 835, '\u0349'));
                            string fourth = ReadAttribute(input, CustomListView.SubItemTag.ResourceLookup.LookupString(3, 487151574, typeof(hq)), ListViewHost.ExtractString<Caption>(c, 1020, '\u03F6'));
                            string keywordValue = null;
                            string keywordExtra = null;
                            if (TextMatchRule.MatchStrings<string, string>(GridView.ReadName<XmlReader>(input, 405, 462), IconPictureBox.DecodeString(1, a, 1818302502), 172, 228))
                            {
                                state = ParseState.Keyword;
                                keywordValue = ReadAttribute(input, ThemedRadioButton.DecodeString(null, 1532482706, 7), ListViewHost.ExtractString<Caption>(c, 1007, '\u03E5'));
                                keywordExtra = ReadAttribute(input, CustomListView.SubItemTag.ResourceLookup.LookupString(7, 487151609, typeof(NodeContextMenu.SharedState)), ListViewHost.ExtractString<Caption>(c, 124, 'v'));
                            }
                            else if (TextMatchRule.MatchStrings<string, string>(GridView.ReadName<XmlReader>(input, 688, 747), ThemedRadioButton.DecodeString(null, 1532482740, 8), 136, 192))
                            {
                                state = ParseState.Unit;
                            }
                            else if (input.Name.Equals(SelectorComboBox.LoadResourceString(null, 316318332, 8)))
                            {
                                state = ParseState.Extra;
                            }
                            list.Add(new MenuEntry(state, first, second, third, fourth, keywordValue, keywordExtra, (string)c, (string)e));
                        }
                        // Only the element name is copied, not its attributes, and this happens
                        // for group and entry elements alike.
                        output.WriteStartElement(input.Name);
                    }
                    else if (nodeType == XmlNodeType.Text)
                    {
                        output.WriteString(input.Value);
                    }
                    else if (nodeType == XmlNodeType.ProcessingInstruction)
                    {
                        output.WriteProcessingInstruction(input.Name, input.Value);
                    }
                }
                else
                {
                    switch (nodeType)
                    {
                        case XmlNodeType.Comment:
                            output.WriteComment(input.Value);
                            break;
                        case XmlNodeType.EndElement:
                            // Writes an explicit closing tag even when the element had no content.
                            output.WriteFullEndElement();
                            break;
                        case XmlNodeType.XmlDeclaration:
                            // The declaration is written with the writer's processing instruction
                            // call, using the reader's name and value.
                            output.WriteProcessingInstruction(input.Name, input.Value);
                            break;
                    }
                }
            }
            return dictionary;
        }

        /// <summary>
        /// The argument is not used. If construction or loading throws, the error is reported and
        /// logged instead of propagated, and the current value of instance is returned, which is
        /// null when the constructor itself failed.
        /// </summary>
        public static SettingsStore GetInstance(HostContext a)
        {
            try
            {
                if (instance == null)
                {
                    // Assigned before LoadSettings runs, so if loading throws, this partly loaded
                    // store stays cached and is returned on this and later calls.
                    instance = new SettingsStore();
                    instance.LoadSettings();
                }
            }
            catch (Exception ex)
            {
                ItemBrowserForm.LinkLayouts<Caption, Caption>(ConfigPath, CustomListView.ConcatValues<string, Caption>(CustomProgressBar.DecodeString(1728345182, 6, null), ControlHelpers.WrapException<Exception>(ex, 450, 490), 460, 505), 659, 711);
                ErrorLog.o(ex);
            }
            return instance;
        }

        public EntryLoader()
        {
        }

        /// <summary>
        /// Reads attribute c of the reader's current element. When the value is non-null and
        /// matches a fixed name, it is replaced by a lookup on a newly built MainForm2 context with
        /// e as the fallback. Otherwise the raw value, possibly null, is returned.
        /// </summary>
        private static string ReadAttribute(XmlReader a, string c, string e)
        {
            Caption value = LookupAttribute.ConvertFromString<string>(FormHelpers.GetAttributeValue<XmlReader, string>(a, c, 683, 673), 25, 70);
            if (value != null && NodeContextMenu.SharedState.MatchesName<string, Caption>(value, IconPictureBox.DecodeString(6, 0, 1818302656), 'ë', '\u009B'))
            {
                value = (Caption)FormHelpers.ResolveContext<HostContext>(new MainForm2(), 852, 859).r((string)value, (Caption)e);
            }
            return (string)value;
        }

        /// <summary>
        /// Builds the path from the session base value, a separator and a name derived from a, then
        /// reads the whole file. File.ReadAllText throws for a missing file, and that exception
        /// reaches ParseEntries' caller.
        /// </summary>
        public static Caption ReadFileText(Caption a)
        {
            return (Caption)File.ReadAllText((string)(ModelProvider.JoinStrings<string, string>(ISessionInfo.s, SelectorComboBox.LoadResourceString(null, 316318309, 2), 454, 'ƣ') + ExtendedTextBox.CreateTextValue<Caption, string, string>(a, CustomListView.SubItemTag.ResourceLookup.LookupString(8, 487151592, typeof(ControlBinder)), SelectorComboBox.LoadResourceString(null, 316318311, 0), 'σ', 899)));
        }

        /// <summary>
        /// Runs once before first use of the type. BasePrefix and FileSuffix both start from the
        /// current folder value with a different resource string appended.
        /// </summary>
        static EntryLoader()
        {
            ConfigPath = LookupAttribute.ConvertFromString<string>(CustomListView.SubItemTag.ResourceLookup.LookupString(7, 487151587, typeof(CustomListView.SubItemTag)), 930, 1021);
            BasePrefix = ModelProvider.JoinStrings<string, string>(CustomListView.GetCurrentFolder(274, 334), CustomListView.SubItemTag.ResourceLookup.LookupString(8, 487151104, typeof(FontAwareControl)), 559, 'Ɋ');
            FileSuffix = CustomListView.GetCurrentFolder(659, 719) + CustomListView.SubItemTag.ResourceLookup.LookupString(7, 487151143, typeof(LayoutItem));
        }
    }
}
