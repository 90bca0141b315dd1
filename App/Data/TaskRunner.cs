/*
 * Start hands Run to a new WorkerThread. Run calls Execute and then Notify, which subclasses
 * override; the base versions return an empty StringDecoder and do nothing.
 */
using System;

namespace App.Data
{
    public class TaskRunner<TParams, TProgress, TResult>
    {
        public TaskRunner()
        {
        }

        protected virtual StringDecoder Execute(params StringDecoder[] args)
        {
            return new StringDecoder();
        }

        protected virtual void Notify(StringDecoder result)
        {
        }

        public void Start()
        {
            WorkerThread worker = new WorkerThread(new ThreadEntry(new Action(Run)));
            worker.StartNamed(AddKeyException.DecodeString(null, 4, 234481925, 30));
            worker.Suspend();
        }

        private void Run()
        {
            // Execute gets no arguments, its result is not passed on, and Notify always receives
            // null.
            Execute(new StringDecoder[0]);
            Notify(null);
        }
    }
}
