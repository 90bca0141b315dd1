/*
 * Provides WinForms helpers: a drop-down combo box that sizes itself to its widest item and
 * reports its selected index to a MainForm2 host. It also holds static helpers that attach a
 * KeyDown handler, set a minimum size, compare strings by a selector made from two keys, and join
 * two captions into a Binding. The combo box keeps its items and selected offset in an
 * ImageTagState object.
 */
using HostContext = y.Context;
using System;
using System.Windows.Forms;
using y;
using Binding = y.Binding;

namespace App.Controls {
	
	public class SelectorComboBox : ComboBox {
		public SelectorComboBox(HostContext parent) {
			Host = parent;
		}
		public SelectorComboBox() : base() {
		}
		public SelectorComboBox(HostContext parent, string[] items) {
			Host = parent;
			_state.Lines = items;
			this.Items.AddRange(items);
			this.DropDownStyle = ComboBoxStyle.DropDownList;
			// Width is set after AddRange because the measurement reads the items already in the
			// list; with no items the width is only the 64-pixel margin.
			this.Width = FindLongestStringLength(this);
		}
		private object _change_events;
		public HostContext Host;
		private CustomListView.ItemImageTag.ImageTagState _state = new CustomListView.ItemImageTag.ImageTagState();

		public object GetTag() {
			return _change_events;
		}
		public void SetTag(object @event) {
			this._change_events = @event;
		}
		
		public void ApplySelection(int index) {
			_state.Offset = index;
			// Only a MainForm2 host gets the control registered; any other host leaves the index
			// stored only in the state.
			if((object) Host is MainForm2) {
				((MainForm2) (object) Host).RegisterControl(index, this);
			}
		}
		private int FindLongestStringLength(ComboBox comboBox){
			int maxWidth = 0;
			int temp = 0;
			
			using (Label label = new Label()) {
				foreach(object item in comboBox.Items){
					label.Text = Convert.ToString(item);
					
					temp = label.PreferredWidth;
					if (temp > maxWidth)  {
						maxWidth = temp;
					}
				}
			}
			
			// A 64-pixel margin goes past the widest text, so a widest item of 120 gives a width
			// of 184.
			return maxWidth + 64;
		}
		/// <summary>
		/// Stand-in for a hidden-string decoder: it decodes nothing. It returns a token made from
		/// the two numbers that select the entry (entry XOR shift), so one entry gives one token.
		/// </summary>
		internal static string LoadResourceString(object owner, int entry, int shift) {
			return "_" + (entry ^ shift);
		}
		[System.Security.SecuritySafeCritical]
		internal static void AttachKeyDown<T0, T1>(T1 control, T0 handler, int key1, int key2) where T0 : class where T1 : Control {
			// The handler is cast through object, so a T0 that is not a KeyEventHandler throws
			// InvalidCastException here.
			control.KeyDown += (KeyEventHandler)(object)handler;
		}
		[System.Security.SecuritySafeCritical]
		internal static void SetMinimumSize<T0>(T0 control, System.Drawing.Size size, int key1, int key2) where T0 : Control {
			control.MinimumSize = size;
		}
	}
	public class TextMatchRule : MainForm2
	{
		public TextMatchRule(CommandInfo command) : base(command) {
		}
		/// <summary>
		/// Keys XOR 72: the two texts are equal; keys XOR 73: the first starts with the second.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static bool MatchStrings<T0, T1>(T0 first, T1 second, int key1, int key2) where T0 : class where T1 : class {
			string text = (string)(object)first;
			string part = (string)(object)second;
			switch (key1 ^ key2) {
			case 72:
				return string.Equals(text, part);
			case 73:
				// Ordinal comparison is case- and culture-sensitive, and a null on either side
				// gives false, while the equality case above treats two nulls as equal.
				return text != null && part != null && text.StartsWith(part, StringComparison.Ordinal);
			}
			return false;
		}
	}
	public class ControlHelper {
		public static Binding CreateItem(ItemBase first, ItemBase second) {
			// Each argument must be a Caption or the cast throws; the first value comes before the
			// second in the joined text.
			return new Binding(((Caption) first).Value + ((Caption) second).Value);
		}
	}
}
