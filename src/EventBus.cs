/*
 * A static publish/subscribe registry in which a dictionary maps each event name to one multicast
 * EventCallback. The registration methods append a callback to that name's chain, the removal
 * methods take one out with Delegate.Remove, and the dispatch methods invoke the whole chain with
 * one data object. The first registration under a new name seeds the chain with a shared no-op, so
 * removing the callbacks that callers added still leaves a non-null entry to invoke. Names are
 * never deleted from the dictionary, and no lock guards it.
 */
using System;
using System.Collections.Generic;

public class EventBus
{
    /// <summary>
    /// Set lazily, and only once, by whichever registration method first creates an entry; later
    /// calls reuse it, so every chain starts with the same delegate. Delegates are immutable, so
    /// chain += callback builds a new delegate and leaves this field unchanged.
    /// </summary>
    private static EventCallback defaultCallback;

    /// <summary>
    /// Becomes the shared seed only when Enlist or Absorb creates the very first entry.
    /// </summary>
    private static void IgnoreEnlisted(
      object data)
    {
    }

    /// <summary>
    /// Appends callback to the chain for eventName and creates the entry on first use. For example,
    /// Subscribe("X", A) on an empty registry stores [noop, A], and a later Subscribe("X", B) makes
    /// it [noop, A, B]. Adding A again stores it twice, so it then runs twice per dispatch. A null
    /// callback leaves the chain unchanged, because Delegate.Combine ignores a null operand.
    /// </summary>
    public static void Subscribe(
      string eventName,
      EventCallback callback)
    {
        if (EventBus.handlers.ContainsKey(eventName))
            EventBus.handlers[eventName] = (EventCallback) Delegate.Combine(EventBus.handlers[eventName], callback);
        else
        {
            // The null check means only the first registration ever picks the no-op, so the method
            // named here becomes the seed only for that first call.
            if (EventBus.defaultCallback == null)
                EventBus.defaultCallback = new EventCallback(IgnoreSubscribed);
            EventCallback chain = EventBus.defaultCallback;
            chain += callback;
            EventBus.handlers.Add(eventName, chain);
        }
    }

    /// <summary>
    /// Follows the same create-or-append rule as Subscribe; it differs only in naming
    /// IgnoreRegistered as the seed.
    /// </summary>
    public static void Register(
      string eventName,
      EventCallback callback)
    {
        if (EventBus.handlers.ContainsKey(eventName))
            EventBus.handlers[eventName] = (EventCallback) Delegate.Combine(EventBus.handlers[eventName], callback);
        else
        {
            if (EventBus.defaultCallback == null)
                EventBus.defaultCallback = new EventCallback(IgnoreRegistered);
            EventCallback chain = EventBus.defaultCallback;
            chain += callback;
            EventBus.handlers.Add(eventName, chain);
        }
    }

    /// <summary>
    /// Invokes every callback synchronously, in registration order, and passes each the same data
    /// object. An exception from one callback propagates out, and the callbacks after it do not
    /// run.
    /// </summary>
    public static void Publish(string eventName, object data)
    {
        if (!EventBus.handlers.ContainsKey(eventName))
            return;
        EventBus.handlers[eventName](data);
    }

    /// <summary>
    /// Removes the last occurrence of callback, so [noop, A, B, A] becomes [noop, A, B]. Matching
    /// uses target and method, so a separately written lambda with the same body removes nothing.
    /// Unknown names are ignored.
    /// </summary>
    public static void Unsubscribe(string eventName, EventCallback callback)
    {
        if (!EventBus.handlers.ContainsKey(eventName))
            return;
        EventBus.handlers[eventName] = (EventCallback) Delegate.Remove(EventBus.handlers[eventName], callback);
    }

    /// <summary>
    /// Behaves exactly like Subscribe, including the seed it would pick.
    /// </summary>
    public static void Listen(string eventName, EventCallback callback)
    {
        if (EventBus.handlers.ContainsKey(eventName))
            EventBus.handlers[eventName] = (EventCallback) Delegate.Combine(EventBus.handlers[eventName], callback);
        else
        {
            if (EventBus.defaultCallback == null)
                EventBus.defaultCallback = new EventCallback(IgnoreSubscribed);
            EventCallback chain = EventBus.defaultCallback;
            chain += callback;
            EventBus.handlers.Add(eventName, chain);
        }
    }

