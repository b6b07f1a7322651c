// Plain stand-in for Everest, the mod loader: only the members the mod calls.
using System;
using System.Collections.Generic;

namespace Celeste.Mod;

public abstract class EverestModule
{
    public virtual Type SettingsType => null;
    public virtual Type SessionType => null;
    public virtual Type SaveDataType => null;

    /// <summary>
    /// Set by the loader from the three types above.
    /// </summary>
    public EverestModuleSettings _Settings;
    public EverestModuleSession _Session;
    public EverestModuleSaveData _SaveData;

    public abstract void Load();

    public abstract void Unload();

    public virtual void OnInputInitialize()
    {
    }
}

public class EverestModuleSettings
{
}

public class EverestModuleSession
{
}

public class EverestModuleSaveData
{
}

public enum LogLevel
{
    Verbose,
    Debug,
    Info,
    Warn,
    Error
}

public static class Logger
{
    private static readonly Dictionary<string, LogLevel> levels = new();

    public static void SetLogLevel(string tag, LogLevel level) => levels[tag] = level;

    public static void Info(string tag, string message) => Log(LogLevel.Info, tag, message);

    public static void Error(string tag, string message) => Log(LogLevel.Error, tag, message);

    private static void Log(LogLevel level, string tag, string message)
    {
        if (level >= levels.GetValueOrDefault(tag, LogLevel.Verbose))
        {
            Console.WriteLine($"({level}) [{tag}] {message}");
        }
    }
}
