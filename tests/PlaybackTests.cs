/*
 * Drives the audio players FmodKlasse and BassKlasse, and FormMain's song list, against short
 * silent MP3 files that Media.Mp3 writes into a fresh working folder. Each player runs InitialBass
 * before Play. The tests sleep and then read back playing state, volume, duration, position,
 * pause, seeking, repeats and the end of a song. FmodKlasse works in milliseconds, while
 * BassKlasse's duration and position are whole seconds.
 */
using System.IO;
using System.Threading;
using System.Windows.Forms;
using PriveLio.Audio;
using SelbeTia;
using Un4seen.Bass;
using Xunit;

namespace XPlay.Tests
{
    /// <summary>Playback through FmodKlasse, BassKlasse and FormMain, on the silent stand-in engines.</summary>
    public class PlaybackTests
    {
        [Fact]
        public void FmodPlaysHoldsWhilePausedSeeksAndEndsAtTheLength()
        {
            string dir = TestEnv.NewWorkDir();
            FmodKlasse player = new FmodKlasse();
            player.InitialBass();
            // 1.5 s gives ceil(1.5 × 128000 / 8 / 417) = 58 frames, about 1.51 s, hence the window
            // of 1450 to 1550 ms.
            player.Play(Media.Mp3(Path.Combine(dir, "a.mp3"), "Artist", "Title", "Album", 1.5));
            player.SetLautstärke(40);
            Assert.True(player.IsPlaying());
            Assert.Equal(40, player.GetVolume());
            int duration = player.GetDuration();
            Assert.InRange(duration, 1450, 1550);
            Thread.Sleep(200);
            Assert.InRange(player.GetCurrentPosition(), 150, 1000);

            // Pause toggles: the first call pauses and holds the position, and the second call
            // below resumes.
            player.Pause();
            Assert.False(player.IsPlaying());
            int held = player.GetCurrentPosition();
            Thread.Sleep(100);
            Assert.Equal(held, player.GetCurrentPosition());
            player.Pause();
            Assert.True(player.IsPlaying());

            // Seeking to 100 ms before the end means the song has finished after 250 ms, and
            // without a repeat count playback stops.
            player.SetCurrentposition(duration - 100);
            Assert.InRange(player.GetCurrentPosition(), duration - 100, duration);
            Thread.Sleep(250);
            Assert.False(player.IsPlaying());
        }

        [Fact]
        public void FmodLoopStartsOverUntilStopped()
        {
            string dir = TestEnv.NewWorkDir();
            FmodKlasse player = new FmodKlasse();
            player.InitialBass();
            // The second argument counts repeats: with 1 the song starts over once at its end, and
            // the next test shows it stopping at the second end.
            player.Play(Media.Mp3(Path.Combine(dir, "a.mp3"), "Artist", "Title", "Album", 1), 1);
            int duration = player.GetDuration();
            player.SetCurrentposition(duration - 100);
            Thread.Sleep(250);
            Assert.True(player.IsPlaying());
            // An upper bound below the seek point shows the position went back to the start rather
            // than staying near the end.
            Assert.InRange(player.GetCurrentPosition(), 0, duration - 101);
            player.Stop();
            Assert.False(player.IsPlaying());
        }

        [Fact]
        public void FmodLoopsAsOftenAsAskedLoadedOrStreamed()
        {
            string file = Media.Mp3(Path.Combine(TestEnv.NewWorkDir(), "a.mp3"), "Artist", "Title", "Album", 1);
            foreach (int mode in new[] { 2, 1 })
            {
                FmodKlasse player = new FmodKlasse();
                player.SetEngineMode(mode);
                player.InitialBass();
                player.Play(file, 1);
                for (int i = 0; i < 2; i++)
                {
                    player.SetCurrentposition(player.GetDuration() - 100);
                    Thread.Sleep(250);
                    // After the first end the song still plays because of its one repeat; after
                    // the second end it has stopped.
                    Assert.Equal(i == 0, player.IsPlaying());
                }
            }
        }