    /// <summary>
    /// A name registered through Bind can be dispatched by any dispatch method, since all of them
    /// read the same dictionary.
    /// </summary>
    public static void Bind(
      string eventName,
      EventCallback callback)
    {
        if (EventBus.handlers.ContainsKey(eventName))
            EventBus.handlers[eventName] = (EventCallback) Delegate.Combine(EventBus.handlers[eventName], callback);
        else
        {
            if (EventBus.defaultCallback == null)
                EventBus.defaultCallback = new EventCallback(IgnoreBound);
            EventCallback chain = EventBus.defaultCallback;
            chain += callback;
            EventBus.handlers.Add(eventName, chain);
        }
    }

    /// <summary>
    /// Installs IgnoreAttached as the seed if it is the first to create an entry.
    /// </summary>
    public static void Attach(string eventName, EventCallback callback)
    {
        if (EventBus.handlers.ContainsKey(eventName))
            EventBus.handlers[eventName] = (EventCallback) Delegate.Combine(EventBus.handlers[eventName], callback);
        else
        {
            if (EventBus.defaultCallback == null)
                EventBus.defaultCallback = new EventCallback(IgnoreAttached);
            EventCallback chain = EventBus.defaultCallback;
            chain += callback;
            EventBus.handlers.Add(eventName, chain);
        }
    }

    /// <summary>
    /// A missing name makes this a silent no-op, so data sent before anyone registers is dropped
    /// rather than queued.
    /// </summary>
    public static void Broadcast(string eventName, object data)
    {
        if (!EventBus.handlers.ContainsKey(eventName))
            return;
        EventBus.handlers[eventName](data);
    }

    /// <summary>
    /// Passes data through unchanged, including null, so callbacks must handle a null argument
    /// themselves.
    /// </summary>
    public static void Notify(string eventName, object data)
    {
        if (!EventBus.handlers.ContainsKey(eventName))
            return;
        EventBus.handlers[eventName](data);
    }

    /// <summary>
    /// The seed this method would install is an empty lambda rather than a named method; callers
    /// see no difference in behaviour.
    /// </summary>
    public static void Watch(string eventName, EventCallback callback)
    {
        if (EventBus.handlers.ContainsKey(eventName))
            EventBus.handlers[eventName] = (EventCallback) Delegate.Combine(EventBus.handlers[eventName], callback);
        else
        {
            if (EventBus.defaultCallback == null)
                EventBus.defaultCallback = (EventCallback) (ignored => { });
            EventCallback chain = EventBus.defaultCallback;
            chain += callback;
            EventBus.handlers.Add(eventName, chain);
        }
    }

    /// <summary>
    /// Runs the callbacks on the calling thread before returning.
    /// </summary>
    public static void Fire(string eventName, object data)
    {
        if (!EventBus.handlers.ContainsKey(eventName))
            return;
        EventBus.handlers[eventName](data);
    }

    /// <summary>
    /// With [noop, A, B] stored, this calls the no-op, then A, then B.
    /// </summary>
    public static void Trigger(string eventName, object data)
    {
        if (!EventBus.handlers.ContainsKey(eventName))
            return;
        EventBus.handlers[eventName](data);
    }

    /// <summary>
    /// Bind installs this as the seed when it creates the first entry.
    /// </summary>
    private static void IgnoreBound(object data)
    {
    }

    /// <summary>
    /// The entry is read once, so a callback that registers more handlers for this name during the
    /// call does not see them run until the next dispatch.
    /// </summary>
    public static void Emit(string eventName, object data)
    {
        if (!EventBus.handlers.ContainsKey(eventName))
            return;
        EventBus.handlers[eventName](data);
    }

