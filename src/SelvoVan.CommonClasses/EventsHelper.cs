using System;
using System.Threading;

namespace SelvoVan.CommonClasses
{
    /// <summary>
    /// Helps to raise events.
    /// </summary>
    public static class EventsHelper
    {
        /// <summary>
        /// Calls each subscriber of the delegate with the arguments on a thread-pool thread, so
        /// that the caller does not wait. A null delegate (no subscriber) does nothing.
        /// </summary>
        /// <param name="del">The delegate of the event.</param>
        /// <param name="args">The arguments of the event.</param>
        public static void FireAsync(Delegate del, params object[] args)
        {
            if (del == null)
            {
                return;
            }
            foreach (Delegate sink in del.GetInvocationList())
            {
                Delegate target = sink;
                ThreadPool.QueueUserWorkItem(delegate(object state) { target.DynamicInvoke(args); });
            }
        }
    }
}
