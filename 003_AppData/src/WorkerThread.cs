using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;

namespace App.Data
{
	public class WorkerThread
	{
		/// <summary>
		/// Priority codes for SetPriority; any other value leaves the thread priority unchanged.
		/// </summary>
		public static int HighPriority = 2;
		public static int NormalPriority = 1;
		public static int LowPriority = 0;
		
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
