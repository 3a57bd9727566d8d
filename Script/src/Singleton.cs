/*
 * Lazily creates one shared instance of T through its parameterless constructor on the first
 * Instance call. Release drops the reference, so the next Instance call builds a fresh object.
 */
using System;
using UnityEngine;

public class Singleton<T> where T : class, new()
{
    public static T Instance()
    {
        
        if (_instance == null)
        {
            _instance = Activator.CreateInstance<T>();
            if (_instance == null)
                Debug.LogError("Failed to create the instance of " + typeof(T) + " as singleton!");
        }
        return _instance;
    }

    public static void Release()
    {
        if (_instance != null)
        {
            _instance = null;
        }
    }

    private static T _instance = null;
}