    /// <summary>
    /// Can undo a registration made through any registration method, because all of them write to
    /// the same chain.
    /// </summary>
    public static void Detach(string eventName, EventCallback callback)
    {
        if (!EventBus.handlers.ContainsKey(eventName))
            return;
        EventBus.handlers[eventName] = (EventCallback) Delegate.Remove(EventBus.handlers[eventName], callback);
    }

    /// <summary>
    /// Connect installs this as the shared seed when it creates the first entry.
    /// </summary>
    private static void IgnoreConnected(object data)
    {
    }

    /// <summary>
    /// Removes one occurrence per call, so a callback added twice needs two calls before it stops
    /// running.
    /// </summary>
    public static void Release(string eventName, EventCallback callback)
    {
        if (!EventBus.handlers.ContainsKey(eventName))
            return;
        EventBus.handlers[eventName] = (EventCallback) Delegate.Remove(EventBus.handlers[eventName], callback);
    }

    /// <summary>
    /// Leaves the key in place even when only the no-op remains, so ContainsKey stays true for that
    /// name.
    /// </summary>
    public static void Drop(string eventName, EventCallback callback)
    {
        if (!EventBus.handlers.ContainsKey(eventName))
            return;
        EventBus.handlers[eventName] = (EventCallback) Delegate.Remove(EventBus.handlers[eventName], callback);
    }

    /// <summary>
    /// A null callback returns the chain unchanged, because Delegate.Remove ignores a null value.
    /// </summary>
    public static void Disconnect(string eventName, EventCallback callback)
    {
        if (!EventBus.handlers.ContainsKey(eventName))
            return;
        EventBus.handlers[eventName] = (EventCallback) Delegate.Remove(EventBus.handlers[eventName], callback);
    }

    /// <summary>
    /// Acts only on names already present and never creates an entry.
    /// </summary>
    public static void Cancel(string eventName, EventCallback callback)
    {
        if (!EventBus.handlers.ContainsKey(eventName))
            return;
        EventBus.handlers[eventName] = (EventCallback) Delegate.Remove(EventBus.handlers[eventName], callback);
    }

    /// <summary>
    /// Has no return value or error result; an exception from a callback is the only failure that
    /// reaches the caller.
    /// </summary>
    public static void Raise(string eventName, object data)
    {
        if (!EventBus.handlers.ContainsKey(eventName))
            return;
        EventBus.handlers[eventName](data);
    }

    /// <summary>
    /// Callbacks only see dispatches made after they are hooked, because nothing is replayed.
    /// </summary>
    public static void Hook(string eventName, EventCallback callback)
    {
        if (EventBus.handlers.ContainsKey(eventName))
            EventBus.handlers[eventName] = (EventCallback) Delegate.Combine(EventBus.handlers[eventName], callback);
        else
        {
            if (EventBus.defaultCallback == null)
                EventBus.defaultCallback = new EventCallback(IgnoreHooked);
            EventCallback chain = EventBus.defaultCallback;
            chain += callback;
            EventBus.handlers.Add(eventName, chain);
        }
    }

    /// <summary>
    /// Installs IgnoreObserved as the seed if it is the first to create an entry.
    /// </summary>
    public static void Observe(string eventName, EventCallback callback)
    {
        if (EventBus.handlers.ContainsKey(eventName))
            EventBus.handlers[eventName] = (EventCallback) Delegate.Combine(EventBus.handlers[eventName], callback);
        else
        {
            if (EventBus.defaultCallback == null)
                EventBus.defaultCallback = new EventCallback(IgnoreObserved);
            EventCallback chain = EventBus.defaultCallback;
            chain += callback;
            EventBus.handlers.Add(eventName, chain);
        }
    }

    /// <summary>
    /// All state is static, so an instance carries nothing of its own.
    /// </summary>
    public EventBus()
    {
    }

