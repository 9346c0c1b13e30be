/*
 * Keeps settings as "name = value~" lines in a text file and reads or rewrites the whole file on
 * every access. The constructor fixes the path and marks the manager usable only when the file
 * exists or could be created; otherwise reads yield a one-slot array and writes are skipped.
 * GetValue and SetValue each call ReadFile first, which loads all lines into a null-padded buffer.
 * SetValue edits that buffer in place and WriteOut rewrites the file from it. Lookups return the
 * string INVALID when a name is missing or cannot be read, and activity is logged to a dated file.
 */
namespace PriveLio
{
    using PriveLio.Logging;
    using System;
    using System.IO;

    public class SettingsManager
    {
        /// <summary>
        /// Set only once the file is known to exist or was just created; while false, ReadFile
        /// returns one null slot and WriteOut writes nothing.
        /// </summary>
        private bool Initialized;
        private int iSettingCount;
        private LogWriting oLog = new LogWriting();
        private string sSettingFile;
        /// <summary>
        /// SetValue assigns sSettingsNew the same array as this field, so both name one buffer,
        /// which each ReadFile call replaces.
        /// </summary>
        private string[] sSettingsCurr;
        private string[] sSettingsNew;
        private StreamReader sConfigReader;
        private StreamWriter sConfigWriter;

        public SettingsManager(string ConfigFile)
        {
            this.oLog.StartLog("logs\\SetMan" + DateTime.Now.ToString("dd.MM.yyyy") + ".log", true);
            this.oLog.WriteLog("------------------SettingsManager--------------------");
            // Mono's path mapping (MONO_IOMAP) leaves File.Exists out, so a backslash path is
            // checked with the platform's separator; otherwise an existing file is created anew.
            if (File.Exists(ConfigFile.Replace('\\', Path.DirectorySeparatorChar)))
            {
                this.sSettingFile = ConfigFile;
                this.Initialized = true;
            }
            else
            {
                this.oLog.WriteLog("SettingsManager(): Creating SettingsFile");
                try
                {
                    // File.Create returns an open stream; disposing it at once leaves an empty
                    // file that the reader and writer can open later.
                    File.Create(ConfigFile).Dispose();
                    this.sSettingFile = ConfigFile;
                    this.Initialized = true;
                    this.oLog.WriteLog("SettingsManager(): Creating SettingsFile ... DONE");
                }
                catch (Exception exception)
                {
                    // Initialized stays false here, so every later GetValue returns INVALID and
                    // SetValue writes nothing.
                    this.oLog.WriteLog("SettingsManager(): " + exception.Message);
                }
            }
        }

        public string GetValue(string Parameter)
        {
            string sValue = "";
            int iValueStart = 0;
            int iLineLength = 0;
            this.sSettingsCurr = this.ReadFile();
            // Skips the name and the three characters " = "; for "Port" the value starts at index
            // 7.
            iValueStart = Parameter.Length + 3;
            foreach (string sReadLine in this.sSettingsCurr)
            {
                if (sReadLine != null)
                {
                    string sLine = sReadLine;
                    // Escaped umlauts are decoded before matching, so both the name test and the
                    // returned value see the decoded letters.
                    if (sLine.Contains(".oe.") || sLine.Contains(".ae.") || sLine.Contains(".ue.") || sLine.Contains(".Oe.") || sLine.Contains(".Ae.") || sLine.Contains(".Ue."))
                    {
                        sLine = sLine.Replace(".oe.", "ö");
                        sLine = sLine.Replace(".ae.", "ä");
                        sLine = sLine.Replace(".ue.", "ü");
                        sLine = sLine.Replace(".Oe.", "Ö");
                        sLine = sLine.Replace(".Ae.", "Ä");
                        sLine = sLine.Replace(".Ue.", "Ü");
                    }
                    // Only a line that starts with the name matches, not a longer name ending in
                    // it or a value holding it.
                    if (sLine.StartsWith(Parameter + " = ", StringComparison.Ordinal))
                    {
                        try
                        {
                            this.oLog.WriteLog("GetValue(" + Parameter + "): ConfStr:" + sLine);
                            iLineLength = sLine.Length;
                            // The length leaves out the last character, the "~" that SetValue
                            // appends: "Port = 80~" has length 10, giving Substring(7, 2) = "80".
                            // A line of just "Port = " gives a negative length, which throws, and
                            // the catch returns INVALID.
                            sValue = sLine.Substring(iValueStart, iLineLength - iValueStart - 1);
                            this.oLog.WriteLog("GetValue(" + Parameter + "): Value: " + sValue);
                            return sValue;
                        }
                        catch (Exception exception)
                        {
                            this.oLog.WriteLog("GetValue(" + Parameter + "): " + exception.Message);
                            return "INVALID";
                        }
                    }
                }
                else
                {
                    // A null slot marks the end of the lines read, so an empty or unreadable file
                    // returns INVALID here.
                    return "INVALID";
                }
            }
            return "INVALID";
        }

