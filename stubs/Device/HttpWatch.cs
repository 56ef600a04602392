// The device program: counts the app's HTTP calls under way (from the HTTP handler's diagnostic events), so "idle" waits for them.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace PriroVik.Device
{
    static class HttpWatch
    {
        static int inFlight;
        static int installed;

        public static int InFlight => Volatile.Read(ref inFlight);

        public static void Install()
        {
            if (Interlocked.Exchange(ref installed, 1) == 1) return;
            DiagnosticListener.AllListeners.Subscribe(new ListenerObserver());
        }

        sealed class ListenerObserver : IObserver<DiagnosticListener>
        {
            public void OnNext(DiagnosticListener listener)
            {
                if (listener.Name == "HttpHandlerDiagnosticListener")
                    listener.Subscribe(new EventObserver(), (name, a, b) => name == "System.Net.Http.Request" || name == "System.Net.Http.Response");
            }

            public void OnCompleted() { }
            public void OnError(Exception error) { }
        }

        sealed class EventObserver : IObserver<KeyValuePair<string, object>>
        {
            public void OnNext(KeyValuePair<string, object> e)
            {
                if (e.Key == "System.Net.Http.Request") Interlocked.Increment(ref inFlight);
                else if (e.Key == "System.Net.Http.Response" && Interlocked.Decrement(ref inFlight) < 0) Interlocked.Exchange(ref inFlight, 0);
            }

            public void OnCompleted() { }
            public void OnError(Exception error) { }
        }
    }
}