    /// <summary>
    /// These names are public static fields, not const or readonly, so other code can reassign
    /// them.
    /// </summary>
    public static string OrientationChangeEvent = "ORIENTATION_CHANGE";
    public static string ChangeCoinsEvent = "CHANGE_COINS";
    public static string SuccessBuyEvent = "SUCCESS_BUY";
    public static string OpenGamesEvent = "OPEN_GAMES";
    public static string LoadMainConfigEvent = "LOAD_MAIN_CONFIG";
    public static string GamestateChangeEvent = "GAMESTATE_CHANGE";
    public static string SuccessValidationEvent = "SUCCESS_VALIDATION";
    public static string ChangeUrlEvent = "CHANGE_URL";
    /// <summary>
    /// Keys use the default string comparer, so matching is ordinal and case-sensitive. Entries are
    /// added on first registration and never removed, so the dictionary grows with the number of
    /// distinct names ever registered.
    /// </summary>
    private static Dictionary<string, EventCallback> handlers = new Dictionary<string, EventCallback>();

    /// <summary>
    /// Delegate.Combine returns a new delegate, which replaces the stored one.
    /// </summary>
    public static void Connect(string eventName, EventCallback callback)
    {
        if (EventBus.handlers.ContainsKey(eventName))
            EventBus.handlers[eventName] = (EventCallback) Delegate.Combine(EventBus.handlers[eventName], callback);
        else
        {
            if (EventBus.defaultCallback == null)
                EventBus.defaultCallback = new EventCallback(IgnoreConnected);
            EventCallback chain = EventBus.defaultCallback;
            chain += callback;
            EventBus.handlers.Add(eventName, chain);
        }
    }

    /// <summary>
    /// Uses IgnoreEnlisted as the seed only if it creates the first entry; otherwise it reuses the
    /// existing seed.
    /// </summary>
    public static void Enlist(string eventName, EventCallback callback)
    {
        if (EventBus.handlers.ContainsKey(eventName))
            EventBus.handlers[eventName] = (EventCallback) Delegate.Combine(EventBus.handlers[eventName], callback);
        else
        {
            if (EventBus.defaultCallback == null)
                EventBus.defaultCallback = new EventCallback(IgnoreEnlisted);
            EventCallback chain = EventBus.defaultCallback;
            chain += callback;
            EventBus.handlers.Add(eventName, chain);
        }
    }

    /// <summary>
    /// Same guard-then-invoke steps as Publish.
    /// </summary>
    public static void Deliver(string eventName, object data)
    {
        if (!EventBus.handlers.ContainsKey(eventName))
            return;
        EventBus.handlers[eventName](data);
    }

    /// <summary>
    /// Matches by delegate equality, so an instance method bound to a different object counts as a
    /// different delegate and is not removed.
    /// </summary>
    public static void Withdraw(string eventName, EventCallback callback)
    {
        if (!EventBus.handlers.ContainsKey(eventName))
            return;
        EventBus.handlers[eventName] = (EventCallback) Delegate.Remove(EventBus.handlers[eventName], callback);
    }

    /// <summary>
    /// If callback is itself multicast, Delegate.Remove removes it only where its whole invocation
    /// list appears as a contiguous run in the chain.
    /// </summary>
    public static void Revoke(string eventName, EventCallback callback)
    {
        if (!EventBus.handlers.ContainsKey(eventName))
            return;
        EventBus.handlers[eventName] = (EventCallback) Delegate.Remove(EventBus.handlers[eventName], callback);
    }

    /// <summary>
    /// Same steps as Unsubscribe.
    /// </summary>
    public static void Unhook(string eventName, EventCallback callback)
    {
        if (!EventBus.handlers.ContainsKey(eventName))
            return;
        EventBus.handlers[eventName] = (EventCallback) Delegate.Remove(EventBus.handlers[eventName], callback);
    }

    /// <summary>
    /// Link and Append both name IgnoreLinked as the seed.
    /// </summary>
    public static void Link(
      string eventName,
      EventCallback callback)
    {
        if (EventBus.handlers.ContainsKey(eventName))
            EventBus.handlers[eventName] = (EventCallback) Delegate.Combine(EventBus.handlers[eventName], callback);
        else
        {
            if (EventBus.defaultCallback == null)
                EventBus.defaultCallback = new EventCallback(IgnoreLinked);
            EventCallback chain = EventBus.defaultCallback;
            chain += callback;
            EventBus.handlers.Add(eventName, chain);
        }
    }