        /// <summary>
        /// Returns an array of 1000 slots filled from the start, 1000 more for each further
        /// 1000 lines. Slots after the last line stay null, and callers use the first null slot
        /// as the end marker.
        /// </summary>
        private string[] ReadFile()
        {
            if (this.Initialized)
            {
                try
                {
                    int iLine;
                    this.sConfigReader = new StreamReader(this.sSettingFile);
                    this.sSettingsCurr = new string[1000];
                    // The 1001st line finds iLine at 1000 and the array grows to 2000 slots. A
                    // file of exactly 1000 lines fills every slot, so no null end marker follows
                    // and loops stop at the array length.
                    for (iLine = 0; !this.sConfigReader.EndOfStream; iLine++)
                    {
                        if (iLine == this.sSettingsCurr.Length)
                        {
                            Array.Resize(ref this.sSettingsCurr, iLine + 1000);
                        }
                        this.sSettingsCurr[iLine] = this.sConfigReader.ReadLine();
                    }
                    this.sConfigReader.Close();
                    return this.sSettingsCurr;
                }
                catch (Exception exception)
                {
                    this.oLog.WriteLog("ReadFile(): " + exception.Message);
                    if (this.sConfigReader != null)
                    {
                        this.sConfigReader.Close();
                    }
                    // One null slot is the failure signal that SetValue detects by length and
                    // GetValue reads as end of data.
                    return new string[1];
                }
            }
            return new string[1];
        }

        /// <summary>
        /// Overwrites the first line that starts with "Parameter = "; otherwise writes into the
        /// first empty or null slot, which appends the setting. Writes nothing when the file
        /// cannot be read.
        /// </summary>
        public void SetValue(string Parameter, string Value)
        {
            this.sSettingsCurr = this.ReadFile();
            // An unread file gives a single null slot; writing that out would erase every other
            // setting in the file.
            if (this.sSettingsCurr.Length == 1)
            {
                return;
            }
            // No copy is made: both fields point at one array, so the assignments below change the
            // buffer that WriteOut writes.
            this.sSettingsNew = this.sSettingsCurr;
            int index = 0;
            while (index < this.sSettingsCurr.Length)
            {
                string sLine = this.sSettingsCurr[index];
                if (sLine == null)
                {
                    // The trailing "~" is the character GetValue strips from the end of every
                    // value.
                    this.sSettingsNew[index] = Parameter + " = " + Value + "~";
                    break;
                }
                // Blank lines count as free slots; WriteOut turns each unused null slot into a
                // blank line, so after the first save the file holds blank lines that later calls
                // reuse.
                if (sLine != "")
                {
                    if (sLine.StartsWith(Parameter + " = ", StringComparison.Ordinal))
                    {
                        this.sSettingsNew[index] = Parameter + " = " + Value + "~";
                        break;
                    }
                }
                else
                {
                    this.sSettingsNew[index] = Parameter + " = " + Value + "~";
                    break;
                }
                index++;
            }
            this.WriteOut();
        }

        private void WriteOut()
        {
            if (this.Initialized)
            {
                // This StreamWriter constructor replaces the file's contents, and WriteLine of a
                // null slot writes an empty line, so a file read into 1000 slots is written back
                // as 1000 lines.
                this.sConfigWriter = new StreamWriter(this.sSettingFile);
                foreach (string sLine in this.sSettingsNew)
                {
                    try
                    {
                        this.sConfigWriter.WriteLine(sLine);
                    }
                    catch (Exception exception)
                    {
                        this.oLog.WriteLog("WriteOut(): " + exception.Message);
                    }
                }
                this.sConfigWriter.Close();
            }
        }
    }
}
