/*
 * Drives X-Play's forms through the test helpers. Each test starts in a new working directory from
 * TestEnv.NewWorkDir and builds FormMain or FormSettings. It then reads or sets their private
 * controls and fields through Priv, or invokes their handlers by name. Settings tests write
 * through one form or through SettingsManager, then check the effect on a form built afterwards,
 * so a setting is observed only by a new instance. Message boxes raised during a call are closed
 * by Boxes.Dismiss, and tests count the collection it returns.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using PriveLio.Audio;
using PriveLio.Messenger;
using SelbeTia;
using Xunit;

namespace XPlay.Tests
{
    /// <summary>X-Play's start, its settings screens, the install button and the messenger hook.</summary>
    public class AppTests
    {
        /// <summary>
        /// Nothing is written to config.conf first, so this test sees the captions and colours the
        /// new working directory starts with.
        /// </summary>
        [Fact]
        public void StartShowsCaptionsAndColoursOfTheShippedFilesAndClosesTheSplash()
        {
            TestEnv.NewWorkDir();
            using (FormMain main = new FormMain())
            {
                // The captions must match exactly, including the spelling "Previos".
                Assert.Equal("Zeit", Priv.Get<Label>(main, "labelCurrTime").Text);
                Assert.Equal("Menü", Priv.Get<ToolStripMenuItem>(main, "menüToolStripMenuItem").Text);
                Assert.Equal("Previos", Priv.Get<ToolStripMenuItem>(main, "previousToolStripMenuItem").Text);
                // 128, 64, 0 is the value stored as "128 064 000" under UserBackGroundColor in a
                // new config.conf, as the SettingsManager test further down checks.
                Assert.Equal(Color.FromArgb(128, 64, 0), Priv.Get<ListBox>(main, "listBoxSongs").BackColor);
                Assert.Equal(Color.FromArgb(105, 105, 105), Priv.Get<Panel>(main, "panelUnderground").BackColor);
                // oThread must finish within 2000 ms before OpenForms is searched for a
                // FormSplash. Join returns false on timeout, which fails the test instead of
                // hanging it.
                Assert.True(Priv.Get<Thread>(main, "oThread").Join(2000));
                Assert.Empty(Application.OpenForms.OfType<FormSplash>());
            }
        }

        [Fact]
        public void StartTakesColoursWithoutLeadingZeros()
        {
            TestEnv.NewWorkDir();
            PriveLio.SettingsManager config = new PriveLio.SettingsManager("config.conf");
            // Components are space-separated decimals. "0 64 128" has no zero padding, unlike "128
            // 064 000", and must still give (0, 64, 128).
            config.SetValue("UserBackGroundColor", "0 64 128");
            config.SetValue("UserMenuColor", "5 5 5");
            using (FormMain main = new FormMain())
            {
                Assert.Equal(Color.FromArgb(0, 64, 128), Priv.Get<ListBox>(main, "listBoxSongs").BackColor);
                Assert.Equal(Color.FromArgb(5, 5, 5), Priv.Get<Panel>(main, "panelUnderground").BackColor);
            }
            // FormSettings reads UserMenuColor too and shows it as the background of its menu
            // colour box.
            using (FormSettings settings = new FormSettings())
                Assert.Equal(Color.FromArgb(5, 5, 5), Priv.Get<TextBox>(settings, "textBoxMenuColor").BackColor);
        }

        [Fact]
        public void VisualSettingsAreWhatFormMainApplies()
        {
            TestEnv.NewWorkDir();
            using (FormSettings settings = new FormSettings())
            {
                // These take the padded three-digit form; "000" must come out as 0.
                settings.WriteColor("010 020 030");
                settings.WriteMenuColor("200 100 000");
                // Setting Value directly clicks nothing. GetTransparency reads the 80 back, and
                // the next FormMain must show it as Opacity 0.8, that is 80 / 100, compared to two
                // decimals.
                Priv.Get<TrackBar>(settings, "trackBarTransparency").Value = 80;
                Assert.Equal(80, settings.GetTransparency());
            }
            using (FormMain main = new FormMain())
            {
                // The background colour reaches the tree view as well as the song list checked in
                // the test above.
                Assert.Equal(Color.FromArgb(10, 20, 30), Priv.Get<TreeView>(main, "treeViewInterpreten").BackColor);
                Assert.Equal(Color.FromArgb(200, 100, 0), Priv.Get<Panel>(main, "panelUnderground").BackColor);
                Assert.Equal(0.8, main.Opacity, 2);
            }
        }

        [Fact]
        public void EngineAndLanguageChoicesAreSavedAndTakenAtTheNextStart()
        {
            TestEnv.NewWorkDir();
            using (FormSettings settings = new FormSettings())
            {
                // This radio button is the choice that ReadEngineMode later returns as 1 and that
                // FmodKlasse holds in iMode.
                Priv.Get<RadioButton>(settings, "radioButtonH44z").Checked = true;
                // Saving the engine choice shows exactly one message box.
                Assert.Single(Boxes.Dismiss(() => Priv.Click(settings, "buttonÄndern2_Click")));
                Priv.Get<ComboBox>(settings, "comboBoxSprache").Text = "English";
                Priv.Click(settings, "buttonÄndernSprache_Click");
            }
            using (FormSettings settings = new FormSettings())
            {
                Assert.Equal(1, settings.ReadEngineMode());
                Assert.True(Priv.Get<RadioButton>(settings, "radioButtonH44z").Checked);
                // The settings form itself switches its captions once English is saved.
                Assert.Equal("Language", Priv.Get<GroupBox>(settings, "groupBoxSprache").Text);
            }
            using (FormMain main = new FormMain())
            {
                Assert.Equal("Time", Priv.Get<Label>(main, "labelCurrTime").Text);
                Assert.Equal(1, Priv.Get<int>(Priv.Get<FmodKlasse>(main, "oPlayer"), "iMode"));
            }
        }

        [Fact]
        public void InstallRegistersTheMp3AssociationAndLogsIt()
        {
            TestEnv.NewWorkDir();
            using (FormSettings settings = new FormSettings())
            {
                // The install handler writes under HKEY_CLASSES_ROOT and logs to logs/install.log
                // in the working directory.
                Priv.Click(settings, "buttonInstall_Click");
            }
            // The clicked file is quoted, so a path with spaces arrives as one argument.
            string command = "\"" + Application.StartupPath + "\\X-Play.exe\" \"%1\"";
            Assert.Equal(command, Registry.GetValue(@"HKEY_CLASSES_ROOT\X-Play.MP3\shell\open\command", "", null));
            Assert.Equal(command, Registry.GetValue(@"HKEY_CLASSES_ROOT\X-Play.MP3\shell\play\command", "", null));
            // The .mp3 key's default value names the X-Play.MP3 class, whose open and play verbs
            // are checked above.
            Assert.Equal("X-Play.MP3", Registry.GetValue(@"HKEY_CLASSES_ROOT\.mp3", "", null));
            Assert.Contains("CreateRegkeys(): .mp3 --- Done", File.ReadAllText(Path.Combine("logs", "install.log")));
        }

        [Fact]
        public void PauseTurnsOrangeAndStopAndExitReachTheMessengerHook()
        {
            string dir = TestEnv.NewWorkDir();
            // This form is not in a using block because the exit handler disposes it, which the
            // test checks.
            FormMain main = new FormMain();
            main.Show();
            // PlaySong takes the song from sOpenedSong, which is set here to a new MP3 in the work
            // directory.
            Priv.Set(main, "sOpenedSong", Media.Mp3(Path.Combine(dir, "a.mp3"), "Artist", "Title", "Album", 5));
            Priv.Call(main, "PlaySong");
            // A click on the seek bar holds the mouse; under Mono it does not always focus the bar.
            TrackBar seekBar = Priv.Get<TrackBar>(main, "trackBarCurrPos");
            seekBar.Value = 3;
            seekBar.Capture = true;
            Priv.Click(main, "trackBarCurrPos_Scroll");
            seekBar.Capture = false;
            // The player's clock keeps running after the seek, so the position is allowed to
            // exceed 3000 ms. It may not go past the end, where a PlaybackClock stops.
            Assert.InRange(Priv.Get<FmodKlasse>(main, "oPlayer").GetCurrentPosition(), 3000, 5000);
            Button pause = Priv.Get<Button>(main, "buttonPause");
            // Each click toggles pause. Orange marks the paused state, and the second click must
            // remove the colour again.
            Priv.Click(main, "buttonPause_Click");
            Assert.Equal(Color.Orange, pause.BackColor);
            Priv.Click(main, "buttonPause_Click");
            Assert.NotEqual(Color.Orange, pause.BackColor);
            Priv.Click(main, "buttonStop_Click");
            // Stopping clears the now-playing label to the bare separator of "artist - title".
            Assert.Equal(" - ", Priv.Get<Label>(main, "labelCurrPlaying").Text);
            Priv.Click(main, "exitToolStripMenuItem_Click");
            Assert.True(main.IsDisposed);
            // Exit both disposes the form and hides the tray icon.
            Assert.False(Priv.Get<NotifyIcon>(main, "notifyIconMain").Visible);
            // These ClassMSN calls are made after the form is gone and only have to return without
            // throwing.
            new ClassMSN().SetMessengerTrack("Artist", "Title");
            new ClassMSN().CleanStatus();
        }
        [Fact]
        public void AFileDroppedOnTheTopPanelPlays()
        {
            string dir = TestEnv.NewWorkDir();
            using (FormMain main = new FormMain())
            {
                DataObject data = new DataObject(DataFormats.FileDrop, new[] { Media.Mp3(Path.Combine(dir, "d.mp3"), "Drop", "Song", "Album", 3) });
                // The handler is called directly with a FileDrop holding one path, so no real drag
                // takes place.
                Priv.Call(main, "splitContainerMain_Panel1_DragDrop", main, new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
                // The label is built from the dropped file's artist and title tags.
                Assert.Equal("Drop - Song", Priv.Get<Label>(main, "labelCurrPlaying").Text);
                Priv.Click(main, "buttonStop_Click");
            }
        }

        [Fact]
        public void SettingsMatchOnlyTheWholeName()
        {
            TestEnv.NewWorkDir();
            // Each line reads "Name = value~". "ImageLeave" is also the tail of
            // "BackgroundImageLeave", so a match on the end of a name would return back.png.
            File.WriteAllText("a.skin", "BackgroundImageLeave = back.png~\nImageLeave = leave.png~\nUserBackGroundColor = 128 064 000~\n");
            PriveLio.SettingsManager skin = new PriveLio.SettingsManager("a.skin");
            Assert.Equal("leave.png", skin.GetValue("ImageLeave"));
            // "Color" is the tail of "UserBackGroundColor". Setting it must add its own entry and
            // leave the colour untouched, as the next two assertions check.
            skin.SetValue("Color", "red");
            Assert.Equal("red", skin.GetValue("Color"));
            Assert.Equal("128 064 000", skin.GetValue("UserBackGroundColor"));
        }

        [Fact]
        public void SavingASettingKeepsTheOthersWhenTheFileIsLockedOrLong()
        {
            TestEnv.NewWorkDir();
            PriveLio.SettingsManager config = new PriveLio.SettingsManager("config.conf");
            // While this stream is open, other handles may only write. A save that has to read the
            // file first cannot, and the stored values must survive the failed save.
            using (new FileStream("config.conf", FileMode.Open, FileAccess.Read, FileShare.Write))
            {
                config.SetValue("UserLanguage", "English");
            }
            Assert.Equal("128 064 000", config.GetValue("UserBackGroundColor"));
            // A save writes 1000 lines; a RootDir line added at the end makes 1001.
            config.SetValue("UserLanguage", "English");
            File.AppendAllText("config.conf", "RootDir = /music~\n");
            // This save must carry the appended line along rather than cut the file back to 1000
            // lines.
            config.SetValue("UserOpacity", "80");
            Assert.Equal("/music", config.GetValue("RootDir"));
            Assert.Equal("English", config.GetValue("UserLanguage"));
        }
    }
}