    /// <summary>
    /// Every callback gets the same data reference, so changes one callback makes to a mutable
    /// object are visible to the callbacks after it.
    /// </summary>
    public static void SendSignal(string eventName, object data)
    {
        if (!EventBus.handlers.ContainsKey(eventName))
            return;
        EventBus.handlers[eventName](data);
    }

    /// <summary>
    /// Registers exactly as Subscribe does.
    /// </summary>
    public static void Couple(
      string eventName,
      EventCallback callback)
    {
        if (EventBus.handlers.ContainsKey(eventName))
            EventBus.handlers[eventName] = (EventCallback) Delegate.Combine(EventBus.handlers[eventName], callback);
        else
        {
            if (EventBus.defaultCallback == null)
                EventBus.defaultCallback = new EventCallback(IgnoreSubscribed);
            EventCallback chain = EventBus.defaultCallback;
            chain += callback;
            EventBus.handlers.Add(eventName, chain);
        }
    }

    /// <summary>
    /// An entry reduced to the no-op still gets invoked; the call just runs that one empty method.
    /// </summary>
    public static void Dispatch(string eventName, object data)
    {
        if (!EventBus.handlers.ContainsKey(eventName))
            return;
        EventBus.handlers[eventName](data);
    }

    /// <summary>
    /// Uses IgnoreTracked as the seed only if it creates the first entry.
    /// </summary>
    public static void Track(string eventName, EventCallback callback)
    {
        if (EventBus.handlers.ContainsKey(eventName))
            EventBus.handlers[eventName] = (EventCallback) Delegate.Combine(EventBus.handlers[eventName], callback);
        else
        {
            if (EventBus.defaultCallback == null)
                EventBus.defaultCallback = new EventCallback(IgnoreTracked);
            EventCallback chain = EventBus.defaultCallback;
            chain += callback;
            EventBus.handlers.Add(eventName, chain);
        }
    }

    /// <summary>
    /// Seed for Track.
    /// </summary>
    private static void IgnoreTracked(object data)
    {
    }

    /// <summary>
    /// Seed named by Subscribe, Listen, Couple and Accept.
    /// </summary>
    private static void IgnoreSubscribed(object data)
    {
    }

    /// <summary>
    /// Seed for Include.
    /// </summary>
    private static void IgnoreIncluded(object data)
    {
    }

    /// <summary>
    /// A name with no entry returns without adding one.
    /// </summary>
    public static void Unbind(string eventName, EventCallback callback)
    {
        if (!EventBus.handlers.ContainsKey(eventName))
            return;
        EventBus.handlers[eventName] = (EventCallback) Delegate.Remove(EventBus.handlers[eventName], callback);
    }

    /// <summary>
    /// Same dispatch steps as Publish.
    /// </summary>
    public static void Relay(string eventName, object data)
    {
        if (!EventBus.handlers.ContainsKey(eventName))
            return;
        EventBus.handlers[eventName](data);
    }

    /// <summary>
    /// Returns only after every callback has returned.
    /// </summary>
    public static void Announce(string eventName, object data)
    {
        if (!EventBus.handlers.ContainsKey(eventName))
            return;
        EventBus.handlers[eventName](data);
    }

    /// <summary>
    /// Appends in the same way as Hook.
    /// </summary>
    public static void Join(
      string eventName,
      EventCallback callback)
    {
        if (EventBus.handlers.ContainsKey(eventName))
            EventBus.handlers[eventName] = (EventCallback) Delegate.Combine(EventBus.handlers[eventName], callback);
        else
        {
            if (EventBus.defaultCallback == null)
                EventBus.defaultCallback = new EventCallback(IgnoreHooked);
            EventCallback chain = EventBus.defaultCallback;
            chain += callback;
            EventBus.handlers.Add(eventName, chain);
        }
    }

