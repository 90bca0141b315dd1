using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;

namespace App.Data
{
	/// <summary>
	/// A thread of work (the core's y.Worker). It runs its entry's action, or Execute in a
	/// subclass; j sets its priority (0 low, 1 normal, 2 high), w(name) or SetName its name, and
	/// Start or d starts it. w() interrupts it.
	/// </summary>
	public class WorkerThread : y.Job
	{
		/// <summary>
		/// Priority codes for SetPriority; any other value leaves the thread priority unchanged.
		/// </summary>
		public static int HighPriority = 2;
		public static int NormalPriority = 1;
		public static int LowPriority = 0;

		/// <summary>
		/// The priorities the download manager names: u and y normal, the others low.
		/// </summary>
		public static int u = 1;
		public static int y = 1;
		public static int MinPriority = 0;
		public static int Priority = 0;
		public static int BackgroundMode = 0;

		/// <summary>
		/// The life of the thread: not started, running, ended.
		/// </summary>
		public enum ao
		{
			New = 0,
			Running = 1,
			Ended = 2,
		}
		
		private WorkerThread.ThreadState state;
		private SyncDispatcher.ThreadHolder holder = new SyncDispatcher.ThreadHolder();
		
		public WorkerThread.ThreadState GetState()
		{
			return this.state;
		}
		
		public virtual void Halt()
		{
			TextMatcher.t<Thread>(this.holder.Worker, '\u000E', 'm');
		}
		
		public void StartNamed(string name)
		{
			StreamReadException.u<string, Thread>(holder.Worker, name, 171, '\u00D5');
		}
		
		/// <summary>
		/// Maps 2, 1 and 0 to AboveNormal, Normal and BelowNormal.
		/// </summary>
		public void SetPriority(int priority)
		{
			if (priority == WorkerThread.HighPriority)
			{
				MessageWriter.y<Thread>(this.holder.Worker, ThreadPriority.AboveNormal, 's', '|');
			}
			else
			{
				if (priority == WorkerThread.NormalPriority)
				{
					MessageWriter.y<Thread>(this.holder.Worker, ThreadPriority.Normal, '\u00ED', '\u00E2');
				}
				else
				{
					if (priority == WorkerThread.LowPriority)
					{
						this.holder.Worker.Priority = ThreadPriority.BelowNormal;
					}
				}
			}
		}
		
		public void Suspend()
		{
			// State is set before the call, so it reads Suspended even if that call throws.
			this.state = WorkerThread.ThreadState.Suspended;
			TextMatcher.t<Thread>(this.holder.Worker, '\u015B', '\u0138');
		}
		
		public void Resume()
		{
			NamedLookup.l<Thread>(holder.Worker, 469, 461);
		}
		
		public static void Wait(long milliseconds)
		{
			// The cast keeps only the low 32 bits; -1 waits forever and other negative values
			// throw.
			Thread.Sleep((int)milliseconds);
		}
		
		public static bool WasInterrupted()
		{
			bool interrupted = false;
			try
			{
				// Throws ThreadInterruptedException when an interrupt is pending, which also
				// clears it.
				Thread.Sleep(0);
			}
			catch (ThreadInterruptedException)
			{
				interrupted = true;
			}
			
			return interrupted;
		}
		
		public static void InvokeOnUi(Action action)
		{			
			// Without a main form the action is dropped, and exceptions from queuing it are
			// swallowed.
			if (Logger.MainForm != null)
			{
				try
				{
					SyncDispatcher.BeginInvokeAsync<Control, Delegate>(Logger.MainForm, new MethodInvoker(delegate { action(); }), '\u0301', 770);
				}
				catch (Exception)
				{
				}
			}
		}
		
		/// <summary>
		/// A thread that runs Execute.
		/// </summary>
		protected WorkerThread()
		{
			this.state = WorkerThread.ThreadState.Idle;
			holder.Worker = new Thread(new ThreadStart(Execute));
		}

		/// <summary>
		/// The work of a subclass; a thread made from an entry runs the entry instead.
		/// </summary>
		public virtual void Execute()
		{
		}

		public ao Life
		{
			get
			{
				System.Threading.ThreadState current = holder.Worker.ThreadState;
				if ((current & System.Threading.ThreadState.Unstarted) != 0)
				{
					return ao.New;
				}
				return (current & System.Threading.ThreadState.Stopped) != 0 ? ao.Ended : ao.Running;
			}
		}

		public void Start()
		{
			holder.Worker.IsBackground = true;
			holder.Worker.Start();
		}

		public void d()
		{
			Start();
		}

		public void j(int priority)
		{
			SetPriority(priority);
		}

		public void SetName(string name)
		{
			holder.Worker.Name = name;
		}

		public void w(string name)
		{
			SetName(name);
		}

		/// <summary>
		/// Interrupts the thread: a wait or sleep in it ends with ThreadInterruptedException.
		/// </summary>
		public override void w()
		{
			holder.Worker.Interrupt();
		}

		/// <summary>
		/// True, once, when the current thread was interrupted.
		/// </summary>
		public static bool v()
		{
			return WasInterrupted();
		}

		/// <summary>
		/// Runs the action on the UI thread (InvokeOnUi).
		/// </summary>
		public static void q(Action action)
		{
			InvokeOnUi(action);
		}

		public WorkerThread(ThreadEntry entry)
		{
			// The thread is created here but not started.
			this.state = WorkerThread.ThreadState.Idle;
			WorkerThread b = this;
			b.holder.Worker = new Thread(entry.Starter);
		}
		
		public enum ThreadState : int
		{
			Idle = 0,
			Suspended = 1,
		}
	}

}
