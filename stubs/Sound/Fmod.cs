// Stand-in for the FMOD Ex engine's C# API (fmod.dll and its wrapper), as FmodKlasse calls it.
// Lengths come from the file itself through TagLibSharp; the output device is silent, and a
// channel's time runs on SoundStub.PlaybackClock.

using System;
using System.Collections.Generic;
using System.IO;
using SoundStub;

namespace PriveLio.Audio.FMOD
{
    #region Enums
    public enum RESULT
    {
        OK,
        ERR_CHANNEL_STOLEN,
        ERR_FILE_NOTFOUND,
        ERR_FORMAT,
        ERR_INVALID_HANDLE,
        ERR_INVALID_PARAM,
        ERR_INVALID_POSITION
    }

    [Flags]
    public enum MODE : uint
    {
        DEFAULT = 0x00000000,
        LOOP_NORMAL = 0x00000002,
        _2D = 0x00000008,
        HARDWARE = 0x00000020,
        CREATESTREAM = 0x00000080
    }

    [Flags]
    public enum INITFLAG
    {
        NORMAL = 0x00000000
    }

    public enum CHANNELINDEX
    {
        REUSE = -2
    }

    public enum TIMEUNIT
    {
        MS = 0x00000001
    }

    public enum SOUND_FORMAT
    {
        NONE
    }

    public enum DSP_RESAMPLER
    {
        LINEAR = 1
    }

    public enum DSP_FFT_WINDOW
    {
        TRIANGLE = 1
    }
    #endregion

    public static class Factory
    {
        public static RESULT System_Create(ref System system)
        {
            system = new System();
            return RESULT.OK;
        }
    }

    public class System
    {
        // Initialised with one channel (see FmodKlasse.InitialBass), so one is kept.
        private Channel oChannel;

        public RESULT getVersion(ref uint version)
        {
            version = 0x00044400;
            return RESULT.OK;
        }

        public RESULT init(int maxchannels, INITFLAG flags, IntPtr extradriverdata)
        {
            return RESULT.OK;
        }

        /// <summary>
        /// A file TagLibSharp can't open gives no sound and a failing result. A stream
        /// (CREATESTREAM) reads from its file while it plays, so it keeps the file open until release.
        /// </summary>
        public RESULT createSound(string name, MODE mode, ref Sound sound)
        {
            try
            {
                using (TagLib.File oFile = TagLib.File.Create(name))
                    sound = new Sound(oFile.Properties.Duration.TotalSeconds, oFile.Properties.AudioSampleRate, mode);
                if ((mode & MODE.CREATESTREAM) != 0)
                {
                    sound.oFile = new FileStream(name, FileMode.Open, FileAccess.Read, FileShare.Read);
                    Sound.OpenStreams.Add(sound);
                }
                return RESULT.OK;
            }
            catch (Exception)
            {
                sound = null;
                return File.Exists(name) ? RESULT.ERR_FORMAT : RESULT.ERR_FILE_NOTFOUND;
            }
        }

        /// <summary>REUSE plays the sound on the channel given, replacing what it played.</summary>
        public RESULT playSound(CHANNELINDEX channelid, Sound sound, bool paused, ref Channel channel)
        {
            if (sound == null)
                return RESULT.ERR_INVALID_PARAM;
            if (channel == null || channelid != CHANNELINDEX.REUSE)
                channel = new Channel();
            channel.Start(sound, paused);
            oChannel = channel;
            return RESULT.OK;
        }

        /// <summary>The silent device's mixer: 48 kHz stereo, no sample format.</summary>
        public RESULT getSoftwareFormat(ref int samplerate, ref SOUND_FORMAT format, ref int numoutputchannels, ref int maxinputchannels, ref DSP_RESAMPLER resamplemethod, ref int bits)
        {
            samplerate = 48000;
            format = SOUND_FORMAT.NONE;
            numoutputchannels = 2;
            maxinputchannels = 2;
            resamplemethod = DSP_RESAMPLER.LINEAR;
            bits = 0;
            return RESULT.OK;
        }

        public RESULT getSpectrum(float[] spectrumarray, int numvalues, int channeloffset, DSP_FFT_WINDOW windowtype)
        {
            Array.Clear(spectrumarray, 0, numvalues);
            return RESULT.OK;
        }

        public RESULT getWaveData(float[] wavearray, int numvalues, int channeloffset)
        {
            Array.Clear(wavearray, 0, numvalues);
            return RESULT.OK;
        }

