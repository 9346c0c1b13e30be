using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// The forms and the library work with paths relative to the working folder, so the tests
// change it and must not run side by side.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace XPlay.Tests
{
    /// <summary>
    /// A fresh working folder holding what the build ships beside X-Play.exe (config.conf,
    /// language\, database\), made the current directory as X-Play expects.
    /// </summary>
    static class TestEnv
    {
        public static string NewWorkDir()
        {
            string shipped = AppDomain.CurrentDomain.BaseDirectory;
            string dir = Path.Combine(Path.GetTempPath(), "xplay-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "language"));
            Directory.CreateDirectory(Path.Combine(dir, "database"));
            File.Copy(Path.Combine(shipped, "config.conf"), Path.Combine(dir, "config.conf"));
            foreach (string sub in new[] { "language", "database" })
                foreach (string f in Directory.GetFiles(Path.Combine(shipped, sub)))
                    File.Copy(f, Path.Combine(dir, sub, Path.GetFileName(f)));
            Environment.CurrentDirectory = dir;
            return dir;
        }
    }

    /// <summary>Small silent MPEG audio files with ID3 tags, written for the tests.</summary>
    static class Media
    {
        /// <summary>
        /// Writes MPEG-1 Layer III frames (128 kbit/s, 44.1 kHz, 417 bytes each, about 26 ms)
        /// for the given length, then tags the file through TagLibSharp.
        /// </summary>
        public static string Mp3(string path, string artist, string title, string album, double seconds)
        {
            int frames = (int)Math.Ceiling(seconds * 128000 / 8 / 417);
            byte[] frame = new byte[417];
            frame[0] = 0xFF; frame[1] = 0xFB; frame[2] = 0x90; frame[3] = 0x00;
            using (FileStream fs = File.Create(path))
                for (int i = 0; i < frames; i++)
                    fs.Write(frame, 0, frame.Length);
            using (TagLib.File file = TagLib.File.Create(path))
            {
                file.Tag.Performers = new[] { artist };
                file.Tag.Title = title;
                file.Tag.Album = album;
                file.Save();
            }
            return path;
        }
    }

    /// <summary>Reaches the private fields and handlers of the forms, as the designer wires them.</summary>
    static class Priv
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static T Get<T>(object o, string field)
        {
            return (T)o.GetType().GetField(field, All).GetValue(o);
        }

        public static void Set(object o, string field, object value)
        {
            o.GetType().GetField(field, All).SetValue(o, value);
        }

        public static object Call(object o, string method, params object[] args)
        {
            foreach (MethodInfo m in o.GetType().GetMethods(All))
                if (m.Name == method && m.GetParameters().Length == args.Length)
                    return m.Invoke(o, args);
            throw new MissingMethodException(o.GetType().Name, method);
        }

        /// <summary>Calls an event handler (object sender, EventArgs e) with empty arguments.</summary>
        public static void Click(object o, string handler)
        {
            Call(o, handler, new object(), EventArgs.Empty);
        }
    }

    static class Boxes
    {
        /// <summary>
        /// Runs an action on this thread that shows message boxes, closes each box as it opens
        /// and returns their captions.
        /// </summary>
        public static List<string> Dismiss(Action action)
        {
            List<string> captions = new List<string>();
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    captions.Add(box.Text);
                    box.Close();
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Dispose(); }
            return captions;
        }
    }
}
