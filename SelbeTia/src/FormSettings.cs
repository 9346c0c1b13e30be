/*
 * Shows a settings dialog that reads and writes player options (opacity, background and menu
 * colours, sound engine mode, language) through a SettingsManager over config.conf, and maintains
 * the SQLite song table musik in database/CSDB.sqlite. Songs come from a file picker, from a
 * chosen folder tree or from a rescan of the configured RootDir. Each path's tags are read with
 * BassTags, cleaned, title-cased and inserted one parameterised row at a time. Folder scans and
 * rescans run on worker threads that share one connection and one command, and WriteSongs,
 * ResetDatabase and the table view lock on that connection object. The constructor must build the
 * controls before it touches them and bind the command before the first count query.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using PriveLio;
using PriveLio.Logging;
using PriveLio.SQLite;

using Un4seen.Bass;
using Un4seen.Bass.AddOn.Tags;

namespace SelbeTia
{
    public class FormSettings : Form
    {
        #region Variablen
        /// <summary>
        /// Serves the count query, every insert and the table view, and is also the monitor that
        /// WriteSongs, ResetDatabase and the table view lock on; replacing the instance would let
        /// those callers lock different objects.
        /// </summary>
        private PriveLio.SQLite.SQLiteConnection mySqlConnectionUpdate = new SQLiteConnection();
        /// <summary>
        /// InitSQL replaces this with a command bound to the connection above; every caller sets
        /// CommandText, and WriteSongs sets parameters, on this single instance, so whatever one
        /// caller leaves on it is seen by the next.
        /// </summary>
        private PriveLio.SQLite.SQLiteCommand mySqlCommandUpdate = new SQLiteCommand();
        /// <summary>
        /// Both hold the stored colour strings. The constructor reads them before
        /// InitializeComponent and parses them afterwards, and the two colour handlers overwrite
        /// them with what they store.
        /// </summary>
        string sBackColor = "000 000 000";
        string sMenuBackColor = "000 000 000";
        //------- Logging ---
        private LogWriting oLogWriter = new LogWriting();
        /// <summary>
        /// A value of 1 checks the H44z radio button and any other value checks the FMOD one; 2 is
        /// used whenever the setting cannot be read.
        /// </summary>
        private int iEngineMode = 2;

        /// <summary>
        /// SetMan both reads and writes config.conf; LangLoader only reads the language file that
        /// the UserLanguage value named when the form was constructed.
        /// </summary>
        private PriveLio.SettingsManager SetMan;
        private PriveLio.SettingsManager LangLoader;

        #endregion
        #region Initfunktionen
        /// <summary>
        /// Order matters here: the settings must load before the language path can be built, the
        /// controls must exist before any text, value or colour is set, and the command must be
        /// bound before ReadDataBaseCount runs.
        /// </summary>
        public FormSettings()
        {
            // The date in the name gives one settings log per day, formatted day.month.year.
            oLogWriter.StartLog("logs\\xSettings" + DateTime.Now.ToString("dd.MM.yyyy") + ".log",true);
            oLogWriter.WriteLog("--------------------------Config-Dialog-----------------------");
            SetMan = new SettingsManager("config.conf");
            // For a stored UserLanguage of "English" this opens language\English.lng.
            LangLoader = new SettingsManager("language\\" + SetMan.GetValue("UserLanguage") + ".lng");
            sBackColor = ReadColor();
            sMenuBackColor = ReadMenuColor();
                // Every control used further down is created here, so nothing above this call may
                // touch a control.
                InitializeComponent();
            // This gives the track bar a valid value while the database is counted; the stored
            // opacity replaces it a few lines below.
            trackBarTransparency.Value = 100;
            // ReadDataBaseCount executes mySqlCommandUpdate, so the command must already be bound
            // to the connection at this point.
            InitSQL();
            InitLanguage();
            ReadDataBaseCount();
            // This static switch turns off the cross-thread check for every control in the
            // process, so WinForms does not throw when the scan threads update the progress bars.
            Control.CheckForIllegalCrossThreadCalls = false;
            try
            {
                iEngineMode = ReadEngineMode();
            }
            catch
            {
                iEngineMode = 2;
            }
            // The stored opacity must lie between the track bar's minimum 0 and its maximum 100,
            // or the Value setter throws out of the constructor.
            trackBarTransparency.Value = ReadOpacity();
            // The radio buttons share a container, so checking one unchecks the other and the FMOD
            // default from the designer is replaced.
            if (iEngineMode == 1)
            {
                radioButtonH44z.Checked = true;
            }
            else
            {
                radioButtonFMOD.Checked = true;
            }
            int iR, iG, iB, iRMenu, iGMenu, iBMenu;
            String sR, sG, sB;
            // The colours are stored as three numbers separated by single spaces, for example
            // "192 000 000"; shorter forms such as "0 0 0" are read the same way. An "INVALID" or
            // empty value falls back to black.
            if ((sBackColor != "INVALID") && (sBackColor != ""))
            {
                sR = sBackColor.Split(' ')[0];
                sG = sBackColor.Split(' ')[1];
                sB = sBackColor.Split(' ')[2];
                // For "192 000 005" the parts parse to 192, 0 and 5. The string needs at least
                // three space-separated numbers, each within 0 to 255, because a missing part, a
                // non-number or a value such as 300 throws from Split indexing, Convert or
                // FromArgb, and nothing here catches it.
                iR = Convert.ToInt16(sR);
                iG = Convert.ToInt16(sG);
                iB = Convert.ToInt16(sB);
            }
            else
            {
                iR = 0;
                iG = 0;
                iB = 0;
            }

            String sRMenu, sGMenu, sBMenu;
            // The menu colour uses the same "RRR GGG BBB" layout as the background colour.
            if ((sMenuBackColor != "INVALID") && (sMenuBackColor != ""))
            {
                sRMenu = sMenuBackColor.Split(' ')[0];
                sGMenu = sMenuBackColor.Split(' ')[1];
                sBMenu = sMenuBackColor.Split(' ')[2];
                iRMenu = Convert.ToInt16(sRMenu);
                iGMenu = Convert.ToInt16(sGMenu);
                iBMenu = Convert.ToInt16(sBMenu);
            }
            else
            {
                iRMenu = 0;
                iGMenu = 0;
                iBMenu = 0;
            }

            // The swatches show the stored colours, and GetBackColor later returns textBoxColor's
            // colour instead of parsing the string again.
            textBoxColor.BackColor = Color.FromArgb(iR, iG, iB);
            textBoxMenuColor.BackColor = Color.FromArgb(iRMenu, iGMenu, iBMenu);
        }

        /// <summary>
        /// The command text given here is never executed as it stands, since every later use sets
        /// CommandText before executing.
        /// </summary>
        private void InitSQL()
        {
            mySqlCommandUpdate = new SQLiteCommand("NONE;", mySqlConnectionUpdate);
        }

        /// <summary>
        /// Each control's text is looked up under a key equal to the control's name, replacing the
        /// German texts from the designer.
        /// </summary>
        private void InitLanguage()
        {
            // The combo box starts on the stored language name, so pressing the language button
            // without a change writes the same value back.
            comboBoxSprache.Text = SetMan.GetValue("UserLanguage");
            //Texte Tab "Visual Settings"
            labelTransparency.Text = LangLoader.GetValue("labelTransparency");
            labelBackcolor.Text = LangLoader.GetValue("labelBackcolor");
            labelMenuColor.Text = LangLoader.GetValue("labelMenuColor");
            labelTransp.Text = LangLoader.GetValue("labelTransp");
            buttonÄndern.Text = LangLoader.GetValue("buttonÄndern");
            // The three other change buttons reuse the "buttonÄndern" key, so one translation
            // covers all four.
            buttonMenuColorÄndern.Text = LangLoader.GetValue("buttonÄndern");
            tabPageVS.Text = LangLoader.GetValue("tabPageVS");
            //Texte Tab "Song Datenbank"
            groupBoxDBVerwaltung.Text = LangLoader.GetValue("groupBoxDBVerwaltung");
            buttonUDB.Text = LangLoader.GetValue("buttonUDB");
            labelUpdateDB.Text = LangLoader.GetValue("labelUpdateDB");
            buttonCompleteFolder.Text = LangLoader.GetValue("buttonCompleteFolder");
            labelCompleteFolder.Text = LangLoader.GetValue("labelCompleteFolder");
            groupBoxWartung.Text = LangLoader.GetValue("groupBoxWartung");
            buttonUpdate.Text = LangLoader.GetValue("buttonUpdate");
            buttonClear.Text = LangLoader.GetValue("buttonClear");
            buttonDataGrid.Text = LangLoader.GetValue("buttonDataGrid");
            labelUpdate.Text = LangLoader.GetValue("labelUpdate");
            labelClear.Text = LangLoader.GetValue("labelClear");
            labelDataGrid.Text = LangLoader.GetValue("labelDataGrid");
            tabPageDB.Text = LangLoader.GetValue("tabPageDB");
            //Texte Tab "Sound-Engine"
            radioButtonH44z.Text = LangLoader.GetValue("radioButtonH44z");
            radioButtonFMOD.Text = LangLoader.GetValue("radioButtonFMOD");
            buttonÄndern2.Text = LangLoader.GetValue("buttonÄndern");
            groupBoxSpecialSound.Text = LangLoader.GetValue("groupBoxSpecialSound");
            checkBoxSurround.Text = LangLoader.GetValue("checkBoxSurround");
            checkBoxSDM.Text = LangLoader.GetValue("checkBoxSDM");
            tabPageSound.Text = LangLoader.GetValue("tabPageSound");
            //Texte Tab "Installieren"
            buttonInstall.Text = LangLoader.GetValue("buttonInstall");
            labelInstall.Text = LangLoader.GetValue("labelInstall");
            tabPageInstall.Text = LangLoader.GetValue("tabPageInstall");
            //Texte Tab "Sonstiges"
            groupBoxSprache.Text = LangLoader.GetValue("groupBoxSprache");
            labelSprache.Text = LangLoader.GetValue("labelSprache");
            buttonÄndernSprache.Text = LangLoader.GetValue("buttonÄndern");
            tabPageSonstiges.Text = LangLoader.GetValue("tabPageSonstiges");
        }

        /// <summary>
        /// This opens the shared connection for the count and closes it again; WriteSongs and the
        /// table view open it themselves. If the open or the count fails, the error is only logged
        /// and 0 is returned.
        /// </summary>
        private int ReadDataBaseCount()
        {
            // The count also goes into the status label, for example "Songs: 42"; the constructor
            // ignores the returned value.
            int iCount = 0;
            try
            {
                mySqlConnectionUpdate.ConnectionString = "Data Source=database/CSDB.sqlite;Version=3;New=False;Compress=True;";
                mySqlConnectionUpdate.Open();
            }
            catch (Exception e)
            {
                oLogWriter.WriteLog("WriteSongs(): " + e.Message);
            }
            try
            {
                mySqlCommandUpdate.CommandText = "SELECT count(*) FROM musik;";
                iCount = Convert.ToInt32(mySqlCommandUpdate.ExecuteScalar());
                toolStripStatusLabelSongs.Text = "Songs: " + iCount;
            }
            catch (Exception e)
            {
                oLogWriter.WriteLog("ReadDataBaseCount(): " + e);
            }
            mySqlConnectionUpdate.Close();
            return iCount;
        }
        #endregion
        #region Lesen&Schreiben der Config
        /// <summary>
        /// The string is returned raw; the constructor splits and parses it.
        /// </summary>
        public string ReadColor()
        {
                return SetMan.GetValue("UserBackGroundColor");
        }

        public string ReadMenuColor()
        {
            return SetMan.GetValue("UserMenuColor");
        }

        /// <summary>
        /// Any value that Convert.ToInt32 rejects, for example "INVALID", is logged and gives mode
        /// 2.
        /// </summary>
        public int ReadEngineMode()
        {
            try
            {
                return Convert.ToInt32(SetMan.GetValue("EngineMode"));
            }
            catch
            {
                oLogWriter.WriteLog("ReadEngineMode(): unable to read line... setting EngineMode to 2");
                return 2;
            }
        }

        /// <summary>
        /// A value that cannot be converted gives full opacity, 100. A number outside 0 to 100
        /// still passes this method and fails later at the track bar.
        /// </summary>
        public int ReadOpacity()
        {
            try
            {
                return Convert.ToInt32(SetMan.GetValue("UserOpacity"));
            }
            catch
            {
                oLogWriter.WriteLog("ReadEngineMode(): unable to read line... setting Opacity to 100");
                return 100;
            }
        }
        #endregion

        #region Settings Transparenz usw...
        /// <summary>
        /// Reading the value also writes it to UserOpacity as a side effect, so every call persists
        /// the slider's current position.
        /// </summary>
        public int GetTransparency()
        {
            WriteTransparency(trackBarTransparency.Value);
            return trackBarTransparency.Value;
        }
        /// <summary>
        /// Gibt den Interpreten von bestimmten MP3 Dateien wieder.
        /// </summary>
        /// <param name="sFilePfad">Der Pfad zu dieser Datei, von welcher die Information gelesen werden soll.</param>
        /// <returns>Gibt den Interpreten von dieser Datei wieder.</returns>
        private string GetArtist(string sFilePfad)
        {
            TAG_INFO tagInfo = new TAG_INFO();
            try
            {
                // The artist, album and title getters each read the file's tags on their own, so
                // WriteSongs reads every file three times. Any exception is logged and yields "",
                // which WriteSongs turns into "Unknown".
                tagInfo = BassTags.BASS_TAG_GetFromFile(sFilePfad);
                return tagInfo.artist;

            }
            catch (Exception e)
            {
                oLogWriter.WriteLog("GetArtist(): " + e.Message);
                return "";
            }
        }

        /// <summary>
        /// Gibt das Album von bestimmten MP3 Dateien wieder.
        /// </summary>
        /// <param name="sFilePfad">Der Pfad zu dieser Datei, von welcher die Information gelesen werden soll.</param>
        /// <returns>Gibt das Album von dieser Datei wieder.</returns>
        private string GetAlbum(string sFilePfad)
        {
            TAG_INFO tagInfo = new TAG_INFO();
            try
            {
                // Same tag read as in GetArtist; only the album field is returned.
                tagInfo = BassTags.BASS_TAG_GetFromFile(sFilePfad);
                return tagInfo.album;

            }
            catch (Exception e)
            {
                oLogWriter.WriteLog("GetAlbum(): " + e.Message);
                return "";
            }
        }

        /// <summary>
        /// Gibt den Titel von bestimmten MP3 Dateien wieder.
        /// </summary>
        /// <param name="sFilePfad">Der Pfad zu dieser Datei, von welcher die Information gelesen werden soll.</param>
        /// <returns>Gibt den Titel von dieser Datei wieder.</returns>
        private string GetTitle(string sFilePfad)
        {
            TAG_INFO tagInfo = new TAG_INFO();
            try
            {
                // Same tag read as in GetArtist; only the title field is returned.
                tagInfo = BassTags.BASS_TAG_GetFromFile(sFilePfad);
                return tagInfo.title;

            }
            catch (Exception e)
            {
                oLogWriter.WriteLog("GetTitle(): " + e.Message);
                return "";
            }
        }

        /// <summary>
        /// Führt bestimmte Sql-Befehle aus.
        /// </summary>
        /// <param name="sCommand">Der auszuführende Befehl-String.</param>
        private void ExecCommand(string sCommand)
        {
            // Null or empty text is skipped without touching the command. A failure is both logged
            // and shown in a message box, so on a scan thread every failing insert pops up its own
            // box and the loop goes on.
            if ((sCommand != null) && (sCommand != ""))
            {
                try
                {
                    mySqlCommandUpdate.CommandText = sCommand;
                    mySqlCommandUpdate.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    oLogWriter.WriteLog("ExecCommand(): " + e.Message);
                    MessageBox.Show(e.Message);
                }
            }
        }

        /// <summary>
        /// Hängt einen Parameter an den Sql-Befehl an.
        /// </summary>
        /// <param name="sName">Name des Parameters.</param>
        /// <param name="sValue">Wert des Parameters.</param>
        private void AddParameter(string sName, string sValue)
        {
            // The value is bound as a parameter rather than spliced into the SQL text, so quotes
            // in tags cannot change the statement. Parameters pile up on the shared command until
            // someone clears them.
            System.Data.Common.DbParameter param = mySqlCommandUpdate.CreateParameter();
            param.ParameterName = sName;
            param.Value = sValue;
            mySqlCommandUpdate.Parameters.Add(param);
        }

        #endregion

        #region Button & UI-Ereignisse
        private void buttonUDB_Click(object sender, EventArgs e)
        {
            // The 10000-slot array is replaced by the dialog's FileNames, which has exactly one
            // entry per selected file and no null slots, so WriteSongs walks all of them.
            string[] sFiles = new string[10000];
            progressBarStatus.Value = 0;
            try
            {
                DialogResult d = openFileDialogSongs.ShowDialog();
                // An OpenFileDialog ends with OK or Cancel, so in practice only OK gets past this
                // check.
                if ((d != DialogResult.Abort) && (d != DialogResult.Cancel) && (d != DialogResult.None))
                {
                    sFiles = openFileDialogSongs.FileNames;
                    timerStatus.Start();
                    WriteSongs(sFiles);
                    timerStatus.Stop();
                    // WriteSongs runs on the UI thread here, so the bar is forced to full once it
                    // returns.
                    progressBarStatus.Value = 100;
                    MessageBox.Show("Songs erfolgreich hinzugefügt!");
                }
            }
            catch(Exception ex)
            {
                oLogWriter.WriteLog("buttonUDB_Click(): " + ex.Message);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// This opens the connection, inserts one row per file and closes the connection again. The
        /// loop stops at the first null entry, because GetSongsFromDir fills its 10000-slot array
        /// from the front and leaves the rest null. Empty strings are skipped. The return value is
        /// the index where the loop stopped, not the number of rows inserted. The scan threads and
        /// the dialog share the connection and command, so only one caller at a time runs this,
        /// ResetDatabase or the table view.
        /// </summary>
        private int WriteSongs(string[] sFiles)
        {
            // One four-slot array is reused for every file: title, album, artist and path, in that
            // order. CheckForIllegalChars hands back this same array.
            string[] sSongData = new string[4];
            int i = 0;
            // This text is overwritten before any statement runs.
            string sCommand = "INSERT INTO musik (Song,Album,Interpret,Pfad) VALUES ('Test','TastA','TestI','TestP');";
            // Every step below catches its own errors, so Monitor.Exit is always reached.
            Monitor.Enter(mySqlConnectionUpdate);

            try
            {
                // Same database file and settings as ReadDataBaseCount; if opening fails, the
                // error is logged and every insert below fails inside ExecCommand.
                mySqlConnectionUpdate.ConnectionString = "Data Source=database/CSDB.sqlite;Version=3;New=False;Compress=True;";
                mySqlConnectionUpdate.Open();
            }
            catch (Exception e)
            {
                oLogWriter.WriteLog("WriteSongs(): " + e.Message);
            }


            try
            {
                // The loop only stops early at a null slot; an empty string is passed over and the
                // loop moves on.
                for (i = 0; i < sFiles.Length; i++)
                {
                    if (sFiles[i] == null)
                    {
                        break;
                    }
                    if (sFiles[i] != "")
                    {
                        sSongData[0] = GetTitle(sFiles[i]);
                        sSongData[1] = GetAlbum(sFiles[i]);
                        sSongData[2] = GetArtist(sFiles[i]);
                        sSongData[3] = sFiles[i];
                        // Blank tags become "Unknown" before cleaning, so every row has non-empty
                        // song, album and artist names.
                        if (sSongData[0] == "")
                        {
                            sSongData[0] = "Unknown";
                        }
                        if (sSongData[1] == "")
                        {
                            sSongData[1] = "Unknown";
                        }
                        if (sSongData[2] == "")
                        {
                            sSongData[2] = "Unknown";
                        }
                        // Cleaning comes before title-casing. For example the title "don't stop"
                        // becomes "don t stop" and then "Don T Stop".
                        sSongData = CheckForIllegalChars(sSongData);
                        sCommand = "INSERT INTO musik (Song,Album,Interpret,Pfad) VALUES (@Song,@Album,@Interpret,@Pfad);";
                        // Clearing before adding drops any parameters left on the shared command;
                        // clearing again afterwards keeps them off later queries such as the count
                        // or the table view.
                        mySqlCommandUpdate.Parameters.Clear();
                        AddParameter("@Song", CheckForCaseSens(sSongData[0]));
                        AddParameter("@Album", CheckForCaseSens(sSongData[1]));
                        AddParameter("@Interpret", CheckForCaseSens(sSongData[2]));
                        // The path is stored without title-casing, so its letters keep their
                        // original case.
                        AddParameter("@Pfad", sSongData[3]);
                        ExecCommand(sCommand);
                        mySqlCommandUpdate.Parameters.Clear();
                    }
                }
            }
            catch (Exception e)
            {
                oLogWriter.WriteLog("WriteSongs(): " + e.Message);
            }
            try
            {
                mySqlConnectionUpdate.Close();
            }
            catch (Exception e)
            {
                oLogWriter.WriteLog("WriteSongs(): " + e.Message);
            }
            Monitor.Exit(mySqlConnectionUpdate);
            return i;
        }
        /// <summary>
        /// Methode zum Überprüfen auf Artist und Album. Korrigiert bestimmte Namen, um so eine einheitlichere Datenbank zu ermöglichen
        /// </summary>
        /// <param name="sInfos">Ein String[] mit Titel, Artist und Album, vorher ausgelesen aus der MP3-Datei!</param>
        /// <returns>Gibt einen String[] mit korrigierten Namen zurück!</returns>
        private string[] CheckForIllegalChars(string[] sInfos)
        {

            // Assigning the array copies only the reference, so the replacements below change the
            // caller's array itself.
            string[] retStrings = new string[4];
            try
            {
                retStrings = sInfos;
            }
            catch (Exception e)
            {
                oLogWriter.WriteLog("CheckForIllegalChars(): " + e.Message);
                System.Windows.Forms.MessageBox.Show("Fatal Error! Please restart the Programm", "Fatal Error");
            }
            try
            {
                // Each of the five characters apostrophe, plus, double quote, hyphen and asterisk
                // becomes a space in title, album and artist. For example "AC-DC" becomes "AC DC".
                foreach (char check in "'+\"-*")
                {
                    if (retStrings[0].Contains(check))
                    {
                        retStrings[0] = retStrings[0].Replace(check, ' ');
                    }
                    if (retStrings[1].Contains(check))
                    {
                        retStrings[1] = retStrings[1].Replace(check, ' ');
                    }
                    if (retStrings[2].Contains(check))
                    {
                        retStrings[2] = retStrings[2].Replace(check, ' ');
                    }
                    // Only a path that contains an apostrophe is rewritten. The apostrophe comes
                    // first in the loop, so only apostrophes become '#'; FormMain.GetData turns
                    // them back before the path is played.
                    if (retStrings[3].Contains('\''))
                    {
                        retStrings[3] = retStrings[3].Replace(check, '#');
                    }
                }
            }
            catch (Exception e)
            {
                oLogWriter.WriteLog("CheckForIllegalChars(): " + e.Message);
            }

            // An exception partway through, for example from a null tag field, leaves the
            // replacements made so far and still returns the array.
            return retStrings;
        }
        /// <summary>
        /// The colour is stored as given; buttonÄndern_Click passes the padded "RRR GGG BBB" form.
        /// </summary>
        public void WriteColor(string sColor)
        {
            SetMan.SetValue("UserBackGroundColor", sColor);
        }

        /// <summary>
        /// Same as WriteColor, under the UserMenuColor key.
        /// </summary>
        public void WriteMenuColor(string sColor)
        {
            SetMan.SetValue("UserMenuColor", sColor);
        }

        /// <summary>
        /// Stored as a plain decimal string, which ReadOpacity parses back.
        /// </summary>
        public void WriteTransparency(int Transparency)
        {
            SetMan.SetValue("UserOpacity", Transparency.ToString());
        }

        /// <summary>
        /// Stored as "1" or "2", which ReadEngineMode parses back.
        /// </summary>
        public void WriteEngineMode(int iMode)
        {
            SetMan.SetValue("EngineMode", iMode.ToString());
        }


        private void buttonÄndern_Click(object sender, EventArgs e)
        {
            try
            {
                // Both colour buttons use this one dialog, so it opens on whichever colour was
                // picked last.
                colorDialogBackground.ShowDialog();
                string sR, sG, sB;
                Color oColor = colorDialogBackground.Color;
                sR = oColor.R.ToString();
                sG = oColor.G.ToString();
                sB = oColor.B.ToString();
                // Each channel is padded to three digits: 5 becomes "005" after the first check,
                // and 42 becomes "042" after the second. A one-digit value only ever takes the
                // first step, because it is three digits long by the time the second check runs.
                if (sR.Length == 1)
                {
                    sR = "00" + sR;
                }
                if (sG.Length == 1)
                {
                    sG = "00" + sG;
                }
                if (sB.Length == 1)
                {
                    sB = "00" + sB;
                }
                if (sR.Length == 2)
                {
                    sR = "0" + sR;
                }
                if (sG.Length == 2)
                {
                    sG = "0" + sG;
                }
                if (sB.Length == 2)
                {
                    sB = "0" + sB;
                }
                string sNow;
                // Blue 255, green 0 and red 5 give "005 000 255", the layout the constructor
                // splits on single spaces.
                sNow = sR + " " + sG + " " + sB;
                WriteColor(sNow);
                // Both the stored string and the swatch are updated, so GetBackColor reflects the
                // new choice at once.
                sBackColor = sNow;
                textBoxColor.BackColor = oColor;
                
            }
            catch (Exception ex)
            {
                oLogWriter.WriteLog("buttonÄndern_Click(): " + ex.Message);
            }
        }

        /// <summary>
        /// This returns the swatch colour, which the constructor and buttonÄndern_Click keep equal
        /// to the stored setting.
        /// </summary>
        public Color GetBackColor()
        {
            return textBoxColor.BackColor;
        }

        /// <summary>
        /// The value reflects the setting read at construction, or the last choice saved with
        /// buttonÄndern2_Click.
        /// </summary>
        public int GetEngineMode()
        {
            return iEngineMode;
        }

        private void ResetDatabase()
        {
            // This is the same monitor that WriteSongs enters, so the files are not swapped while
            // a batch of inserts is running.
            lock (mySqlConnectionUpdate)
            {
                // The current database is copied to the backup first, overwriting any older
                // backup, so the previous contents survive the reset.
                File.Copy("database\\CSDB.sqlite", "database\\CSDB.sqlite.bak", true);
                // The template database is copied over the live file. Exceptions from either copy
                // are not caught here and reach the caller.
                File.Copy("database\\CSDBB.sqlite", "database\\CSDB.sqlite", true);
            }
        }

        private string[] GetSongsFromDir(string sDir)
        {
            // Only the folder itself is searched: GetFiles with a pattern does not look into
            // subfolders, and ScanFolders handles the nesting.
            DirectoryInfo dInfo = new DirectoryInfo(sDir);
            FileInfo[] fInfo, ffInfo, fffInfo;
            int iMP3 = 0;
            int iWAV = 0;
            int iWMA = 0;
            int iEntries = 0;
            // The result always has 10000 slots; filled entries sit at the front, and the first
            // null marks the end for WriteSongs.
            string[] erg = new string[10000];
            try
            {
                fInfo = dInfo.GetFiles("*.mp3");
                ffInfo = dInfo.GetFiles("*.wav");
                fffInfo = dInfo.GetFiles("*.wma");
                iMP3 = fInfo.Length;
                iWAV = ffInfo.Length;
                iWMA = fffInfo.Length;
                if (iMP3 != 0)
                {
                    // After this loop iEntries equals the MP3 count, so the WAV and WMA entries
                    // continue from there. With 3 MP3, 2 WAV and 1 WMA files, slots 0 to 2 hold
                    // MP3 paths, 3 and 4 WAV, 5 WMA, and slot 6 stays null.
                    for (iEntries = 0; iEntries < iMP3; iEntries++)
                    {
                        erg[iEntries] = fInfo[iEntries].FullName;
                    }
                }
                if (iWAV != 0)
                {
                    // iEntries goes on counting across the loops, so the file types never
                    // overwrite each other.
                    for (int iWavIndex = 0; iWavIndex < iWAV; iWavIndex++, iEntries++)
                    {
                        erg[iEntries] = ffInfo[iWavIndex].FullName;
                    }
                }
                if (iWMA != 0)
                {
                    for (int iWmaIndex = 0; iWmaIndex < iWMA; iWmaIndex++, iEntries++)
                    {
                        erg[iEntries] = fffInfo[iWmaIndex].FullName;
                    }
                }
            }
            catch (Exception e)
            {
                // With more than 10000 matching files the next write throws. The entries already
                // written stay in the array and are still returned, after the error is logged and
                // shown.
                oLogWriter.WriteLog("GetSongsFromDir(): " + e.Message);
                MessageBox.Show(e.Message);
            }
            return erg;
        }

        private struct EXISTSID
        {
            public bool Exists;
            public int ArtistID;
            public int AlbumID;
            public int SongID;
        }
        #endregion

        #region Datenbankwartung
        private void buttonCompleteFolder_Click(object sender, EventArgs e)
        {
            // The thread is created before the dialog opens and is only started if a folder is
            // confirmed; otherwise it is dropped without running.
            Thread trDisplay;
            ThreadStart tsDisplay = new ThreadStart(CreateDataBase);
            trDisplay = new Thread(tsDisplay);
            DialogResult d = folderBrowserDialogSongs.ShowDialog();
            if ((d != DialogResult.Abort) && (d != DialogResult.Cancel) && (d != DialogResult.None))
            {
                // The worker reads SelectedPath from the dialog itself, so it picks up the folder
                // confirmed here.
                trDisplay.Start();
            }
        }
        /// <summary>
        /// Methode um Interpret-Namen, Song-Namen und Album-Namen auf CaseSensetiv zu machen.
        /// </summary>
        /// <param name="sToCheck">Analysierender String.</param>
        /// <returns>Ausgabe-String mit CaseSense.</returns>
        /// 
        private string CheckForCaseSens(string sToCheck)
        {
            // If ToTitleCase throws, for example on null input, sRetString stays "" and the method
            // returns "".
            string sRetString = "";
            string sNormalized = "";
            char[] charsToTrim = new char[1];
            try
            {
                CultureInfo cinfo = Thread.CurrentThread.CurrentCulture;
                TextInfo textInfo = cinfo.TextInfo;
                // The current thread's culture decides the casing rules. "don t stop" becomes "Don
                // T Stop", while a word already in full capitals such as "ACDC" is left as it is.
                sRetString = textInfo.ToTitleCase(sToCheck);
            }
            catch (Exception e)
            {
                oLogWriter.WriteLog("CheckForCaseSens():" + e.Message);
            }
            try
            {
                // Only spaces are trimmed, at both ends, which removes the spaces left where
                // CheckForIllegalChars replaced characters at the start or end.
                charsToTrim[0] = ' ';
                sNormalized = sRetString.Normalize();
                sRetString = sNormalized.Trim(charsToTrim);
            }
            catch (Exception e)
            {
                oLogWriter.WriteLog("CheckForCaseSens(): " + e.Message);
            }
            return sRetString;
        }

        private void timerStatus_Tick(object sender, EventArgs e)
        {
            try
            {
                // Resetting before adding keeps the value within the bar's maximum of 100: at 90 a
                // tick gives 100, and the next tick gives 0 and then 10.
                if (progressBarStatus.Value >= 100)
                {
                    progressBarStatus.Value = 0;
                }
                progressBarStatus.Value += 10;
            }
            catch(Exception ev)
            {
                oLogWriter.WriteLog("timerStatus_Tick(): " + ev.Message);
            }
        }

        private void buttonInstall_Click(object sender, EventArgs e)
        {
            // The installer receives the folder that holds the running executable.
            ClassInstall oInstaller = new ClassInstall();
            oInstaller.Install(Application.StartupPath);
        }
        #endregion

        private void buttonÄndern2_Click(object sender, EventArgs e)
        {
            // This mirrors the constructor: FMOD stores 2 and H44z stores 1.
            if (radioButtonFMOD.Checked == true)
            {
                iEngineMode = 2;
            }
            else
            {
                iEngineMode = 1;
            }
            // The mode is saved before the question is asked, so it takes effect at the next start
            // even if the user answers No.
            WriteEngineMode(iEngineMode);
            DialogResult d = MessageBox.Show(null,"Das Programm muss neu gestartet werden um die Änderungen zu aktivieren! Jetzt neu starten?","Konfiguration übernehmen...", MessageBoxButtons.YesNo,MessageBoxIcon.Question);
            if (d == DialogResult.Yes)
            {
                // A new instance is started by file name before this dialog closes.
                Process.Start("X-Play.exe");
                // The settings close with Abort, and FormMain then closes as at Exit.
                this.DialogResult = DialogResult.Abort;
            }
            
        }

        private void buttonMenuColorÄndern_Click(object sender, EventArgs e)
        {
            try
            {
                // Same steps as buttonÄndern_Click, but the result goes to UserMenuColor and the
                // menu swatch.
                colorDialogBackground.ShowDialog();
                string sR, sG, sB;
                Color oColor = colorDialogBackground.Color;
                sR = oColor.R.ToString();
                sG = oColor.G.ToString();
                sB = oColor.B.ToString();
                if (sR.Length == 1)
                {
                    sR = "00" + sR;
                }
                if (sG.Length == 1)
                {
                    sG = "00" + sG;
                }
                if (sB.Length == 1)
                {
                    sB = "00" + sB;
                }
                if (sR.Length == 2)
                {
                    sR = "0" + sR;
                }
                if (sG.Length == 2)
                {
                    sG = "0" + sG;
                }
                if (sB.Length == 2)
                {
                    sB = "0" + sB;
                }
                string sNow;
                sNow = sR + " " + sG + " " + sB;
                WriteMenuColor(sNow);
                sMenuBackColor = sNow;
                textBoxMenuColor.BackColor = oColor;

            }
            catch (Exception ex)
            {
                oLogWriter.WriteLog("buttonÄndern_Click(): " + ex.Message);
            }
        }

        private void buttonClear_Click(object sender, EventArgs e)
        {
            // The question is shown modally, and nothing happens unless the user answers Yes.
            DialogResult dRes = MessageBox.Show(null, "Wollen sie die Datenbank wirklich löschen? Der komplette Inhalt wird dadurch vernichtet!", "Achtung...", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
            if (dRes == DialogResult.Yes)
            {
                // The live file is replaced by the template, with the previous contents kept in
                // the .bak file.
                ResetDatabase();
                MessageBox.Show("Datenbank gelöscht! Es wurde zudem ein Backup im database Ordner angelegt.");
            }
        }

        private void RescanDB()
        {
            Thread trDisplay;
            ThreadStart tsDisplay = new ThreadStart(UpdateDataBase);
            trDisplay = new Thread(tsDisplay);
            // The rescan runs on its own thread, so the click returns at once and the status-strip
            // bar shows the progress.
            trDisplay.Start();
        }

        private void buttonUpdate_Click(object sender, EventArgs e)
        {
            RescanDB();
        }

        private void buttonDataGrid_Click(object sender, EventArgs e)
        {
            // The table view gets a DataTable copy of the musik rows and is shown modeless, so
            // this dialog stays usable.
            FormTableView frmView = new FormTableView();
            DataTable dViewWindow = new DataTable();
            SQLiteDataAdapter SqlDataAdapter = new SQLiteDataAdapter();

            try
            {
                // This reuses the shared command; the adapter opens the closed connection for the
                // query and closes it again.
                lock (mySqlConnectionUpdate)
                {
                    mySqlCommandUpdate.CommandText = "SELECT * from musik;";
                    SqlDataAdapter.SelectCommand = mySqlCommandUpdate;
                    // The lock keeps a scan thread from changing CommandText or opening the
                    // connection while the adapter runs the SELECT.
                    SqlDataAdapter.Fill(dViewWindow);
                }
                frmView.SetTable(dViewWindow);
                frmView.Show();
            }
            catch (Exception ex)
            {
                oLogWriter.WriteLog(ex.Message);
                MessageBox.Show("Couldnt open Table View!");
            }
        }

        private void ScanFolders(string sFolder, bool Update)
        {
            // The scan reaches two levels below the start folder: the folder itself, its
            // subfolders and their subfolders. Deeper folders are not read.
            string[] Songs = new string[10000];
            DirectoryInfo Startdir = new DirectoryInfo(sFolder);
            Songs = GetSongsFromDir(sFolder);
            WriteSongs(Songs);
            // Each subfolder at either level gets its own GetSongsFromDir and WriteSongs call, so
            // the connection opens and closes once per folder.
            foreach (DirectoryInfo Unterordner in Startdir.GetDirectories())
            {
                Songs = GetSongsFromDir(Unterordner.FullName);
                WriteSongs(Songs);
                // Update chooses the bar: a rescan moves the status-strip bar and a folder import
                // moves the main progress bar. Both grow by 10 and wrap from 100 back to 10, as in
                // timerStatus_Tick.
                if (Update)
                {
                    if (toolStripProgressBarUpdate.Value >= 100)
                    {
                        toolStripProgressBarUpdate.Value = 0;
                    }
                    toolStripProgressBarUpdate.Value = toolStripProgressBarUpdate.Value + 10;
                }
                else
                {
                    if (progressBarStatus.Value >= 100)
                    {
                        progressBarStatus.Value = 0;
                    }
                    progressBarStatus.Value = progressBarStatus.Value + 10;
                }
                // Second-level subfolders get the same treatment and also advance the bar by 10
                // each.
                foreach (DirectoryInfo UnUnterordner in Unterordner.GetDirectories())
                {
                    Songs = GetSongsFromDir(UnUnterordner.FullName);
                    WriteSongs(Songs);
                    if (Update)
                    {
                        if (toolStripProgressBarUpdate.Value >= 100)
                        {
                            toolStripProgressBarUpdate.Value = 0;
                        }
                        toolStripProgressBarUpdate.Value = toolStripProgressBarUpdate.Value + 10;
                    }
                    else
                    {
                        if (progressBarStatus.Value >= 100)
                        {
                            progressBarStatus.Value = 0;
                        }
                        progressBarStatus.Value = progressBarStatus.Value + 10;
                    }
                }
            }
        }

        /// <summary>
        /// A rescan rebuilds the database from scratch. It resets to the template and then re-adds
        /// everything under RootDir. When RootDir reads "INVALID", nothing is reset or scanned.
        /// This runs on a worker thread, so any exception from the scan is logged and shown here.
        /// </summary>
        private void UpdateDataBase()
        {
            string sRootDir = "";
            // RootDir is read from config.conf each time a rescan starts.
            sRootDir = SetMan.GetValue("RootDir");
            if (sRootDir != "INVALID")
            {
                try
                {
                    ResetDatabase();
                    ScanFolders(sRootDir,true);
                    // The status-strip bar is set to full only after every scanned folder has been
                    // written.
                    toolStripProgressBarUpdate.Value = 100;
                }
                catch (Exception e)
                {
                    oLogWriter.WriteLog("UpdateDataBase(): " + e.Message);
                    MessageBox.Show(e.Message);
                }
            }
        }

        /// <summary>
        /// Runs on the thread started by buttonCompleteFolder_Click and adds to the existing table
        /// without a reset first.
        /// </summary>
        private void CreateDataBase()
        {
            try
            {
                // The path comes from the folder dialog that was confirmed before this thread
                // started.
                ScanFolders(folderBrowserDialogSongs.SelectedPath, false);
                progressBarStatus.Value = 100;
                MessageBox.Show("Finished");
            }
            catch (Exception e)
            {
                oLogWriter.WriteLog("buttonCompleteFolder_Click(): " + e.Message);
                MessageBox.Show(e.Message);
            }
        }

        private void buttonÄndernSprache_Click(object sender, EventArgs e)
        {
            // Only the stored value changes; this dialog's texts and LangLoader stay as they are
            // until the form is constructed again.
            SetMan.SetValue("UserLanguage", comboBoxSprache.Text);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// The timer is created with this container, so Dispose below releases it together with the
        /// container.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl tabControlMain;
        private System.Windows.Forms.TabPage tabPageVS;
        private System.Windows.Forms.TrackBar trackBarTransparency;
        private System.Windows.Forms.TabPage tabPageDB;
        private System.Windows.Forms.SplitContainer splitContainerVS;
        private System.Windows.Forms.Label labelTransparency;
        private System.Windows.Forms.Button buttonUDB;
        private System.Windows.Forms.OpenFileDialog openFileDialogSongs;
        private System.Windows.Forms.Label labelTransp;
        private System.Windows.Forms.Label labelUpdateDB;
        private System.Windows.Forms.Label labelBackcolor;
        private System.Windows.Forms.Button buttonÄndern;
        private System.Windows.Forms.TextBox textBoxColor;
        private System.Windows.Forms.ColorDialog colorDialogBackground;
        private System.Windows.Forms.GroupBox groupBoxDBVerwaltung;
        private System.Windows.Forms.Label labelCompleteFolder;
        private System.Windows.Forms.Button buttonCompleteFolder;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialogSongs;
        private System.Windows.Forms.ProgressBar progressBarStatus;
        private System.Windows.Forms.Timer timerStatus;
        private System.Windows.Forms.TabPage tabPageInstall;
        private System.Windows.Forms.Button buttonInstall;
        private System.Windows.Forms.TabPage tabPageSound;
        private System.Windows.Forms.RadioButton radioButtonFMOD;
        private System.Windows.Forms.RadioButton radioButtonH44z;
        private System.Windows.Forms.Button buttonÄndern2;
        private System.Windows.Forms.Label labelInstall;
        private System.Windows.Forms.GroupBox groupBoxSpecialSound;
        private System.Windows.Forms.CheckBox checkBoxSDM;
        private System.Windows.Forms.CheckBox checkBoxSurround;
        private System.Windows.Forms.Label labelMenuColor;
        private System.Windows.Forms.Button buttonMenuColorÄndern;
        private System.Windows.Forms.TextBox textBoxMenuColor;
        private System.Windows.Forms.GroupBox groupBoxWartung;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelSongs;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBarUpdate;
        private System.Windows.Forms.Label labelClear;
        private System.Windows.Forms.Button buttonClear;
        private System.Windows.Forms.Label labelUpdate;
        private System.Windows.Forms.Button buttonUpdate;
        private System.Windows.Forms.Label labelDataGrid;
        private System.Windows.Forms.Button buttonDataGrid;
        private System.Windows.Forms.TabPage tabPageSonstiges;
        private System.Windows.Forms.ComboBox comboBoxSprache;
        private System.Windows.Forms.GroupBox groupBoxSprache;
        private System.Windows.Forms.Label labelSprache;
        private System.Windows.Forms.Button buttonÄndernSprache;

        /// <summary>
        /// Disposing the container releases the timer; the controls are released by the base Form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The texts set here are replaced by InitLanguage, and the default swatch
        /// colours and the checked FMOD button are replaced by the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSettings));
            this.tabControlMain = new System.Windows.Forms.TabControl();
            this.tabPageVS = new System.Windows.Forms.TabPage();
            this.splitContainerVS = new System.Windows.Forms.SplitContainer();
            this.labelMenuColor = new System.Windows.Forms.Label();
            this.labelBackcolor = new System.Windows.Forms.Label();
            this.labelTransparency = new System.Windows.Forms.Label();
            this.buttonMenuColorÄndern = new System.Windows.Forms.Button();
            this.textBoxMenuColor = new System.Windows.Forms.TextBox();
            this.textBoxColor = new System.Windows.Forms.TextBox();
            this.buttonÄndern = new System.Windows.Forms.Button();
            this.labelTransp = new System.Windows.Forms.Label();
            this.trackBarTransparency = new System.Windows.Forms.TrackBar();
            this.tabPageDB = new System.Windows.Forms.TabPage();
            this.groupBoxWartung = new System.Windows.Forms.GroupBox();
            this.labelDataGrid = new System.Windows.Forms.Label();
            this.buttonDataGrid = new System.Windows.Forms.Button();
            this.labelClear = new System.Windows.Forms.Label();
            this.buttonClear = new System.Windows.Forms.Button();
            this.labelUpdate = new System.Windows.Forms.Label();
            this.buttonUpdate = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelSongs = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBarUpdate = new System.Windows.Forms.ToolStripProgressBar();
            this.groupBoxDBVerwaltung = new System.Windows.Forms.GroupBox();
            this.progressBarStatus = new System.Windows.Forms.ProgressBar();
            this.labelCompleteFolder = new System.Windows.Forms.Label();
            this.buttonCompleteFolder = new System.Windows.Forms.Button();
            this.buttonUDB = new System.Windows.Forms.Button();
            this.labelUpdateDB = new System.Windows.Forms.Label();
            this.tabPageSound = new System.Windows.Forms.TabPage();
            this.groupBoxSpecialSound = new System.Windows.Forms.GroupBox();
            this.checkBoxSDM = new System.Windows.Forms.CheckBox();
            this.checkBoxSurround = new System.Windows.Forms.CheckBox();
            this.buttonÄndern2 = new System.Windows.Forms.Button();
            this.radioButtonFMOD = new System.Windows.Forms.RadioButton();
            this.radioButtonH44z = new System.Windows.Forms.RadioButton();
            this.tabPageInstall = new System.Windows.Forms.TabPage();
            this.labelInstall = new System.Windows.Forms.Label();
            this.buttonInstall = new System.Windows.Forms.Button();
            this.tabPageSonstiges = new System.Windows.Forms.TabPage();
            this.groupBoxSprache = new System.Windows.Forms.GroupBox();
            this.buttonÄndernSprache = new System.Windows.Forms.Button();
            this.labelSprache = new System.Windows.Forms.Label();
            this.comboBoxSprache = new System.Windows.Forms.ComboBox();
            this.openFileDialogSongs = new System.Windows.Forms.OpenFileDialog();
            this.colorDialogBackground = new System.Windows.Forms.ColorDialog();
            this.folderBrowserDialogSongs = new System.Windows.Forms.FolderBrowserDialog();
            this.timerStatus = new System.Windows.Forms.Timer(this.components);
            this.tabControlMain.SuspendLayout();
            this.tabPageVS.SuspendLayout();
            this.splitContainerVS.Panel1.SuspendLayout();
            this.splitContainerVS.Panel2.SuspendLayout();
            this.splitContainerVS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarTransparency)).BeginInit();
            this.tabPageDB.SuspendLayout();
            this.groupBoxWartung.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.groupBoxDBVerwaltung.SuspendLayout();
            this.tabPageSound.SuspendLayout();
            this.groupBoxSpecialSound.SuspendLayout();
            this.tabPageInstall.SuspendLayout();
            this.tabPageSonstiges.SuspendLayout();
            this.groupBoxSprache.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlMain
            // 
            this.tabControlMain.Controls.Add(this.tabPageVS);
            this.tabControlMain.Controls.Add(this.tabPageDB);
            this.tabControlMain.Controls.Add(this.tabPageSound);
            this.tabControlMain.Controls.Add(this.tabPageInstall);
            this.tabControlMain.Controls.Add(this.tabPageSonstiges);
            this.tabControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlMain.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.tabControlMain.Location = new System.Drawing.Point(0, 0);
            this.tabControlMain.Multiline = true;
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.SelectedIndex = 0;
            this.tabControlMain.Size = new System.Drawing.Size(623, 504);
            this.tabControlMain.TabIndex = 0;
            // 
            // tabPageVS
            // 
            this.tabPageVS.Controls.Add(this.splitContainerVS);
            this.tabPageVS.Location = new System.Drawing.Point(4, 22);
            this.tabPageVS.Name = "tabPageVS";
            this.tabPageVS.Size = new System.Drawing.Size(615, 478);
            this.tabPageVS.TabIndex = 0;
            this.tabPageVS.Text = "Visual Settings";
            this.tabPageVS.UseVisualStyleBackColor = true;
            // 
            // splitContainerVS
            // 
            this.splitContainerVS.BackColor = System.Drawing.Color.Black;
            this.splitContainerVS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerVS.IsSplitterFixed = true;
            this.splitContainerVS.Location = new System.Drawing.Point(0, 0);
            this.splitContainerVS.Name = "splitContainerVS";
            // 
            // splitContainerVS.Panel1
            // 
            this.splitContainerVS.Panel1.BackColor = System.Drawing.Color.White;
            this.splitContainerVS.Panel1.Controls.Add(this.labelMenuColor);
            this.splitContainerVS.Panel1.Controls.Add(this.labelBackcolor);
            this.splitContainerVS.Panel1.Controls.Add(this.labelTransparency);
            // 
            // splitContainerVS.Panel2
            // 
            this.splitContainerVS.Panel2.BackColor = System.Drawing.Color.White;
            this.splitContainerVS.Panel2.Controls.Add(this.buttonMenuColorÄndern);
            this.splitContainerVS.Panel2.Controls.Add(this.textBoxMenuColor);
            this.splitContainerVS.Panel2.Controls.Add(this.textBoxColor);
            this.splitContainerVS.Panel2.Controls.Add(this.buttonÄndern);
            this.splitContainerVS.Panel2.Controls.Add(this.labelTransp);
            this.splitContainerVS.Panel2.Controls.Add(this.trackBarTransparency);
            this.splitContainerVS.Size = new System.Drawing.Size(615, 478);
            this.splitContainerVS.SplitterDistance = 158;
            this.splitContainerVS.TabIndex = 1;
            // 
            // labelMenuColor
            // 
            this.labelMenuColor.AutoSize = true;
            this.labelMenuColor.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMenuColor.Location = new System.Drawing.Point(8, 158);
            this.labelMenuColor.Name = "labelMenuColor";
            this.labelMenuColor.Size = new System.Drawing.Size(80, 17);
            this.labelMenuColor.TabIndex = 4;
            this.labelMenuColor.Text = "Menüfarbe:";
            // 
            // labelBackcolor
            // 
            this.labelBackcolor.AutoSize = true;
            this.labelBackcolor.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBackcolor.Location = new System.Drawing.Point(8, 132);
            this.labelBackcolor.Name = "labelBackcolor";
            this.labelBackcolor.Size = new System.Drawing.Size(124, 17);
            this.labelBackcolor.TabIndex = 2;
            this.labelBackcolor.Text = "Hintergrundfarbe: ";
            // 
            // labelTransparency
            // 
            this.labelTransparency.AutoSize = true;
            this.labelTransparency.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTransparency.Location = new System.Drawing.Point(8, 28);
            this.labelTransparency.Name = "labelTransparency";
            this.labelTransparency.Size = new System.Drawing.Size(116, 17);
            this.labelTransparency.TabIndex = 1;
            this.labelTransparency.Text = "Durchsichtigkeit: ";
            // 
            // buttonMenuColorÄndern
            // 
            this.buttonMenuColorÄndern.Location = new System.Drawing.Point(62, 155);
            this.buttonMenuColorÄndern.Name = "buttonMenuColorÄndern";
            this.buttonMenuColorÄndern.Size = new System.Drawing.Size(75, 23);
            this.buttonMenuColorÄndern.TabIndex = 5;
            this.buttonMenuColorÄndern.Text = "Ändern";
            this.buttonMenuColorÄndern.UseVisualStyleBackColor = true;
            this.buttonMenuColorÄndern.Click += new System.EventHandler(this.buttonMenuColorÄndern_Click);
            // 
            // textBoxMenuColor
            // 
            this.textBoxMenuColor.BackColor = System.Drawing.Color.Gray;
            this.textBoxMenuColor.Location = new System.Drawing.Point(24, 157);
            this.textBoxMenuColor.MaxLength = 3;
            this.textBoxMenuColor.Name = "textBoxMenuColor";
            this.textBoxMenuColor.ReadOnly = true;
            this.textBoxMenuColor.Size = new System.Drawing.Size(32, 20);
            this.textBoxMenuColor.TabIndex = 4;
            this.textBoxMenuColor.Tag = "Jetztige Hintergrundfareb des Menus";
            this.textBoxMenuColor.Text = "Now";
            // 
            // textBoxColor
            // 
            this.textBoxColor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.textBoxColor.Location = new System.Drawing.Point(24, 131);
            this.textBoxColor.MaxLength = 3;
            this.textBoxColor.Name = "textBoxColor";
            this.textBoxColor.ReadOnly = true;
            this.textBoxColor.Size = new System.Drawing.Size(32, 20);
            this.textBoxColor.TabIndex = 3;
            this.textBoxColor.Tag = "Jetztige Hintergrundfareb des Players";
            this.textBoxColor.Text = "Now";
            // 
            // buttonÄndern
            // 
            this.buttonÄndern.Location = new System.Drawing.Point(62, 129);
            this.buttonÄndern.Name = "buttonÄndern";
            this.buttonÄndern.Size = new System.Drawing.Size(75, 23);
            this.buttonÄndern.TabIndex = 2;
            this.buttonÄndern.Text = "Ändern";
            this.buttonÄndern.UseVisualStyleBackColor = true;
            this.buttonÄndern.Click += new System.EventHandler(this.buttonÄndern_Click);
            // 
            // labelTransp
            // 
            this.labelTransp.AutoSize = true;
            this.labelTransp.Location = new System.Drawing.Point(135, 64);
            this.labelTransp.Name = "labelTransp";
            this.labelTransp.Size = new System.Drawing.Size(156, 13);
            this.labelTransp.TabIndex = 1;
            this.labelTransp.Text = "Durchsichtig --------------- Sichtbar";
            // 
            // trackBarTransparency
            // 
            this.trackBarTransparency.Location = new System.Drawing.Point(24, 16);
            this.trackBarTransparency.Maximum = 100;
            this.trackBarTransparency.Name = "trackBarTransparency";
            this.trackBarTransparency.Size = new System.Drawing.Size(385, 45);
            this.trackBarTransparency.TabIndex = 0;
            this.trackBarTransparency.TickFrequency = 10;
            // 
            // tabPageDB
            // 
            this.tabPageDB.Controls.Add(this.groupBoxWartung);
            this.tabPageDB.Controls.Add(this.groupBoxDBVerwaltung);
            this.tabPageDB.Location = new System.Drawing.Point(4, 22);
            this.tabPageDB.Name = "tabPageDB";
            this.tabPageDB.Size = new System.Drawing.Size(615, 478);
            this.tabPageDB.TabIndex = 1;
            this.tabPageDB.Text = "Song Datenbank";
            this.tabPageDB.UseVisualStyleBackColor = true;
            // 
            // groupBoxWartung
            // 
            this.groupBoxWartung.Controls.Add(this.labelDataGrid);
            this.groupBoxWartung.Controls.Add(this.buttonDataGrid);
            this.groupBoxWartung.Controls.Add(this.labelClear);
            this.groupBoxWartung.Controls.Add(this.buttonClear);
            this.groupBoxWartung.Controls.Add(this.labelUpdate);
            this.groupBoxWartung.Controls.Add(this.buttonUpdate);
            this.groupBoxWartung.Controls.Add(this.statusStrip1);
            this.groupBoxWartung.Location = new System.Drawing.Point(8, 142);
            this.groupBoxWartung.Name = "groupBoxWartung";
            this.groupBoxWartung.Size = new System.Drawing.Size(599, 133);
            this.groupBoxWartung.TabIndex = 6;
            this.groupBoxWartung.TabStop = false;
            this.groupBoxWartung.Text = "Datenbank Wartung";
            // 
            // labelDataGrid
            // 
            this.labelDataGrid.AutoSize = true;
            this.labelDataGrid.Location = new System.Drawing.Point(135, 82);
            this.labelDataGrid.Name = "labelDataGrid";
            this.labelDataGrid.Size = new System.Drawing.Size(255, 13);
            this.labelDataGrid.TabIndex = 6;
            this.labelDataGrid.Text = "Die Datenbank in einem seperaten Fenster anzeigen";
            // 
            // buttonDataGrid
            // 
            this.buttonDataGrid.Location = new System.Drawing.Point(6, 77);
            this.buttonDataGrid.Name = "buttonDataGrid";
            this.buttonDataGrid.Size = new System.Drawing.Size(121, 23);
            this.buttonDataGrid.TabIndex = 5;
            this.buttonDataGrid.Text = "Anzeigen";
            this.buttonDataGrid.UseVisualStyleBackColor = true;
            this.buttonDataGrid.Click += new System.EventHandler(this.buttonDataGrid_Click);
            // 
            // labelClear
            // 
            this.labelClear.AutoSize = true;
            this.labelClear.Location = new System.Drawing.Point(135, 53);
            this.labelClear.Name = "labelClear";
            this.labelClear.Size = new System.Drawing.Size(160, 13);
            this.labelClear.TabIndex = 4;
            this.labelClear.Text = "Die komplette Datenbank leeren";
            // 
            // buttonClear
            // 
            this.buttonClear.Location = new System.Drawing.Point(6, 48);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(121, 23);
            this.buttonClear.TabIndex = 3;
            this.buttonClear.Text = "Leeren";
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // labelUpdate
            // 
            this.labelUpdate.AutoSize = true;
            this.labelUpdate.Location = new System.Drawing.Point(135, 24);
            this.labelUpdate.Name = "labelUpdate";
            this.labelUpdate.Size = new System.Drawing.Size(190, 13);
            this.labelUpdate.TabIndex = 2;
            this.labelUpdate.Text = "Die komplette Datenbank aktualisieren";
            // 
            // buttonUpdate
            // 
            this.buttonUpdate.Location = new System.Drawing.Point(6, 19);
            this.buttonUpdate.Name = "buttonUpdate";
            this.buttonUpdate.Size = new System.Drawing.Size(121, 23);
            this.buttonUpdate.TabIndex = 1;
            this.buttonUpdate.Text = "Update";
            this.buttonUpdate.UseVisualStyleBackColor = true;
            this.buttonUpdate.Click += new System.EventHandler(this.buttonUpdate_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelSongs,
            this.toolStripProgressBarUpdate});
            this.statusStrip1.Location = new System.Drawing.Point(3, 106);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(593, 24);
            this.statusStrip1.TabIndex = 0;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabelSongs
            // 
            this.toolStripStatusLabelSongs.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.toolStripStatusLabelSongs.Name = "toolStripStatusLabelSongs";
            this.toolStripStatusLabelSongs.Size = new System.Drawing.Size(54, 19);
            this.toolStripStatusLabelSongs.Text = "Songs: -";
            // 
            // toolStripProgressBarUpdate
            // 
            this.toolStripProgressBarUpdate.Name = "toolStripProgressBarUpdate";
            this.toolStripProgressBarUpdate.Size = new System.Drawing.Size(100, 18);
            this.toolStripProgressBarUpdate.Tag = "Datenbank wird upgedated.";
            // 
            // groupBoxDBVerwaltung
            // 
            this.groupBoxDBVerwaltung.Controls.Add(this.progressBarStatus);
            this.groupBoxDBVerwaltung.Controls.Add(this.labelCompleteFolder);
            this.groupBoxDBVerwaltung.Controls.Add(this.buttonCompleteFolder);
            this.groupBoxDBVerwaltung.Controls.Add(this.buttonUDB);
            this.groupBoxDBVerwaltung.Controls.Add(this.labelUpdateDB);
            this.groupBoxDBVerwaltung.Location = new System.Drawing.Point(8, 3);
            this.groupBoxDBVerwaltung.Name = "groupBoxDBVerwaltung";
            this.groupBoxDBVerwaltung.Size = new System.Drawing.Size(599, 133);
            this.groupBoxDBVerwaltung.TabIndex = 5;
            this.groupBoxDBVerwaltung.TabStop = false;
            this.groupBoxDBVerwaltung.Text = "Datenbank Verwalten";
            // 
            // progressBarStatus
            // 
            this.progressBarStatus.Location = new System.Drawing.Point(6, 90);
            this.progressBarStatus.Name = "progressBarStatus";
            this.progressBarStatus.Size = new System.Drawing.Size(574, 23);
            this.progressBarStatus.TabIndex = 4;
            // 
            // labelCompleteFolder
            // 
            this.labelCompleteFolder.AutoSize = true;
            this.labelCompleteFolder.Location = new System.Drawing.Point(135, 53);
            this.labelCompleteFolder.Name = "labelCompleteFolder";
            this.labelCompleteFolder.Size = new System.Drawing.Size(296, 13);
            this.labelCompleteFolder.TabIndex = 3;
            this.labelCompleteFolder.Text = "Gesamte Ordner/Ordnerstrukturen zur Datenbank hinzufügen";
            // 
            // buttonCompleteFolder
            // 
            this.buttonCompleteFolder.Location = new System.Drawing.Point(6, 48);
            this.buttonCompleteFolder.Name = "buttonCompleteFolder";
            this.buttonCompleteFolder.Size = new System.Drawing.Size(121, 23);
            this.buttonCompleteFolder.TabIndex = 2;
            this.buttonCompleteFolder.Text = "Ganze Ordner";
            this.buttonCompleteFolder.UseVisualStyleBackColor = true;
            this.buttonCompleteFolder.Click += new System.EventHandler(this.buttonCompleteFolder_Click);
            // 
            // buttonUDB
            // 
            this.buttonUDB.Location = new System.Drawing.Point(6, 19);
            this.buttonUDB.Name = "buttonUDB";
            this.buttonUDB.Size = new System.Drawing.Size(121, 23);
            this.buttonUDB.TabIndex = 0;
            this.buttonUDB.Text = "Einzelordner/Lieder";
            this.buttonUDB.UseVisualStyleBackColor = true;
            this.buttonUDB.Click += new System.EventHandler(this.buttonUDB_Click);
            // 
            // labelUpdateDB
            // 
            this.labelUpdateDB.AutoSize = true;
            this.labelUpdateDB.Location = new System.Drawing.Point(135, 24);
            this.labelUpdateDB.Name = "labelUpdateDB";
            this.labelUpdateDB.Size = new System.Drawing.Size(207, 13);
            this.labelUpdateDB.TabIndex = 1;
            this.labelUpdateDB.Text = "Einzelne Lieder zur Datenbank hinzufügen";
            // 
            // tabPageSound
            // 
            this.tabPageSound.Controls.Add(this.groupBoxSpecialSound);
            this.tabPageSound.Controls.Add(this.buttonÄndern2);
            this.tabPageSound.Controls.Add(this.radioButtonFMOD);
            this.tabPageSound.Controls.Add(this.radioButtonH44z);
            this.tabPageSound.Location = new System.Drawing.Point(4, 22);
            this.tabPageSound.Name = "tabPageSound";
            this.tabPageSound.Size = new System.Drawing.Size(615, 478);
            this.tabPageSound.TabIndex = 3;
            this.tabPageSound.Text = "Sound-Engine";
            this.tabPageSound.UseVisualStyleBackColor = true;
            // 
            // groupBoxSpecialSound
            // 
            this.groupBoxSpecialSound.Controls.Add(this.checkBoxSDM);
            this.groupBoxSpecialSound.Controls.Add(this.checkBoxSurround);
            this.groupBoxSpecialSound.Enabled = false;
            this.groupBoxSpecialSound.Location = new System.Drawing.Point(8, 87);
            this.groupBoxSpecialSound.Name = "groupBoxSpecialSound";
            this.groupBoxSpecialSound.Size = new System.Drawing.Size(601, 65);
            this.groupBoxSpecialSound.TabIndex = 4;
            this.groupBoxSpecialSound.TabStop = false;
            this.groupBoxSpecialSound.Text = "Special Settings";
            // 
            // checkBoxSDM
            // 
            this.checkBoxSDM.AutoSize = true;
            this.checkBoxSDM.Location = new System.Drawing.Point(14, 42);
            this.checkBoxSDM.Name = "checkBoxSDM";
            this.checkBoxSDM.Size = new System.Drawing.Size(104, 17);
            this.checkBoxSDM.TabIndex = 1;
            this.checkBoxSDM.Text = "Stereo downmix.";
            this.checkBoxSDM.UseVisualStyleBackColor = true;
            // 
            // checkBoxSurround
            // 
            this.checkBoxSurround.AutoSize = true;
            this.checkBoxSurround.Location = new System.Drawing.Point(14, 19);
            this.checkBoxSurround.Name = "checkBoxSurround";
            this.checkBoxSurround.Size = new System.Drawing.Size(224, 17);
            this.checkBoxSurround.TabIndex = 0;
            this.checkBoxSurround.Text = "Surround Sound Unterstützung aktivieren.";
            this.checkBoxSurround.UseVisualStyleBackColor = true;
            // 
            // buttonÄndern2
            // 
            this.buttonÄndern2.Location = new System.Drawing.Point(22, 58);
            this.buttonÄndern2.Name = "buttonÄndern2";
            this.buttonÄndern2.Size = new System.Drawing.Size(75, 23);
            this.buttonÄndern2.TabIndex = 3;
            this.buttonÄndern2.Text = "Ändern";
            this.buttonÄndern2.UseVisualStyleBackColor = true;
            this.buttonÄndern2.Click += new System.EventHandler(this.buttonÄndern2_Click);
            // 
            // radioButtonFMOD
            // 
            this.radioButtonFMOD.AutoSize = true;
            this.radioButtonFMOD.Checked = true;
            this.radioButtonFMOD.Location = new System.Drawing.Point(22, 35);
            this.radioButtonFMOD.Name = "radioButtonFMOD";
            this.radioButtonFMOD.Size = new System.Drawing.Size(572, 17);
            this.radioButtonFMOD.TabIndex = 1;
            this.radioButtonFMOD.TabStop = true;
            this.radioButtonFMOD.Text = "FMOD CFL-Engine. Etwas längere Ladezeiten und mehr RAM-Verbrauch, aber keine Beanspruchung der Festplatte.";
            this.radioButtonFMOD.UseVisualStyleBackColor = true;
            // 
            // radioButtonH44z
            // 
            this.radioButtonH44z.AutoSize = true;
            this.radioButtonH44z.Location = new System.Drawing.Point(22, 12);
            this.radioButtonH44z.Name = "radioButtonH44z";
            this.radioButtonH44z.Size = new System.Drawing.Size(587, 17);
            this.radioButtonH44z.TabIndex = 0;
            this.radioButtonH44z.Tag = "Eine, speziell für Realtime Sound Streaming (RTSS) angepasste, Audiobibliothek!";
            this.radioButtonH44z.Text = "H44z RTSS Streaming Engine. Nur für schnelle Festplatten geeignet, da es sonst zu hängendem Sound kommen kann!";
            this.radioButtonH44z.UseVisualStyleBackColor = true;
            // 
            // tabPageInstall
            // 
            this.tabPageInstall.Controls.Add(this.labelInstall);
            this.tabPageInstall.Controls.Add(this.buttonInstall);
            this.tabPageInstall.Location = new System.Drawing.Point(4, 22);
            this.tabPageInstall.Name = "tabPageInstall";
            this.tabPageInstall.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageInstall.Size = new System.Drawing.Size(615, 478);
            this.tabPageInstall.TabIndex = 2;
            this.tabPageInstall.Text = "Installieren";
            this.tabPageInstall.UseVisualStyleBackColor = true;
            // 
            // labelInstall
            // 
            this.labelInstall.AutoSize = true;
            this.labelInstall.Location = new System.Drawing.Point(99, 11);
            this.labelInstall.Name = "labelInstall";
            this.labelInstall.Size = new System.Drawing.Size(283, 13);
            this.labelInstall.TabIndex = 1;
            this.labelInstall.Text = "Um File Associations zu installieren drücken sie den Button";
            // 
            // buttonInstall
            // 
            this.buttonInstall.Location = new System.Drawing.Point(8, 6);
            this.buttonInstall.Name = "buttonInstall";
            this.buttonInstall.Size = new System.Drawing.Size(75, 23);
            this.buttonInstall.TabIndex = 0;
            this.buttonInstall.Text = "Installieren";
            this.buttonInstall.UseVisualStyleBackColor = true;
            this.buttonInstall.Click += new System.EventHandler(this.buttonInstall_Click);
            // 
            // tabPageSonstiges
            // 
            this.tabPageSonstiges.Controls.Add(this.groupBoxSprache);
            this.tabPageSonstiges.Location = new System.Drawing.Point(4, 22);
            this.tabPageSonstiges.Name = "tabPageSonstiges";
            this.tabPageSonstiges.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSonstiges.Size = new System.Drawing.Size(615, 478);
            this.tabPageSonstiges.TabIndex = 4;
            this.tabPageSonstiges.Text = "Sonstiges";
            this.tabPageSonstiges.UseVisualStyleBackColor = true;
            // 
            // groupBoxSprache
            // 
            this.groupBoxSprache.Controls.Add(this.buttonÄndernSprache);
            this.groupBoxSprache.Controls.Add(this.labelSprache);
            this.groupBoxSprache.Controls.Add(this.comboBoxSprache);
            this.groupBoxSprache.Location = new System.Drawing.Point(6, 6);
            this.groupBoxSprache.Name = "groupBoxSprache";
            this.groupBoxSprache.Size = new System.Drawing.Size(603, 76);
            this.groupBoxSprache.TabIndex = 1;
            this.groupBoxSprache.TabStop = false;
            this.groupBoxSprache.Text = "Sprache";
            // 
            // buttonÄndernSprache
            // 
            this.buttonÄndernSprache.Location = new System.Drawing.Point(6, 46);
            this.buttonÄndernSprache.Name = "buttonÄndernSprache";
            this.buttonÄndernSprache.Size = new System.Drawing.Size(121, 23);
            this.buttonÄndernSprache.TabIndex = 2;
            this.buttonÄndernSprache.Text = "Ändern";
            this.buttonÄndernSprache.UseVisualStyleBackColor = true;
            this.buttonÄndernSprache.Click += new System.EventHandler(this.buttonÄndernSprache_Click);
            // 
            // labelSprache
            // 
            this.labelSprache.AutoSize = true;
            this.labelSprache.Location = new System.Drawing.Point(133, 22);
            this.labelSprache.Name = "labelSprache";
            this.labelSprache.Size = new System.Drawing.Size(152, 13);
            this.labelSprache.TabIndex = 1;
            this.labelSprache.Text = "Ändert die Sprache von X-Play";
            // 
            // comboBoxSprache
            // 
            this.comboBoxSprache.FormattingEnabled = true;
            this.comboBoxSprache.Items.AddRange(new object[] {
            "Deutsch",
            "English"});
            this.comboBoxSprache.Location = new System.Drawing.Point(6, 19);
            this.comboBoxSprache.Name = "comboBoxSprache";
            this.comboBoxSprache.Size = new System.Drawing.Size(121, 21);
            this.comboBoxSprache.TabIndex = 0;
            this.comboBoxSprache.Text = "Deutsch";
            // 
            // openFileDialogSongs
            // 
            this.openFileDialogSongs.DereferenceLinks = false;
            this.openFileDialogSongs.Filter = "Music Files|*.mp3;*.wav;*.wma;*.flac";
            this.openFileDialogSongs.InitialDirectory = "%%HOMEPATH%%\\\\Music";
            this.openFileDialogSongs.Multiselect = true;
            this.openFileDialogSongs.ReadOnlyChecked = true;
            this.openFileDialogSongs.Title = "Wähle Lieder aus...";
            // 
            // folderBrowserDialogSongs
            // 
            this.folderBrowserDialogSongs.RootFolder = System.Environment.SpecialFolder.MyComputer;
            this.folderBrowserDialogSongs.ShowNewFolderButton = false;
            // 
            // timerStatus
            // 
            this.timerStatus.Tick += new System.EventHandler(this.timerStatus_Tick);
            // 
            // FormSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(623, 504);
            this.Controls.Add(this.tabControlMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormSettings";
            this.Text = "X-Play™    -    Settings";
            this.tabControlMain.ResumeLayout(false);
            this.tabPageVS.ResumeLayout(false);
            this.splitContainerVS.Panel1.ResumeLayout(false);
            this.splitContainerVS.Panel1.PerformLayout();
            this.splitContainerVS.Panel2.ResumeLayout(false);
            this.splitContainerVS.Panel2.PerformLayout();
            this.splitContainerVS.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarTransparency)).EndInit();
            this.tabPageDB.ResumeLayout(false);
            this.groupBoxWartung.ResumeLayout(false);
            this.groupBoxWartung.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.groupBoxDBVerwaltung.ResumeLayout(false);
            this.groupBoxDBVerwaltung.PerformLayout();
            this.tabPageSound.ResumeLayout(false);
            this.tabPageSound.PerformLayout();
            this.groupBoxSpecialSound.ResumeLayout(false);
            this.groupBoxSpecialSound.PerformLayout();
            this.tabPageInstall.ResumeLayout(false);
            this.tabPageInstall.PerformLayout();
            this.tabPageSonstiges.ResumeLayout(false);
            this.groupBoxSprache.ResumeLayout(false);
            this.groupBoxSprache.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