        /// <summary>Stops the channel; its handle is invalid from then on.</summary>
        public RESULT close()
        {
            if (oChannel != null)
                oChannel.stop();
            oChannel = null;
            return RESULT.OK;
        }

        public RESULT release()
        {
            return close();
        }
    }

    public class Sound
    {
        internal readonly double Length;
        internal readonly int Frequency;
        internal MODE Mode;
        // As in FMOD Ex a looping sound loops forever unless told otherwise.
        internal int LoopCount = -1;
        internal FileStream oFile;
        // The native library holds a stream until it is released, unseen by the garbage collector.
        internal static readonly HashSet<Sound> OpenStreams = new HashSet<Sound>();

        internal Sound(double dLength, int iFrequency, MODE mode)
        {
            Length = dLength;
            Frequency = iFrequency;
            Mode = mode;
        }

        public RESULT setMode(MODE mode)
        {
            Mode = mode;
            return RESULT.OK;
        }

        /// <summary>For channels started afterwards: 0 plays once, 1 twice, -1 loops forever.</summary>
        public RESULT setLoopCount(int loopcount)
        {
            LoopCount = loopcount;
            return RESULT.OK;
        }

        public RESULT getLength(ref uint length, TIMEUNIT lengthtype)
        {
            length = (uint)(Length * 1000);
            return RESULT.OK;
        }

        public RESULT release()
        {
            if (oFile != null)
                oFile.Dispose();
            OpenStreams.Remove(this);
            return RESULT.OK;
        }
    }

    /// <summary>
    /// A channel that was stopped or has played to its end is an invalid handle, as in FMOD Ex;
    /// isPlaying then gives false, and true while playing or paused.
    /// </summary>
    public class Channel
    {
        private Sound oSound;
        private PlaybackClock oClock = new PlaybackClock(0);
        private float fVolume;

        internal void Start(Sound sound, bool paused)
        {
            oSound = sound;
            oClock = new PlaybackClock(sound.Length);
            oClock.Loops = (sound.Mode & MODE.LOOP_NORMAL) != 0 ? sound.LoopCount : 0;
            oClock.Play();
            oClock.Pause(paused);
            fVolume = 1f;
        }

        public RESULT setVolume(float volume)
        {
            if (oClock.Stopped)
                return RESULT.ERR_INVALID_HANDLE;
            fVolume = volume;
            return RESULT.OK;
        }

        public RESULT getVolume(ref float volume)
        {
            if (oClock.Stopped)
                return RESULT.ERR_INVALID_HANDLE;
            volume = fVolume;
            return RESULT.OK;
        }

        public RESULT getPosition(ref uint position, TIMEUNIT postype)
        {
            if (oClock.Stopped)
                return RESULT.ERR_INVALID_HANDLE;
            position = (uint)(oClock.Position * 1000);
            return RESULT.OK;
        }

        public RESULT setPosition(uint position, TIMEUNIT postype)
        {
            if (oClock.Stopped)
                return RESULT.ERR_INVALID_HANDLE;
            if (position / 1000.0 > oClock.Length)
                return RESULT.ERR_INVALID_POSITION;
            oClock.Position = position / 1000.0;
            return RESULT.OK;
        }

        /// <summary>Above the sound's own rate it plays faster, e.g. 88200 Hz for 44100 Hz doubles.</summary>
        public RESULT setFrequency(float frequency)
        {
            if (oClock.Stopped)
                return RESULT.ERR_INVALID_HANDLE;
            oClock.Speed = frequency / oSound.Frequency;
            return RESULT.OK;
        }

        public RESULT getCurrentSound(ref Sound sound)
        {
            if (oClock.Stopped)
                return RESULT.ERR_INVALID_HANDLE;
            sound = oSound;
            return RESULT.OK;
        }

        public RESULT stop()
        {
            if (oClock.Stopped)
                return RESULT.ERR_INVALID_HANDLE;
            oClock.Stop();
            return RESULT.OK;
        }

        public RESULT isPlaying(ref bool isplaying)
        {
            isplaying = !oClock.Stopped;
            return isplaying ? RESULT.OK : RESULT.ERR_INVALID_HANDLE;
        }

        public RESULT getPaused(ref bool paused)
        {
            if (oClock.Stopped)
                return RESULT.ERR_INVALID_HANDLE;
            paused = oClock.Paused;
            return RESULT.OK;
        }

        public RESULT setPaused(bool paused)
        {
            if (oClock.Stopped)
                return RESULT.ERR_INVALID_HANDLE;
            oClock.Pause(paused);
            return RESULT.OK;
        }
    }
}
