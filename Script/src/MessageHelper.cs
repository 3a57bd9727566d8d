/*
 * Keeps one combined delegate per message name in a static dictionary. The AddListener and
 * RemoveListener overloads pass into Add and Remove. Each Broadcast overload gets the combined
 * delegate through Get, casts it to its own handler shape, and calls the listeners in the order
 * they were added. The state is shared by the whole process and has no locking.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// In-client messages by MessageName. Listeners of one name share one argument shape; adding a
/// listener of another shape under that name is refused with an error. A broadcast that nobody
/// listens to does nothing.
/// </summary>
public static class MessageHelper
{
    /// <summary>
    /// Holds a multicast delegate per name. A name stays here only while it has a listener, because
    /// Remove deletes the entry when the last one goes.
    /// </summary>
    private static Dictionary<MessageName, Delegate> m_kListeners = new Dictionary<MessageName, Delegate>();

    private static void Add(MessageName eName, Delegate kHandler)
    {
        Delegate kOld;
        // On a miss, TryGetValue leaves kOld null, and Delegate.Combine(null, h) returns h, so the
        // first listener needs no special case.
        m_kListeners.TryGetValue(eName, out kOld);
        // Exact type equality is required: MessageHandler<int> and MessageHandler<long> under one
        // name are refused, because Delegate.Combine throws on mismatched delegate types.
        if (kOld != null && kOld.GetType() != kHandler.GetType())
        {
            Debug.LogError("MessageHelper: " + eName + " has listeners of type " + kOld.GetType().Name + ", refused " + kHandler.GetType().Name);
            return;
        }
        // Adding the same handler twice combines it twice, so it then runs twice on each
        // broadcast.
        m_kListeners[eName] = Delegate.Combine(kOld, kHandler);
    }

    private static void Remove(MessageName eName, Delegate kHandler)
    {
        Delegate kOld;
        if (!m_kListeners.TryGetValue(eName, out kOld))
            return;
        // Delegate.Remove drops the last occurrence of the handler. If the handler is not present,
        // it returns kOld unchanged.
        Delegate kNew = Delegate.Remove(kOld, kHandler);
        // A null result means the last listener was removed. Deleting the key means no empty entry
        // is left to reach Get.
        if (kNew == null)
            m_kListeners.Remove(eName);
        else
            m_kListeners[eName] = kNew;
    }

    private static T Get<T>(MessageName eName) where T : class
    {
        Delegate kHandler;
        if (!m_kListeners.TryGetValue(eName, out kHandler))
            return null;
        // The as cast gives null instead of throwing when the shapes differ, so a mismatched
        // broadcast logs an error and calls nobody.
        T kTyped = kHandler as T;
        if (kTyped == null)
            Debug.LogError("MessageHelper: " + eName + " broadcast as " + typeof(T).Name + " but its listeners are " + kHandler.GetType().Name);
        return kTyped;
    }

    public static void AddListener(MessageName eName, MessageHandler kHandler) { Add(eName, kHandler); }
    public static void AddListener<T>(MessageName eName, MessageHandler<T> kHandler) { Add(eName, kHandler); }
    public static void AddListener<T, U>(MessageName eName, MessageHandler<T, U> kHandler) { Add(eName, kHandler); }
    public static void AddListener<T, U, V>(MessageName eName, MessageHandler<T, U, V> kHandler) { Add(eName, kHandler); }

    public static void RemoveListener(MessageName eName, MessageHandler kHandler) { Remove(eName, kHandler); }
    public static void RemoveListener<T>(MessageName eName, MessageHandler<T> kHandler) { Remove(eName, kHandler); }
    public static void RemoveListener<T, U>(MessageName eName, MessageHandler<T, U> kHandler) { Remove(eName, kHandler); }
    public static void RemoveListener<T, U, V>(MessageName eName, MessageHandler<T, U, V> kHandler) { Remove(eName, kHandler); }

    public static void Broadcast(MessageName eName)
    {
        MessageHandler kHandler = Get<MessageHandler>(eName);
        // Delegates are immutable, so listeners added or removed during this call don't change who
        // is called now. A listener that throws stops the ones after it.
        if (kHandler != null)
            kHandler();
    }

    public static void Broadcast<T>(MessageName eName, T arg1)
    {
        MessageHandler<T> kHandler = Get<MessageHandler<T>>(eName);
        if (kHandler != null)
            kHandler(arg1);
    }

    public static void Broadcast<T, U>(MessageName eName, T arg1, U arg2)
    {
        MessageHandler<T, U> kHandler = Get<MessageHandler<T, U>>(eName);
        if (kHandler != null)
            kHandler(arg1, arg2);
    }

    public static void Broadcast<T, U, V>(MessageName eName, T arg1, U arg2, V arg3)
    {
        MessageHandler<T, U, V> kHandler = Get<MessageHandler<T, U, V>>(eName);
        if (kHandler != null)
            kHandler(arg1, arg2, arg3);
    }
}
