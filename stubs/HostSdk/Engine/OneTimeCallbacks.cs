// Stand-in for the host platform's one-time callbacks (QX.Common.Lib): the handler delegate strategies
// register with, and cancelling a callback that has not fired yet.
using System.Collections.Concurrent;
using System.Reflection;
using System.Threading;

namespace QX.Common.Lib
{
    public delegate void OneTimeCallbackHandler(long callbackID, object stateObject);

    public static class OneTimeCallbackInvokerExtensions
    {
        public static long RegisterOneTimeCallback(this OneTimeCallbackInvoker invoker, OneTimeCallbackHandler callback, object stateObject, OneTimeCallbackIntervalType intervalType, int interval) =>
            invoker.RegisterOneTimeCallback(new OneTimeCallback(callback), stateObject, intervalType, interval);

        /// <summary>Cancels a registered callback; one that already fired is left alone.</summary>
        public static void UnRegisterOneTimeCallback(this OneTimeCallbackInvoker invoker, long callbackID)
        {
            var timers = (ConcurrentDictionary<long, Timer>)typeof(OneTimeCallbackInvoker).GetField("_timers", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(invoker);
            if (timers.TryRemove(callbackID, out Timer timer)) timer.Dispose();
        }
    }
}