        [Fact]
        public void FmodLetsGoOfEachSongForTheNext()
        {
            string dir = TestEnv.NewWorkDir();
            string[] files = { Media.Mp3(Path.Combine(dir, "a.mp3"), "A", "A", "A", 1), Media.Mp3(Path.Combine(dir, "b.mp3"), "B", "B", "B", 1),
                Media.Mp3(Path.Combine(dir, "c.mp3"), "C", "C", "C", 1) };
            FmodKlasse player = new FmodKlasse();
            player.SetEngineMode(1);
            player.InitialBass();
            player.Play(files[0]);
            player.Play(files[1]);
            player.InitialBass();
            player.Play(files[2]);
            player.Stop();
            // Opening with FileShare.None throws IOException while any handle on the file is still
            // open, so this shows the player let go of every song, including across the second
            // InitialBass.
            foreach (string file in files)
                File.Open(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
        }

        [Fact]
        public void BassKeepsTheVolumeForEachSongAndChangesTheSpeed()
        {
            string dir = TestEnv.NewWorkDir();
            BassKlasse player = new BassKlasse();
            player.InitialBass();
            player.SetLautstärke(75);
            foreach (string name in new[] { "a.mp3", "b.mp3" })
            {
                player.Play(Media.Mp3(Path.Combine(dir, name), "Artist", "Title", "Album", 10));
                float volume = 0;
                // Reads the volume straight from the BASS channel in the private field stream;
                // BASS keeps it between 0 and 1, so it is scaled by 100 and rounded.
                Bass.BASS_ChannelGetAttribute(Priv.Get<int>(player, "stream"), BASSAttribute.BASS_ATTRIB_VOL, ref volume);
                Assert.Equal(new[] { 75, 75 }, new[] { player.GetVolume(), (int)System.Math.Round(volume * 100) });
            }
            // Speed is given as a sample rate, four times the files' 44100 Hz, so 600 ms play
            // about 2.4 s of the song.
            player.SetCurrentSpeed(4 * 44100);
            Thread.Sleep(600);
            Assert.InRange(player.GetCurrentPosition(), 2, 10);
        }

        [Fact]
        public void BassPlaysReadsTheTagsPausesSeeksAndStops()
        {
            string dir = TestEnv.NewWorkDir();
            BassKlasse player = new BassKlasse();
            player.InitialBass();
            player.Play(Media.Mp3(Path.Combine(dir, "a.mp3"), "Artist", "Title", "Album", 1.5));
            Assert.True(player.IsPlaying());
            // The 1.5 s file reports 1 because BassKlasse counts whole seconds.
            Assert.Equal(1, player.GetDuration());
            Assert.Equal(new[] { "Artist", "Title", "Album" }, new[] { player.tags.artist, player.tags.title, player.tags.album });
            player.Pause();
            Assert.False(player.IsPlaying());
            player.Pause();
            Assert.True(player.IsPlaying());
            player.SetCurrentposition(1);
            Assert.Equal(1, player.GetCurrentPosition());
            player.Stop();
            Assert.False(player.IsPlaying());
        }

        [Fact]
        public void AMissingFileThrowsNothingAndNothingPlays()
        {
            string missing = Path.Combine(TestEnv.NewWorkDir(), "fehlt.mp3");
            FmodKlasse fmod = new FmodKlasse();
            fmod.InitialBass();
            // Play on a file that does not exist returns without throwing.
            fmod.Play(missing);
            Assert.False(fmod.IsPlaying());
            BassKlasse bass = new BassKlasse();
            bass.InitialBass();
            bass.Play(missing);
            Assert.False(bass.IsPlaying());
        }

        [Fact]
        public void WhenASongEndsTheNextOfTheListPlays()
        {
            string dir = TestEnv.NewWorkDir();
            // 0.3 s gives ceil(0.3 × 16000 / 417) = 12 frames, about 0.31 s, so the song has ended
            // by the 400 ms wait below.
            string[] files = { Media.Mp3(Path.Combine(dir, "a.mp3"), "Band", "Eins", "Album", 0.3),
                Media.Mp3(Path.Combine(dir, "b.mp3"), "Band", "Zwei", "Album", 1) };
            using (FormSettings settings = new FormSettings())
                Priv.Call(settings, "WriteSongs", (object)files);
            using (FormMain main = new FormMain())
            {
                TreeView tree = Priv.Get<TreeView>(main, "treeViewInterpreten");
                Priv.Call(main, "treeViewInterpreten_NodeMouseClick", tree, new TreeNodeMouseClickEventArgs(tree.Nodes[0], MouseButtons.Left, 1, 0, 0));
                ListBox songs = Priv.Get<ListBox>(main, "listBoxSongs");
                songs.SetSelected(0, true);
                Priv.Click(main, "listBoxSongs_DoubleClick");
                Assert.Equal("Band - Eins", Priv.Get<Label>(main, "labelCurrPlaying").Text);
                // No message loop runs, so the timer handler is called by hand once the first song
                // has ended, and that tick starts the second.
                Thread.Sleep(400);
                Priv.Click(main, "timer1000msUpdateTime_Tick");
                Assert.Equal("Band - Zwei", Priv.Get<Label>(main, "labelCurrPlaying").Text);
                Assert.True(Priv.Get<FmodKlasse>(main, "oPlayer").IsPlaying());
            }
        }
    }
}