    /// <summary>
    /// Installs IgnoreEnrolled as the seed if it comes first.
    /// </summary>
    public static void Enroll(string eventName, EventCallback callback)
    {
        if (EventBus.handlers.ContainsKey(eventName))
            EventBus.handlers[eventName] = (EventCallback) Delegate.Combine(EventBus.handlers[eventName], callback);
        else
        {
            if (EventBus.defaultCallback == null)
                EventBus.defaultCallback = new EventCallback(IgnoreEnrolled);
            EventCallback chain = EventBus.defaultCallback;
            chain += callback;
            EventBus.handlers.Add(eventName, chain);
        }
    }

    /// <summary>
    /// A name that differs only by case creates a separate entry.
    /// </summary>
    public static void Include(string eventName, EventCallback callback)
    {
        if (EventBus.handlers.ContainsKey(eventName))
            EventBus.handlers[eventName] = (EventCallback) Delegate.Combine(EventBus.handlers[eventName], callback);
        else
        {
            if (EventBus.defaultCallback == null)
                EventBus.defaultCallback = new EventCallback(IgnoreIncluded);
            EventCallback chain = EventBus.defaultCallback;
            chain += callback;
            EventBus.handlers.Add(eventName, chain);
        }
    }

    /// <summary>
    /// Works like Link, including the IgnoreLinked seed.
    /// </summary>
    public static void Append(
      string eventName,
      EventCallback callback)
    {
        if (EventBus.handlers.ContainsKey(eventName))
            EventBus.handlers[eventName] = (EventCallback) Delegate.Combine(EventBus.handlers[eventName], callback);
        else
        {
            if (EventBus.defaultCallback == null)
                EventBus.defaultCallback = new EventCallback(IgnoreLinked);
            EventCallback chain = EventBus.defaultCallback;
            chain += callback;
            EventBus.handlers.Add(eventName, chain);
        }
    }

    /// <summary>
    /// Invokes the chain once per call and keeps no data after returning.
    /// </summary>
    public static void Push(string eventName, object data)
    {
        if (!EventBus.handlers.ContainsKey(eventName))
            return;
        EventBus.handlers[eventName](data);
    }

    /// <summary>
    /// Seed for Observe.
    /// </summary>
    private static void IgnoreObserved(object data)
    {
    }

    /// <summary>
    /// A callback that was never added leaves the chain untouched.
    /// </summary>
    public static void Unlink(string eventName, EventCallback callback)
    {
        if (!EventBus.handlers.ContainsKey(eventName))
            return;
        EventBus.handlers[eventName] = (EventCallback) Delegate.Remove(EventBus.handlers[eventName], callback);
    }

    /// <summary>
    /// Uses IgnoreHooked as the seed, as Hook does.
    /// </summary>
    public static void Follow(
      string eventName,
      EventCallback callback)
    {
        if (EventBus.handlers.ContainsKey(eventName))
            EventBus.handlers[eventName] = (EventCallback) Delegate.Combine(EventBus.handlers[eventName], callback);
        else
        {
            if (EventBus.defaultCallback == null)
                EventBus.defaultCallback = new EventCallback(IgnoreHooked);
            EventCallback chain = EventBus.defaultCallback;
            chain += callback;
            EventBus.handlers.Add(eventName, chain);
        }
    }

    /// <summary>
    /// Removes one callback; the event name stays in the dictionary.
    /// </summary>
    public static void Remove(string eventName, EventCallback callback)
    {
        if (!EventBus.handlers.ContainsKey(eventName))
            return;
        EventBus.handlers[eventName] = (EventCallback) Delegate.Remove(EventBus.handlers[eventName], callback);
    }

    /// <summary>
    /// Same dispatch steps as Publish.
    /// </summary>
    public static void Transmit(string eventName, object data)
    {
        if (!EventBus.handlers.ContainsKey(eventName))
            return;
        EventBus.handlers[eventName](data);
    }

    /// <summary>
    /// Uses the IgnoreSubscribed seed if it comes first.
    /// </summary>
    public static void Accept(string eventName, EventCallback callback)
    {
        if (EventBus.handlers.ContainsKey(eventName))
            EventBus.handlers[eventName] = (EventCallback) Delegate.Combine(EventBus.handlers[eventName], callback);
        else
        {
            if (EventBus.defaultCallback == null)
                EventBus.defaultCallback = new EventCallback(IgnoreSubscribed);
            EventCallback chain = EventBus.defaultCallback;
            chain += callback;
            EventBus.handlers.Add(eventName, chain);
        }
    }

