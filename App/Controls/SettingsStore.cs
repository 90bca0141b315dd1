/*
 * Keeps boolean and string settings in two dictionaries that DataContractJsonSerializer saves and
 * loads as JSON. LoadSettings reads text through ReadFileText and replaces both dictionaries with
 * those parsed from it. ReadBool and ReadString return the caller's default for missing keys.
 * Writes go through a SettingsSnapshot that shares the same dictionary instances, so SetString and
 * SetBool change the live store, and Save writes those dictionaries back to the settings file.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Security;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.Layout;
using y;

namespace App.Controls {
  [DataContract]
  public class SettingsStore {
    [DataMember]
    public Dictionary<string, bool> dataBool = new Dictionary<string, bool>();

    [DataMember]
    public Dictionary<string, string> dataStr = new Dictionary<string, string>();

    public void LoadSettings() {
      object data = null;
      // ReadFileText runs outside the try, so file errors reach the caller, while parse errors
      // below are swallowed.
      var text = ReadFileText();
      var memoryStream = new MemoryStream(Encoding.UTF8.GetBytes(text));
      try {
        // If parsing fails, or the result is not a SettingsStore and the cast below throws, the
        // empty catch leaves both dictionaries as they were.
        data = new DataContractJsonSerializer(typeof(SettingsStore)).ReadObject(memoryStream) as SettingsStore;
        dataStr = ((SettingsStore)data).dataStr;
        dataBool = ((SettingsStore)data).dataBool;
      } catch (Exception) {
      }
      finally {
        memoryStream.Close();
      }
    }

    public virtual void ApplyChanges(SettingsStore _, string _2) {
    }

    public void AttachHandler(EventHandler _) {}

    public SettingsSnapshot CreateSnapshot() {
      // The snapshot receives the store's dictionary references, not copies, so its edits show up
      // in this store at once.
      return new SettingsSnapshot { dataBool = dataBool, dataStr = dataStr };
    }

    public string ReadFileText() {
      string result;
      var lockArg = false;
      try {
        // Locking on this instance serialises the existence check and the copy between callers
        // using the same store; lockArg ensures that finally only releases a lock that was
        // actually taken.
        Monitor.Enter(this, ref lockArg);
        if (File.Exists(EntryLoader.FileSuffix)) {
          // FileShare.ReadWrite allows the read even while another handle has the file open for
          // writing.
          var reader = new StreamReader(new FileStream(EntryLoader.FileSuffix, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
          result = reader.ReadToEnd();
          reader.Close();
        } else {
          // When the settings file is missing, the base file's text is written to it and returned,
          // so later calls read the settings file instead.
          var text = File.ReadAllText(EntryLoader.BasePrefix, Encoding.UTF8);
          SettingsSnapshot.WriteFile(text);
          result = text;
        }
      }
      finally {
        if (lockArg) Monitor.Exit(this);
      }

      return result;
    }

    public class ControlHelpers {
      [SecuritySafeCritical]
      internal static Control.ControlCollection GetControls<T0>(T0 a, char b, short d) where T0 : Control {
        object controlCollection = null;
        // The control collection is returned only when b XOR d equals 121; otherwise the result is
        // null.
        if ((b ^ d) - 121 == 0) {
          controlCollection = a.Controls;
        }
        return controlCollection as Control.ControlCollection;
      }

      [SecuritySafeCritical]
      internal static ComboBox.ObjectCollection GetComboBoxItems<T0>(T0 a, short b, char d) where T0 : ComboBox {
        object items = null;
        // The items are returned only when d XOR b equals 112; otherwise the result is null.
        if ((d ^ b) - 112 == 0) {
          items = a.Items;
        }
        return items as ComboBox.ObjectCollection;
      }
    }

    public class SettingsSnapshot {
      public Dictionary<string, bool> dataBool;

      public Dictionary<string, string> dataStr;

      public void SetString(Caption v1, Caption v2) {
        // A key that is not a string throws, while a non-string value is stored as null, which
        // ReadString later treats the same as a missing key.
        object key = ListViewHost.ExtractString(v1, 77, 'G');
        object value = ListViewHost.ExtractString(v2, 282, 'Đ');
        if (!(key is string)) {
          throw new WidgetHelpers(CustomProgressBar.DecodeString(1728345136, 2, null));
        }
        dataStr[(string)key] = value as string;
      }

      public void SetBool(Caption v1, BoolResult v2) {
        // The flag comes from ThemedRadioButton.ConvertFlag and is written under the key,
        // overwriting any existing entry.
        object key = ListViewHost.ExtractString(v1, 549, 'ȯ');
        var value = ThemedRadioButton.ConvertFlag(v2, 233, 157);
        if (!(key is string)) {
          throw new StyleHelpers(CustomProgressBar.DecodeString(1728345142, 4, null));
        }
        dataBool[key as string] = value;
      }

      public void Save() {
        MemoryStream memoryStream;
        // Any serialization or file-write failure goes to ErrorLog.o instead of propagating.
        try {
          memoryStream = new MemoryStream();
          new DataContractJsonSerializer(typeof(SettingsSnapshot)).WriteObject(memoryStream as Stream, this);
          string @string = Encoding.UTF8.GetString(memoryStream.ToArray(), 0, (int) memoryStream.Length);
          memoryStream.Close();
          WriteFile(@string);
        } catch (Exception v) {
          ErrorLog.o(v);
        }
      }

      public static void WriteFile(string v) {
        // WriteAllText replaces any existing file content.
        File.WriteAllText(EntryLoader.FileSuffix, v, Encoding.UTF8);
      }

      [SecuritySafeCritical]
      internal static void CloseReader<T0>(T0 sw, char seed, char seed2) where T0 : TextReader {
        if ((seed2 ^ seed) - 27 == 0) {
          sw.Close();
        }
      }

      [SecuritySafeCritical]
      internal static int GetCount<T0>(T0 a, int seed2, int seed) where T0 : ArrangedElementCollection {
        // The count is returned only when seed2 XOR seed is 120; otherwise seed2 itself comes
        // back.
        if ((seed2 ^ seed) - 120 == 0) {
          return a.Count;
        }
        return seed2;
      }

      [SecuritySafeCritical]
      internal static void SaveImage<T0, T1>(T1 a, T0 b, char seed, int seed2) where T0 : class where T1 : Image {
        if ((seed2 ^ seed) - 62 == 0) {
          a.Save(b as string);
        }
      }

      [SecuritySafeCritical]
      internal static MenuStrip GetMainMenuStrip<T0>(T0 form, char seed, short seed2) where T0 : Form {
        MenuStrip result = null;
        if ((seed2 ^ seed) - 83 == 0) {
          result = form.MainMenuStrip;
        }
        return result;
      }
    }

    public BoolResult ReadBool(string text, BoolResult defaultInput) {
      BoolResult result;
      // A null key throws, an absent key returns defaultInput, and a stored value passes through
      // CustomProgressBar.ResolveToken.
      if (text == null)
        throw new StoreException(CustomProgressBar.DecodeString(1728345143, 5, null));
      else if (!dataBool.ContainsKey(text))
        result = defaultInput;
      else
        result = CustomProgressBar.ResolveToken(dataBool[text], 70, 'V');
      return result;
    }

    public Caption ReadString(string text, Caption defaultInput) {
      Caption result;
      // A null key throws, while an absent key or a null stored value both return defaultInput.
      if (text == null)
        throw new ImageException(CustomProgressBar.DecodeString(1728345137, 3, null));
      else if (!dataStr.ContainsKey(text))
        result = defaultInput;
      else if (dataStr[text] == null)
        result = defaultInput;
      else
        result = LookupAttribute.ConvertFromString(dataStr[text], 588, 531);
      return result;
    }

    [SecuritySafeCritical]
    internal static int AddToolStripItem<T0, T1>(T1 a, T0 b, int d, char i) where T0 : ToolStripItem where T1 : ToolStripItemCollection {
      // index starts at d, so unless i XOR d is 70 (for example d 0 and i 'F') nothing is added
      // and d is returned.
      var index = d;
      if ((i ^ d) - 70 == 0) {
        index = a.Add(b);
      }

      return index;
    }

    [SecuritySafeCritical]
    internal static void ExitApplication(int e, short seed2, char seed) {
      // The process ends with exit code e only when seed XOR seed2 equals 7.
      if ((seed ^ seed2) - 7 == 0) {
        Environment.Exit(e);
      }
    }

    [SecuritySafeCritical]
    internal static int GetCheckIndex<T0>(T0 a, short seed2, char seed) where T0 : ItemCheckEventArgs {
      // The event's index replaces 4 only when seed XOR seed2 equals 13.
      var index = 4;
      if ((seed ^ seed2) - 13 == 0) {
        index = a.Index;
      }

      return index;
    }
  }
}
