using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

/// <summary>What the tests steer and read: the stand-ins' device file, the registry, the forms.</summary>
static class Host
{
    public const string Key = @"Software\DalbeRio\Magneto";

    [DllImport("libc")] static extern int open(string path, int flags, int mode);
    [DllImport("libc")] static extern int dup(int fd);
    [DllImport("libc")] static extern int dup2(int fd, int fd2);
    [DllImport("libc")] static extern int close(int fd);

    /// <summary>
    /// Writes a new device file for the stand-ins and points DEVICE_FILE at it (a new one, since a
    /// sensor's report may be reading the last).
    /// </summary>
    public static void Device(string text)
    {
        string path = Path.GetTempFileName();
        File.WriteAllText(path, text.Replace(";", "\n"));
        Environment.SetEnvironmentVariable("DEVICE_FILE", path);
    }

    /// <summary>
    /// Sets both stored choices, or removes the key where freeFall is null. Mono saves a changed key
    /// some seconds later, so the key is saved at once: a started program reads it from disk, and no
    /// late save races with the removal.
    /// </summary>
    public static void Stored(string freeFall, string display)
    {
        using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Key))
        {
            key.SetValue("FreeFall_Enable", freeFall ?? "");
            key.SetValue("Display_Enable", display ?? "");
            key.Flush();
        }
        if (freeFall == null) Registry.CurrentUser.DeleteSubKeyTree(Key);
    }

    public static string Stored(string name)
    {
        using (RegistryKey key = Registry.CurrentUser.OpenSubKey(Key))
            return key == null ? null : (string)key.GetValue(name);
    }

    public static T Find<T>(Control form, string name) where T : Control
    {
        return (T)form.Controls.Find(name, true).Single();
    }

    /// <summary>Pumps the form's messages until the condition holds, for 5 s at the most.</summary>
    public static bool Until(Func<bool> condition)
    {
        for (int i = 0; i < 100 && !condition(); i++)
        {
            Application.DoEvents();
            Thread.Sleep(50);
        }
        return condition();
    }

    /// <summary>
    /// What the driver stand-in prints on stdout (a started program's too) while the action runs,
    /// and after it until the expected text is there.
    /// </summary>
    public static string Driver(Action act, string expected = "")
    {
        string path = Path.GetTempFileName();
        int saved = dup(1), file = open(path, 0x241, 420);
        dup2(file, 1);
        close(file);
        try
        {
            act();
            Until(() => File.ReadAllText(path).Contains(expected));
        }
        finally { dup2(saved, 1); close(saved); }
        return File.ReadAllText(path);
    }

    /// <summary>Closes the message boxes that the action opens; returns their captions and texts.</summary>
    public static List<string> Answer(Action act)
    {
        List<string> seen = new List<string>();
        System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 100 };
        closer.Tick += delegate
        {
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToArray())
            {
                seen.Add(box.Text);
                seen.AddRange(box.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance).Select(f => f.GetValue(box)).OfType<string>());
                box.Close();
            }
        };
        closer.Start();
        try { act(); }
        finally { closer.Dispose(); }
        return seen;
    }

    static System.Timers.Timer Timer(object form, string name)
    {
        return (System.Timers.Timer)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
    }

    /// <summary>Keeps the form's System.Timers.Timers named so far apart that only the test steps them.</summary>
    public static void Hold(object form, params string[] timers)
    {
        foreach (string name in timers) Timer(form, name).Interval = int.MaxValue;
    }

    /// <summary>Runs the step as the held timer would: while the form keeps that timer enabled.</summary>
    public static void Tick(object form, string timer, Action step)
    {
        for (int i = 0; i < 1000 && Timer(form, timer).Enabled; i++) step();
    }

    /// <summary>Stops the form's timers, which outlive it, and disposes it.</summary>
    public static void Close(Form form)
    {
        foreach (FieldInfo field in form.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance).Where(f => f.FieldType == typeof(System.Timers.Timer)))
            ((System.Timers.Timer)field.GetValue(form)).Dispose();
        form.Dispose();
    }
}
