// Stands in for Xamarin.Forms: MessagingCenter (publish/subscribe by message name, sender type and argument type).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Xamarin.Forms
{
    public static class MessagingCenter
    {
        sealed class Subscription
        {
            public WeakReference Subscriber;
            public string Message;
            public Type SenderType;
            public Type ArgsType;
            public object Source;
            /// <summary>
            /// The callback is held strongly from a static list, so a lambda that captures the
            /// subscriber keeps it reachable and its WeakReference stays alive until Unsubscribe.
            /// Xamarin.Forms holds the delegate's target only through a weak reference.
            /// </summary>
            public Action<object, object> Callback;
        }

        static readonly object Gate = new object();
        static readonly List<Subscription> Subscriptions = new List<Subscription>();

        public static void Send<TSender, TArgs>(TSender sender, string message, TArgs args) where TSender : class
        {
            if (sender == null) throw new ArgumentNullException(nameof(sender));
            Deliver(message, typeof(TSender), typeof(TArgs), sender, args);
        }

        public static void Send<TSender>(TSender sender, string message) where TSender : class
        {
            if (sender == null) throw new ArgumentNullException(nameof(sender));
            Deliver(message, typeof(TSender), null, sender, null);
        }

        public static void Subscribe<TSender, TArgs>(object subscriber, string message, Action<TSender, TArgs> callback, TSender source = null) where TSender : class
        {
            if (subscriber == null) throw new ArgumentNullException(nameof(subscriber));
            if (callback == null) throw new ArgumentNullException(nameof(callback));
            Add(subscriber, message, typeof(TSender), typeof(TArgs), source, (s, a) => callback((TSender)s, (TArgs)a));
        }

        public static void Subscribe<TSender>(object subscriber, string message, Action<TSender> callback, TSender source = null) where TSender : class
        {
            if (subscriber == null) throw new ArgumentNullException(nameof(subscriber));
            if (callback == null) throw new ArgumentNullException(nameof(callback));
            Add(subscriber, message, typeof(TSender), null, source, (s, a) => callback((TSender)s));
        }

        public static void Unsubscribe<TSender, TArgs>(object subscriber, string message) where TSender : class =>
            Remove(subscriber, message, typeof(TSender), typeof(TArgs));

        public static void Unsubscribe<TSender>(object subscriber, string message) where TSender : class =>
            Remove(subscriber, message, typeof(TSender), null);

        /// <summary>Drops every subscription (a new run of the app).</summary>
        public static void Reset()
        {
            lock (Gate) Subscriptions.Clear();
        }

        static void Add(object subscriber, string message, Type senderType, Type argsType, object source, Action<object, object> callback)
        {
            lock (Gate)
                Subscriptions.Add(new Subscription
                {
                    Subscriber = new WeakReference(subscriber),
                    Message = message,
                    SenderType = senderType,
                    ArgsType = argsType,
                    Source = source,
                    Callback = callback,
                });
        }

        static void Remove(object subscriber, string message, Type senderType, Type argsType)
        {
            lock (Gate)
                Subscriptions.RemoveAll(s => s.Message == message && s.SenderType == senderType && s.ArgsType == argsType
                                             && (!s.Subscriber.IsAlive || ReferenceEquals(s.Subscriber.Target, subscriber)));
        }

        static void Deliver(string message, Type senderType, Type argsType, object sender, object args)
        {
            List<Subscription> matches;
            lock (Gate)
            {
                Subscriptions.RemoveAll(s => !s.Subscriber.IsAlive);
                matches = Subscriptions.Where(s => s.Message == message && s.SenderType == senderType && s.ArgsType == argsType).ToList();
            }
            foreach (var s in matches)
            {
                if (s.Source != null && !ReferenceEquals(s.Source, sender)) continue;
                bool stillThere;
                lock (Gate) stillThere = Subscriptions.Contains(s);
                if (stillThere && s.Subscriber.IsAlive) s.Callback(sender, args);
            }
        }
    }
}
