// Stand-in for BASS.NET (Bass.Net.dll and bass.dll), namespace Un4seen.Bass, as BassKlasse and
// FormMain call it. Lengths come from the file itself through TagLibSharp; the output device is
// silent, and a stream's time runs on SoundStub.PlaybackClock.

using System;
using System.Collections.Generic;
using SoundStub;

namespace Un4seen.Bass
{
    #region Enums
    [Flags]
    public enum BASSInit
    {
        BASS_DEVICE_DEFAULT = 0
    }

    [Flags]
    public enum BASSFlag
    {
        BASS_DEFAULT = 0
    }

    public enum BASSAttribute
    {
        BASS_ATTRIB_FREQ = 1,
        BASS_ATTRIB_VOL = 2,
        BASS_ATTRIB_MUSIC_SPEED = 0x103
    }

    public enum BASSActive
    {
        BASS_ACTIVE_STOPPED = 0,
        BASS_ACTIVE_PLAYING = 1,
        BASS_ACTIVE_PAUSED = 3
    }
    #endregion

    public static class BassNet
    {
        /// <summary>Registers nothing: the stand-in needs no key.</summary>
        public static void Registration(string email, string registrationKey)
        {
        }
    }

    /// <summary>
    /// Streams are decoded as 16-bit samples, so their byte lengths and positions are
    /// rate * channels * 2 per second.
    /// </summary>
    public static class Bass
    {
        internal class Stream
        {
            public string File;
            public PlaybackClock Clock;
            public int BytesPerSecond;
            public int BytesPerFrame;
            public float Volume = 1;
        }

        internal static readonly Dictionary<int, Stream> Streams = new Dictionary<int, Stream>();
        private static int iLastHandle;

        /// <summary>No codec plugin can be loaded here, so none is: null as for an empty folder.</summary>
        public static Dictionary<int, string> BASS_PluginLoadDirectory(string dir)
        {
            return null;
        }

        public static bool BASS_Init(int device, int freq, BASSInit flags, IntPtr win, Guid? clsid)
        {
            return true;
        }

        /// <summary>Frees every stream with the device.</summary>
        public static bool BASS_Free()
        {
            Streams.Clear();
            return true;
        }

        /// <summary>A file TagLibSharp can't open gives the handle 0.</summary>
        public static int BASS_StreamCreateFile(string file, long offset, long length, BASSFlag flags)
        {
            Stream oStream = new Stream();
            try
            {
                using (TagLib.File oFile = TagLib.File.Create(file))
                {
                    oStream.Clock = new PlaybackClock(oFile.Properties.Duration.TotalSeconds);
                    oStream.BytesPerFrame = oFile.Properties.AudioChannels * 2;
                    oStream.BytesPerSecond = oFile.Properties.AudioSampleRate * oStream.BytesPerFrame;
                }
            }
            catch (Exception)
            {
                return 0;
            }
            oStream.File = file;
            Streams[++iLastHandle] = oStream;
            return iLastHandle;
        }

        public static bool BASS_StreamFree(int handle)
        {
            Stream oStream;
            if (!Streams.TryGetValue(handle, out oStream))
                return false;
            oStream.Clock.Stop();
            return Streams.Remove(handle);
        }

        public static bool BASS_ChannelPlay(int handle, bool restart)
        {
            Stream oStream;
            if (!Streams.TryGetValue(handle, out oStream))
                return false;
            if (restart)
                oStream.Clock.Position = 0;
            oStream.Clock.Play();
            return true;
        }

        public static bool BASS_ChannelPause(int handle)
        {
            Stream oStream;
            if (!Streams.TryGetValue(handle, out oStream) || !oStream.Clock.Running)
                return false;
            oStream.Clock.Pause(true);
            return true;
        }

        public static bool BASS_ChannelStop(int handle)
        {
            Stream oStream;
            if (!Streams.TryGetValue(handle, out oStream))
                return false;
            oStream.Clock.Stop();
            return true;
        }

        public static BASSActive BASS_ChannelIsActive(int handle)
        {
            Stream oStream;
            if (!Streams.TryGetValue(handle, out oStream) || oStream.Clock.Stopped)
                return BASSActive.BASS_ACTIVE_STOPPED;
            return oStream.Clock.Paused ? BASSActive.BASS_ACTIVE_PAUSED : BASSActive.BASS_ACTIVE_PLAYING;
        }

        public static long BASS_ChannelGetLength(int handle)
        {
            Stream oStream;
            if (!Streams.TryGetValue(handle, out oStream))
                return -1;
            return ToBytes(oStream, oStream.Clock.Length);
        }

        public static long BASS_ChannelGetPosition(int handle)
        {
            Stream oStream;
            if (!Streams.TryGetValue(handle, out oStream))
                return -1;
            return ToBytes(oStream, oStream.Clock.Position);
        }

        /// <summary>Seconds; past the end gives false.</summary>
        public static bool BASS_ChannelSetPosition(int handle, double seconds)
        {
            Stream oStream;
            if (!Streams.TryGetValue(handle, out oStream) || seconds > oStream.Clock.Length)
                return false;
            oStream.Clock.Position = seconds;
            return true;
        }

        public static double BASS_ChannelBytes2Seconds(int handle, long pos)
        {
            Stream oStream;
            if (!Streams.TryGetValue(handle, out oStream) || pos < 0)
                return -1;
            return (double)pos / oStream.BytesPerSecond;
        }

        /// <summary>
        /// The silent device keeps the volume; FREQ is the rate in Hz to play at (0 the file's own),
        /// so above the file's rate it plays faster. MUSIC_SPEED is for MOD music only, not streams.
        /// </summary>
        public static bool BASS_ChannelSetAttribute(int handle, BASSAttribute attrib, float value)
        {
            Stream oStream;
            if (!Streams.TryGetValue(handle, out oStream))
                return false;
            if (attrib == BASSAttribute.BASS_ATTRIB_VOL)
                oStream.Volume = value;
            else if (attrib == BASSAttribute.BASS_ATTRIB_FREQ)
                oStream.Clock.Speed = value == 0 ? 1 : value * oStream.BytesPerFrame / oStream.BytesPerSecond;
            return attrib != BASSAttribute.BASS_ATTRIB_MUSIC_SPEED;
        }

        /// <summary>Only the volume is kept to be read back.</summary>
        public static bool BASS_ChannelGetAttribute(int handle, BASSAttribute attrib, ref float value)
        {
            Stream oStream;
            if (!Streams.TryGetValue(handle, out oStream) || attrib != BASSAttribute.BASS_ATTRIB_VOL)
                return false;
            value = oStream.Volume;
            return true;
        }

        // Whole sample frames, as BASS counts them.
        private static long ToBytes(Stream oStream, double dSeconds)
        {
            return (long)(dSeconds * oStream.BytesPerSecond) / oStream.BytesPerFrame * oStream.BytesPerFrame;
        }
    }
}
