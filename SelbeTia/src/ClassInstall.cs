/*
 * Registers the X-Play.MP3 file type in HKEY_CLASSES_ROOT with an icon and open and play commands,
 * then points .mp3 at it. Install records the install directory and starts the log, and only then
 * calls CreateRegkeys, which reads that directory.
 */
using System;
using System.IO;
using Microsoft.Win32;
using PriveLio.Logging;
using SelbeTia;
using PriveLio;


namespace SelbeTia
{
    class ClassInstall
    {
        LogWriting oLog = new LogWriting();

        public ClassInstall()
        {
        }

        /// <summary>
        /// Set by Install before CreateRegkeys reads it; CreateRegkeys is private, so it is only
        /// reached through Install.
        /// </summary>
        string sInstPfad;

        public void Install(string sPfad)
        {
            oLog.StartLog("logs\\install.log", false);

                oLog.WriteLog("Installation started");

                sInstPfad = sPfad;

            oLog.WriteLog("Installation Directory = " + sInstPfad);

            CreateRegkeys();
        }
        #region CreateRegkeys
        private void CreateRegkeys()
        {
            oLog.WriteLog("Creating Regestry Keys");

            RegistryKey key = null;
            try
            {
                // Keeps a handle to the ProgID key so it can be flushed and closed; the
                // Registry.SetValue calls below open their own keys.
                key = Registry.ClassesRoot.CreateSubKey("X-Play.MP3");

                // CreateRegkeys DefaultIcon
                oLog.WriteLog("CreateRegkeys(): Creating DefaultIcon");

                // With sInstPfad "C:\Apps" the value becomes "C:\Apps\IconSet\icons.dll,-10".
                Registry.SetValue(@"HKEY_CLASSES_ROOT\X-Play.MP3\DefaultIcon", "", sInstPfad + "\\IconSet\\icons.dll,-10");

                oLog.WriteLog("CreateRegkeys(): DefaultIcon --- Done");

                // CreateRegkeys shell\Open\command
                oLog.WriteLog("CreateRegkeys(): Creating Open\\command Entry");

                // The exe path and %1 are quoted so install directories and clicked files with
                // spaces reach X-Play as one argument each.
                Registry.SetValue(@"HKEY_CLASSES_ROOT\X-Play.MP3\shell\open\command", "", "\"" + sInstPfad + "\\X-Play.exe\" \"%1\"");

                oLog.WriteLog("CreateRegkeys(): Shell Open\\command --- Done");

                // CreateRegkeys shell\play\command
                oLog.WriteLog("CreateRegkeys(): Creating Play\\command Entry");

                Registry.SetValue(@"HKEY_CLASSES_ROOT\X-Play.MP3\shell\play\command", "", "\"" + sInstPfad + "\\X-Play.exe\" \"%1\"");

                oLog.WriteLog("CreateRegkeys(): Shell Play\\command --- Done");

                //  CreateRegkeys .mp3
                oLog.WriteLog("CreateRegkeys(): Creating .mp3 Entry");

                // This value must match the ProgID name used in the paths above, or .mp3 files
                // will not pick up the icon and commands.
                Registry.SetValue(@"HKEY_CLASSES_ROOT\.mp3", "", "X-Play.MP3");

                oLog.WriteLog("CreateRegkeys(): .mp3 --- Done");

                key.Flush();
            }
            catch (Exception er)
            {
                // Errors are logged and not rethrown, so Install returns normally and any values
                // written before the failure remain.
                oLog.WriteLog("CreateRegkeys(): " + er.Message);
            }
            finally
            {
                // key is still null when CreateSubKey threw.
                if (key != null)
                {
                    key.Close();
                }
            }
        }

        #endregion
    }
}
