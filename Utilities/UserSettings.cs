using System;
using System.Windows.Forms;
using g;
using y;

namespace Utilities {
	/// <summary>
	/// Per-transfer values. Retries, poll interval and byte count are kept in a snapshot, while the
	/// three timestamps are plain fields.
	/// </summary>
	internal sealed class UserSettings {
		public int MaxRetries {
			// MaxRetries reads and writes the snapshot's Total, so changing either one changes
			// both.
			get { return snapshot.Total; }
			set { snapshot.Total = value; }
		}

		public int PollInterval {
			// PollInterval is stored in the snapshot's Index slot.
			get { return snapshot.Index; }
			set { snapshot.Index = value; }
		}

		public long LastUpdated {
			get { return lastUpdated; }
			set { lastUpdated = value; }
		}

		public long StartTime {
			get { return this.startTime; }
			set { this.startTime = value; }
		}

		public long ExpiryTime {
			get { return expiryTime; }
			set { expiryTime = value; }
		}

		public long ByteCount {
			// ByteCount is stored in the snapshot's Stamp, so it is a long and is shared with that
			// object.
			get { return snapshot.Stamp; }
			set { snapshot.Stamp = value; }
		}

		#region Fields

		private long lastUpdated;

		private long startTime;

		private long expiryTime;

		/// <summary>
		/// The snapshot is created with the instance, so the snapshot-backed properties never see a
		/// null.
		/// </summary>
		private RequestHelper.Snapshot snapshot = new RequestHelper.Snapshot();

		#endregion Fields

		#region Uncategorized

		public UserSettings() {
		}

		[System.Security.SecuritySafeCritical]
		static UserSettings() {
			ResourceLoader4.InitializeResolver();
		}

		[System.Security.SecuritySafeCritical]
		internal static void SendToTarget<TTarget, TValue>(TTarget target, TValue value, int key, short salt) where TTarget : Disposable where TValue : TextValue {
			target.an(value);
		}

		[System.Security.SecuritySafeCritical]
		internal static void ReleaseLock<TTarget>(TTarget target, char key, short salt) {
			// The action is picked from (salt ^ key) - 39. A value of 39 logs the target, 40 exits
			// its monitor, and any other value does nothing.
			switch ((salt ^ key) - 39) {
			case 0:
				ErrorLogger.p(target);
				break;
			case 1:
				// Monitor.Exit throws SynchronizationLockException unless the calling thread holds
				// the lock on target.
				System.Threading.Monitor.Exit(target);
				break;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetSize<TTarget>(TTarget target, System.Windows.Forms.SizeType sizeType, int size, int key, char salt) where TTarget : IResizable {
			target.ml(sizeType, size);
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetStartPosition<TForm>(TForm form, System.Windows.Forms.FormStartPosition position, int key, char salt) where TForm : System.Windows.Forms.Form {
			form.StartPosition = position;
		}

		[System.Security.SecuritySafeCritical]
		internal static Context ToHandle<TSource>(TSource source, char key, int salt) where TSource : CacheBase {
			// The cast goes through CacheBase, and it throws InvalidCastException if source is not
			// a Context at runtime.
			return (Context)(CacheBase)source;
		}

		[System.Security.SecuritySafeCritical]
		internal static TextValue LookupKey(int index, char key, char salt) {
			return (TextValue)IReadable.a(index);
		}

		[System.Security.SecuritySafeCritical]
		internal static int GetSelectedIndex<TList>(TList list, short key, short salt) where TList : System.Windows.Forms.ListControl {
			// The result is -1 when nothing is selected.
			return list.SelectedIndex;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetFlag<TTarget>(TTarget target, bool flag, short key, char salt) where TTarget : HostContext {
			target.tl(flag);
		}

		#endregion Uncategorized
	}
}
