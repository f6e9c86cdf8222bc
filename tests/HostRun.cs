using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

/// <summary>Runs the start, host, as a user would: each run a new process with its own prefs file.</summary>
public static class HostRun
{
    /// <summary>A prefs file that holds these key=value lines, or none at all.</summary>
    public static string NewPrefs(params string[] lines)
    {
        string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
        if (lines.Length > 0)
            File.WriteAllLines(path, lines);
        return path;
    }

    /// <summary>A prefs file after a first start, with these key=value lines set on top.</summary>
    public static string Played(params string[] lines)
    {
        string path = NewPrefs();
        Run(path);
        File.AppendAllLines(path, lines);
        return path;
    }

    public static string Run(string prefs, params string[] args)
    {
        return RunIn(null, prefs, args);
    }

    /// <summary>A run on a device set to this language and region, such as de_DE.UTF-8.</summary>
    public static string RunIn(string locale, string prefs, params string[] args)
    {
        ProcessStartInfo start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, RedirectStandardError = true };
        if (locale != null)
            start.Environment["LC_ALL"] = locale;
        foreach (string arg in new[] { Path.Combine(AppContext.BaseDirectory, "host.dll"), "--prefs", prefs }.Concat(args))
            start.ArgumentList.Add(arg);
        using Process process = Process.Start(start);
        string output = process.StandardOutput.ReadToEnd();
        string error = process.StandardError.ReadToEnd();
        process.WaitForExit();
        Assert.True(process.ExitCode == 0, error);
        return output.Replace("\r", "");
    }

    public static Dictionary<string, string> Prefs(string path)
    {
        Dictionary<string, string> values = new Dictionary<string, string>();
        foreach (string line in File.ReadAllLines(path))
            values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
        return values;
    }

    public static int Count(string output, string line)
    {
        return output.Split('\n').Count(l => l == line);
    }
}
