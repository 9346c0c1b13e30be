#region Using...

using System;
using Un4seen.Bass;
using Un4seen.Bass.AddOn.Tags;

#endregion

namespace PriveLio.Audio
{
    public class BassKlasse
    {
        public void InitialBass()
        {
            BassNet.Registration("BASS_REGISTRATION_EMAIL", "BASS_REGISTRATION_KEY");
            Bass.BASS_PluginLoadDirectory("codecs");
            Bass.BASS_Init(-1, 44100, BASSInit.BASS_DEVICE_DEFAULT, IntPtr.Zero, null);
        }

        public void Play(string Filename)
        {
            // Frees any stream from an earlier call so only one is held; on the first call the
            // handle is still zero.
            Bass.BASS_StreamFree(stream);//ggf. noch ungeschlossene Datei löschen.
            Pfad = Filename;
            stream = Bass.BASS_StreamCreateFile(Pfad, 0, 0, BASSFlag.BASS_DEFAULT);//erstellt eine neue Datei mit Stream aus der gegebenden Datei.
            // A zero handle means the file could not be opened; tags then keep the previous
            // track's values.
            if (stream != 0)
            {
                Bass.BASS_ChannelSetAttribute(stream, BASSAttribute.BASS_ATTRIB_VOL, (float)Lautstärke);//gespeicherte Lautstärke auf den neuen Stream.
                Bass.BASS_ChannelPlay(stream, false);//Stream abspielen das True das ganze Lied abspielen.
                //Die Textdaten auslesen.
                tags = new TAG_INFO(Pfad);
                BassTags.BASS_TAG_GetFromFile(stream, tags);
            }
        }

        public void SetLautstärke(int LautstärkeInProzent)
        {
            // Percent maps to the 0 to 1 range BASS uses, e.g. 75 gives 0.75.
            Lautstärke = LautstärkeInProzent * 0.01;
            Bass.BASS_ChannelSetAttribute(stream, BASSAttribute.BASS_ATTRIB_VOL, (float)Lautstärke);
        }

        public int GetCurrentPosition()
        {
            return (int)Bass.BASS_ChannelBytes2Seconds(stream, Bass.BASS_ChannelGetPosition(stream));
        }
        /// <summary>
        /// iSpeed is a playback rate in Hz, not a factor: for a 44100 Hz file, 88200 plays at double
        /// speed.
        /// </summary>
        public void SetCurrentSpeed(int iSpeed)
        {
            Bass.BASS_ChannelSetAttribute(stream, BASSAttribute.BASS_ATTRIB_FREQ, iSpeed);
        }

        /// <summary>
        /// Gibt die Gesammtlänge des Liedes zurück.
        /// </summary>
        public int GetDuration()
        {
            return (int)Bass.BASS_ChannelBytes2Seconds(stream, Bass.BASS_ChannelGetLength(stream));
        }

        public void SetCurrentposition(int CurrentPosition)
        {
            // The cast selects the overload that takes seconds; a plain int would bind to the
            // byte-position overload.
            Bass.BASS_ChannelSetPosition(stream, (double)CurrentPosition);
        }

        public void Stop()
        {
            Bass.BASS_ChannelStop(stream);
            Bass.BASS_StreamFree(stream);
            // This releases the output device too, so InitialBass must run again before the next
            // Play.
            Bass.BASS_Free();
        }
        /// <summary>
        /// prüft ob gerade eine wieder abspielung von einem Lied stattfindet.
        /// </summary>
        public bool IsPlaying()
        {
            if (Bass.BASS_ChannelIsActive(stream) != BASSActive.BASS_ACTIVE_PLAYING)
            {
                Playing = false;
            }
            else
            {
                Playing = true;
            }
            return Playing;
        }

        /// <summary>
        /// Stoppt die Abspielung eines Liedes, falls es gerade abgespielt wird. 
        /// Falls es nicht abgespielt wird, so setzt sie es wieder fort.
        /// </summary>
        public void Pause()
        {
            // Only the playing and paused states toggle; a stopped or stalled channel is left as
            // it is.
            if (Bass.BASS_ChannelIsActive(stream) == BASSActive.BASS_ACTIVE_PLAYING)
            {
                Bass.BASS_ChannelPause(stream);
            }
            else if (Bass.BASS_ChannelIsActive(stream) == BASSActive.BASS_ACTIVE_PAUSED)
            {
                Bass.BASS_ChannelPlay(stream, false);
            }
        }
        public int GetVolume()
        {
            // The cast truncates toward zero.
            return (int)(Lautstärke * 100);
        }
        string Pfad = "";

        int stream;
        double Lautstärke = 1;//volle Lautstärke, bis SetLautstärke gerufen wird.
        public TAG_INFO tags;
        bool Playing;

    }
}