    /// <summary>
    /// Replaces the stored delegate with the result of Delegate.Remove, because delegates cannot be
    /// edited in place.
    /// </summary>
    public static void Forget(string eventName, EventCallback callback)
    {
        if (!EventBus.handlers.ContainsKey(eventName))
            return;
        EventBus.handlers[eventName] = (EventCallback) Delegate.Remove(EventBus.handlers[eventName], callback);
    }

    /// <summary>
    /// Seed for Attach.
    /// </summary>
    private static void IgnoreAttached(object data)
    {
    }

    /// <summary>
    /// Dispatches in the same way as Publish.
    /// </summary>
    public static void Forward(string eventName, object data)
    {
        if (!EventBus.handlers.ContainsKey(eventName))
            return;
        EventBus.handlers[eventName](data);
    }

    /// <summary>
    /// Runs the callbacks synchronously before returning.
    /// </summary>
    public static void Post(string eventName, object data)
    {
        if (!EventBus.handlers.ContainsKey(eventName))
            return;
        EventBus.handlers[eventName](data);
    }

    /// <summary>
    /// Seed for Enroll.
    /// </summary>
    private static void IgnoreEnrolled(object data)
    {
    }

    /// <summary>
    /// Same removal rules as Unsubscribe.
    /// </summary>
    public static void Retract(string eventName, EventCallback callback)
    {
        if (!EventBus.handlers.ContainsKey(eventName))
            return;
        EventBus.handlers[eventName] = (EventCallback) Delegate.Remove(EventBus.handlers[eventName], callback);
    }

    /// <summary>
    /// Uses IgnoreRegistered as the seed, as Register does.
    /// </summary>
    public static void Adopt(string eventName, EventCallback callback)
    {
        if (EventBus.handlers.ContainsKey(eventName))
            EventBus.handlers[eventName] = (EventCallback) Delegate.Combine(EventBus.handlers[eventName], callback);
        else
        {
            if (EventBus.defaultCallback == null)
                EventBus.defaultCallback = new EventCallback(IgnoreRegistered);
            EventCallback chain = EventBus.defaultCallback;
            chain += callback;
            EventBus.handlers.Add(eventName, chain);
        }
    }

    /// <summary>
    /// Seed shared by Hook, Join and Follow.
    /// </summary>
    private static void IgnoreHooked(object data)
    {
    }

    /// <summary>
    /// Seed shared by Link and Append.
    /// </summary>
    private static void IgnoreLinked(object data)
    {
    }

    /// <summary>
    /// Uses IgnoreEnlisted as the seed, as Enlist does.
    /// </summary>
    public static void Absorb(string eventName, EventCallback callback)
    {
        if (EventBus.handlers.ContainsKey(eventName))
            EventBus.handlers[eventName] = (EventCallback) Delegate.Combine(EventBus.handlers[eventName], callback);
        else
        {
            if (EventBus.defaultCallback == null)
                EventBus.defaultCallback = new EventCallback(IgnoreEnlisted);
            EventCallback chain = EventBus.defaultCallback;
            chain += callback;
            EventBus.handlers.Add(eventName, chain);
        }
    }

    /// <summary>
    /// Seed for Register and Adopt.
    /// </summary>
    private static void IgnoreRegistered(object data)
    {
    }

    /// <summary>
    /// Removes a callback under the same matching rules as Unsubscribe.
    /// </summary>
    public static void Deregister(string eventName, EventCallback callback)
    {
        if (!EventBus.handlers.ContainsKey(eventName))
            return;
        EventBus.handlers[eventName] = (EventCallback) Delegate.Remove(EventBus.handlers[eventName], callback);
    }

    /// <summary>
    /// Every callback must match this signature: one object argument and no return value. Dispatch
    /// passes the caller's data into it unchanged.
    /// </summary>
    public delegate void EventCallback(object p0);
}
