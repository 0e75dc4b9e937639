// Stand-in for the engine (UnityEngine), which these machines lack: only the members the game calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class MonoBehaviour
{
    public void SendMessage(string methodName)
    {
        // This stub looks only for this object's non-public instance methods, and a missing name
        // throws. Unity also finds public methods, calls them on every component of the
        // GameObject, and only logs an error.
        GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
    }
}

public class GameObject
{
    public bool activeSelf { get; private set; } = true;

    public void SetActive(bool value)
    {
        activeSelf = value;
    }
}

public static class PlayerPrefs
{
    private const string path = "PlayerPrefs.txt";
    private static readonly Dictionary<string, string> values = File.Exists(path)
        ? File.ReadAllLines(path).Select(line => line.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1])
        : new Dictionary<string, string>();

    public static string GetString(string key, string defaultValue)
    {
        return values.TryGetValue(key, out string value) ? value : defaultValue;
    }

    public static int GetInt(string key, int defaultValue)
    {
        return int.Parse(GetString(key, defaultValue.ToString()));
    }

    public static void SetString(string key, string value)
    {
        values[key] = value;
    }

    public static void SetInt(string key, int value)
    {
        values[key] = value.ToString();
    }

    public static void Save()
    {
        File.WriteAllLines(path, values.Select(pair => pair.Key + "=" + pair.Value));
    }
}

public static class Debug
{
    public static void Log(object message)
    {
        Console.WriteLine(message);
    }
}

public static class Random
{
    private static readonly System.Random random = new System.Random();

    public static int Range(int min, int max)
    {
        return random.Next(min, max);
    }
}

public class RangeAttribute : Attribute
{
    public RangeAttribute(float min, float max)
    {
    }
}
