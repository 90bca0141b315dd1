/*
 * Runs callbacks either through WorkerThread.InvokeOnUi or by building a new WorkerThread and
 * calling Halt on it. The optional Flag2 decides which: a missing or not Enabled flag selects the
 * WorkerThread path. Private holder classes capture each callback so it can be wrapped as an
 * Action or ThreadEntry. QueueItem always goes through InvokeOnUi and calls the public Handler
 * field, which defaults to RunLocked.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace App.Data
{
  public class SyncDispatcher
  {
    private Flag2 flag;
    /// <summary>
    /// Public and replaceable. ActionCaller reads it when the queued Action runs, not when
    /// QueueItem was called, so a replacement made in between is the one invoked.
    /// </summary>
    public Action<SyncDispatcher, yc> Handler = new Action<SyncDispatcher, yc>(RunLocked);

    public SyncDispatcher()
    {
    }

    public SyncDispatcher(Flag2 v)
    {
      this.flag = v;
    }

    /// <summary>
    /// Locks on the SyncDispatcher Type object with an empty body, so it only waits until no other
    /// thread holds that lock. Both arguments are unused.
    /// </summary>
    public static void RunLocked(SyncDispatcher owner, yc item)
    {
      lock (typeof(SyncDispatcher))
      {
      }
    }

    public void ScheduleWork(ThreadEntry v)
    {
      DelegateHolder holder = new DelegateHolder();
      holder.Task = v;
      // The flag is read once per call. A dispatcher built with the parameterless constructor has
      // a null flag, which counts as disabled.
      if (this.flag == null || !this.flag.Enabled)
      {
        WorkerThread worker = new WorkerThread(new ThreadEntry(new Action(holder.RunAlternate)));
        worker.Halt();
      }
      else
        WorkerThread.InvokeOnUi(new Action(holder.RunAction));
    }

    public void ScheduleDelayed(Action value, long delay)
    {
      new WorkerThread(new ThreadEntry(new Action(new DelayedAction { Owner = this, Delay = delay, Callback = value }.RunQueued))).Halt();
    }

    public void ScheduleAction(Action value) {
      ActionWrapper wrapper = new ActionWrapper();
      wrapper.Action = value;
      if (this.flag == null || !this.flag.Enabled)
      {
        new WorkerThread(new ThreadEntry(new Action(wrapper.RunSecond))).Halt();
      }
      else
      {
        var t = new Action(wrapper.RunFirst);
        WorkerThread.InvokeOnUi(t);
      }
    }

    public void QueueItem(yc value)
    {
      WorkerThread.InvokeOnUi(new Action(new ActionCaller { Target = this, Argument = value }.Invoke));
    }
    public yc CreateItem()
    {
      return new yc();
    }

    [System.Security.SecuritySafeCritical]
    internal static float AbsFloat(float value, int key1, int key2)
    {
      return Math.Abs(value);
    }

    [System.Security.SecuritySafeCritical]
    internal static IAsyncResult BeginInvokeAsync<T0, T1>(T0 control, T1 method, int key1, int key2) where T0 : Control where T1 : Delegate
    {
      // Control.BeginInvoke posts method to the thread that owns the control's handle and returns
      // without waiting for it to run.
      return control.BeginInvoke(method);
    }

    private sealed class ActionCaller
    {
      public yc Argument;
      public SyncDispatcher Target;

      internal void Invoke()
      {
        this.Target.Handler.Invoke(this.Target, this.Argument);
      }
    }

    private sealed class DelegateHolder
    {
      public ThreadEntry Task;

      internal void RunAction()
      {
        this.Task.Callback();
      }

      internal void RunAlternate()
      {
        this.Task.Callback();
      }
    }

    private sealed class DelayedAction
    {
      public long Delay;
      public Action Callback;
      public SyncDispatcher Owner;
      public Action Pending;

      internal void RunQueued()
      {
        // The wait comes before the flag check, so the path is chosen by the flag's state after
        // the delay, not at scheduling time.
        WorkerThread.Wait(this.Delay);
        if (this.Owner.flag == null || !this.Owner.flag.Enabled)
        {
          this.Callback();
          return;
        }
        if (this.Pending == null)
          this.Pending = new Action(this.RunFallback);
        WorkerThread.InvokeOnUi(this.Pending);
      }

      internal void RunFallback()
      {
        this.Callback();
      }
    }

    private sealed class ActionWrapper
    {
      public Action Action;

      internal void RunFirst()
      {
        this.Action();
      }

      internal void RunSecond()
      {
        this.Action();
      }
    }

    internal sealed class ThreadHolder
    {
      internal Thread Worker;
    }
  }
}
