/*
 * Plays one audio file at a time through an FMOD system, sound and channel, and controls and
 * queries that playback. InitialBass resets the state through Init, then creates and initialises
 * the system. Play releases the previous sound, creates a new one from the file and starts it on
 * the single channel the class keeps. The volume, position, speed, pause and query methods all
 * work on fmChannel; while it is null they do nothing or return cached fields. ERRCHECK only logs
 * FMOD result codes, and exceptions such as those from a null handle are caught step by step and
 * logged.
 */
namespace PriveLio.Audio
{
    using PriveLio.Audio.FMOD;
    
    using System;

    using PriveLio;
    using PriveLio.Logging;

    /// <summary>
    /// Dieser Klasse dient der Audiosteuerung mit Hilfe der FMOD.dll-Bibliothek
    /// </summary>
    public class FmodKlasse
    {
        /// <summary>
        /// Cached results of the last isPlaying and getPaused reads. IsPlaying falls back on them
        /// when no channel exists, and Init and DisposeFMOD reset them.
        /// </summary>
        private bool bPlaying;
        private bool bPaused = true;

        /// <summary>
        /// Last channel volume read by GetVolume, on FMOD's 0..1 scale.
        /// </summary>
        private float fVolume = 1f;

        private int iLoops;
        /// <summary>
        /// Selects how Play creates a sound. 2 loads it with MODE.DEFAULT; any other value, which
        /// SetEngineMode limits to 1, opens a hardware 2D stream.
        /// </summary>
        private int iMode = 2;

        /// <summary>
        /// Log that ERRCHECK and every catch block write to; Init finishes it and starts it again.
        /// </summary>
        private LogWriting oLog = new LogWriting();

        /// <summary>
        /// Handles shared by all methods: fmSystem is set by InitialBass, fmSound and fmChannel by
        /// Play, and DisposeFMOD nulls all three.
        /// </summary>
        PriveLio.Audio.FMOD.System fmSystem;
        PriveLio.Audio.FMOD.Sound fmSound;
        PriveLio.Audio.FMOD.Channel fmChannel;

        /// <summary>
        /// Last position and last length read, both in milliseconds; they are returned as they
        /// stand when a read is skipped.
        /// </summary>
        uint iCurrPos;
        uint iLength;

        /// <summary>
        /// Channel count that GetOszilloskope fills in from the system's software format.
        /// </summary>
        public int iNumchannels;
        
        /// <summary>
        /// Init must run first: it releases and nulls every handle and restarts the log before
        /// System_Create fills fmSystem.
        /// </summary>
        public void InitialBass()
        {
            PriveLio.Audio.FMOD.RESULT result;
            uint version = 0;

            Init();
    
            result = Factory.System_Create(ref fmSystem);
            ERRCHECK(result);

            result = fmSystem.getVersion(ref version);
            ERRCHECK(result);

            // If the library reports a version below the required one, the method logs it and
            // returns before init, so fmSystem stays created but not initialised.
            if (version < 0x00042204)
            {
                oLog.WriteLog("InitialiseBass(): Version Error: " + version);
                return;
            }

            // The first argument asks for one channel at most, which fits Play always playing on
            // the one fmChannel.
            result = fmSystem.init(1, PriveLio.Audio.FMOD.INITFLAG.NORMAL, IntPtr.Zero);
            ERRCHECK(result);
        }

        public void Play(string sFilename)
        {
            // A null name is swapped for a fixed file name, so createSound is never handed null.
            if(sFilename == null)
            {
                sFilename = "nonePlayable.mp3";
            }

            PriveLio.Audio.FMOD.RESULT result;

            // Der vorige Sound wird freigegeben und verworfen, bevor fmSound den neuen aufnimmt.
            if (fmSound != null)
            {
                fmSound.release();
                fmSound = null;
            }

            // Mode 2 loads the whole file as a sample and then sets MODE.DEFAULT, so it plays once
            // without looping. Any other mode opens the file as a hardware 2D stream, which is
            // read while it plays.
            if(iMode == 2)
            {
                // Each FMOD step has its own try, so a failure is logged and the following steps
                // still run. If fmSound is still null after createSound, setMode throws, the
                // exception is logged, and playSound is attempted anyway.
                try
                {
                    result = fmSystem.createSound(sFilename, PriveLio.Audio.FMOD.MODE.DEFAULT, ref fmSound);
                    ERRCHECK(result);
                }
                catch (Exception ex) 
                { 
                    oLog.WriteLog("Play(): " + ex.Message); 
                }

                try
                {
                    result = fmSound.setMode(PriveLio.Audio.FMOD.MODE.DEFAULT);
                    ERRCHECK(result);
                }
                catch (Exception ex) 
                { 
                    oLog.WriteLog("Play(): " + ex.Message); 
                }

                try
                {
                    // REUSE together with the held fmChannel plays on that channel, so the new
                    // sound takes the place of whatever was playing; the call writes the channel
                    // back into fmChannel.
                    result = fmSystem.playSound(PriveLio.Audio.FMOD.CHANNELINDEX.REUSE, fmSound, false, ref fmChannel);
                    ERRCHECK(result);
                }
                catch (Exception ex) 
                { 
                    oLog.WriteLog("Play(): " + ex.Message); 
                }
            }
            else
            {
                try
                {
                    result = fmSystem.createSound(sFilename, PriveLio.Audio.FMOD.MODE.HARDWARE | PriveLio.Audio.FMOD.MODE.CREATESTREAM | PriveLio.Audio.FMOD.MODE._2D, ref fmSound);
                    ERRCHECK(result);
                }
                catch (Exception ex) 
                { 
                    oLog.WriteLog("Play(): " + ex.Message); 
                }

                try
                {
                    result = fmSystem.playSound(PriveLio.Audio.FMOD.CHANNELINDEX.REUSE, fmSound, false, ref fmChannel);
                    ERRCHECK(result);
                }
                catch (Exception ex) 
                { 
                    oLog.WriteLog("Play(): " + ex.Message); 
                }
            }    
        }

        /// <summary>
        /// Works like Play(string) except that the sound loops, with Loops applied as FMOD's loop
        /// count once looping is switched on.
        /// </summary>
        public void Play(string sFilename, int Loops)
        {
            if(sFilename == null)
            {
                sFilename = "nonePlayable.mp3";
            }

            PriveLio.Audio.FMOD.RESULT result;

            // Der vorige Sound wird freigegeben und verworfen, bevor fmSound den neuen aufnimmt.
            if (fmSound != null)
            {
                fmSound.release();
                fmSound = null;
            }

            // Both paths set LOOP_NORMAL and the sound's loop count before it plays: Loops 0 plays
            // once, 1 twice, -1 loops forever.
            if (iMode == 2)
            {
                try
                {
                    result = fmSystem.createSound(sFilename, PriveLio.Audio.FMOD.MODE.DEFAULT, ref fmSound);
                    ERRCHECK(result);
                }
                catch (Exception ex) 
                { 
                    oLog.WriteLog("Play(): " + ex.Message); 
                }

                try
                {
                    result = fmSound.setMode(PriveLio.Audio.FMOD.MODE.LOOP_NORMAL);
                    ERRCHECK(result);

                    result = fmSound.setLoopCount(Loops);
                    ERRCHECK(result);
                }
                catch (Exception ex) 
                { 
                    oLog.WriteLog("Play(): " + ex.Message); 
                }

                try
                {
                    result = fmSystem.playSound(PriveLio.Audio.FMOD.CHANNELINDEX.REUSE, fmSound, false, ref fmChannel);
                    ERRCHECK(result);
                }
                catch (Exception ex) 
                { 
                    oLog.WriteLog("Play(): " + ex.Message); 
                }
            }
            else
            {
                try
                {
                    // On the stream path LOOP_NORMAL goes into the createSound flags, because this
                    // path has no separate setMode call.
                    result = fmSystem.createSound(sFilename, PriveLio.Audio.FMOD.MODE.HARDWARE | PriveLio.Audio.FMOD.MODE.CREATESTREAM | PriveLio.Audio.FMOD.MODE._2D | PriveLio.Audio.FMOD.MODE.LOOP_NORMAL, ref fmSound);
                    ERRCHECK(result);

                    result = fmSound.setLoopCount(Loops);
                    ERRCHECK(result);
                }
                catch (Exception ex) 
                { 
                    oLog.WriteLog("Play(): " + ex.Message); 
                }

                try
                {
                    result = fmSystem.playSound(PriveLio.Audio.FMOD.CHANNELINDEX.REUSE, fmSound, false, ref fmChannel);
                    ERRCHECK(result);
                }
                catch (Exception ex) 
                { 
                    oLog.WriteLog("Play(): " + ex.Message); 
                }
            }
        }

        /// <summary>
        /// Es wird der BassEngine-Modus für den "Stream" gesetzt
        /// </summary>
        /// <param name="iModus">
        /// Der BassEngine-Modus 1 oder 2
        /// </param>
        public void SetEngineMode(int iModus)
        {
            // Only 1 and 2 are accepted; any other value keeps the current mode. The new mode
            // takes effect at the next Play.
            if (iModus < 3 && iModus > 0)
            {
                iMode = iModus;
            }
        }

        /// <summary>
        /// Es wird die Lautstärke des Streams prozentual gesetzt
        /// </summary>
        /// <param name="iLautstärkeInProzent">
        /// Der Wert der prozenteualen Lautstärke (0-100)
        /// </param>
        public void SetLautstärke(int iLautstärkeInProzent)
        {
            if (fmChannel != null)
            {
                try
                {
                    // Percent is scaled to FMOD's 0..1 range, so 75 gives 0.75. Values outside
                    // 0..100 are passed on after scaling without being clamped, and before Play
                    // there is no channel, so nothing happens.
                    PriveLio.Audio.FMOD.RESULT result = fmChannel.setVolume((float)(iLautstärkeInProzent * 0.01));
                    ERRCHECK(result);
                }
                catch (Exception ex) 
                { 
                    oLog.WriteLog("SetLautstärke(): " + ex.Message); 
                }
            }
        }
        
        /// <summary>
        /// Es wird die Position des gegenwärtigen Songs zurückgegeben
        /// </summary>
        /// <returns>
        /// Die Position des gegenwärtigen Songs
        /// </returns>
        public int GetCurrentPosition()
        {
            if (fmChannel != null)
            {
                try
                {
                    // The position is read in milliseconds straight into the iCurrPos field.
                    PriveLio.Audio.FMOD.RESULT result = fmChannel.getPosition(ref iCurrPos, PriveLio.Audio.FMOD.TIMEUNIT.MS);

                    // Invalid-handle and stolen-channel results are left unlogged; every other
                    // non-OK result goes to ERRCHECK.
                    switch (result)
                    {
                        case PriveLio.Audio.FMOD.RESULT.OK:
                            break;
                        case PriveLio.Audio.FMOD.RESULT.ERR_INVALID_HANDLE:
                            break;
                        default:

                            if (result != PriveLio.Audio.FMOD.RESULT.ERR_CHANNEL_STOLEN)
                            {
                                ERRCHECK(result);
                            }
                            break;
                    }
                }
                catch (Exception ex) 
                { 
                    oLog.WriteLog("GetCurrentPosition(): " + ex.Message); 
                }
            }
            // When fmChannel is null, the stored value is returned, which is 0 after Init.
            return (int)iCurrPos;
        }

        public void SetCurrentSpeed(int iSpeed)
        {
            if (fmChannel != null)
            {
                try
                {
                    // The channel frequency in Hz sets the playback rate. For example, twice the
                    // sound's default frequency plays it at double speed and at a higher pitch.
                    PriveLio.Audio.FMOD.RESULT result = fmChannel.setFrequency(iSpeed);
                    ERRCHECK(result);
                }
                catch (Exception ex) 
                { 
                    oLog.WriteLog("SetCurrentSpeed(): " + ex.Message); 
                }
            }
        }

        public int GetDuration()
        {
            PriveLio.Audio.FMOD.RESULT result;

            PriveLio.Audio.FMOD.Sound sound = null;
            
            if (fmChannel != null)
            {
                try
                {
                    // The length comes from the sound currently on the channel, not from fmSound,
                    // and is read in milliseconds. The same two results as in GetCurrentPosition
                    // are left unlogged.
                    fmChannel.getCurrentSound(ref sound);
                    if (sound != null)
                    {
                        result = sound.getLength(ref iLength, PriveLio.Audio.FMOD.TIMEUNIT.MS);
                        
                        switch (result)
                        {
                            case PriveLio.Audio.FMOD.RESULT.OK:
                                break;
                            case PriveLio.Audio.FMOD.RESULT.ERR_INVALID_HANDLE:
                                break;
                            default:

                                if (result != PriveLio.Audio.FMOD.RESULT.ERR_CHANNEL_STOLEN)
                                {
                                    ERRCHECK(result);
                                }
                                break;
                        }
                    }
                }
                catch (Exception ex) 
                { 
                    oLog.WriteLog("GetDuration(): " + ex.Message); 
                }
            }

            // Returns iLength as stored, which is 0 after Init if nothing has been read.
            return (int)iLength;
        }

        /// <summary>
        /// Es wird der gegenwärtige Song neu positioniert
        /// </summary>
        /// <param name="iCurrentPosition">
        /// Der Wert der neuen Position
        /// </param>
        public void SetCurrentposition(int iCurrentPosition)
        {
            if (fmChannel != null)
            {
                try
                {
                    // The position is in milliseconds; a negative int becomes a very large uint
                    // through this cast.
                    PriveLio.Audio.FMOD.RESULT result = fmChannel.setPosition((uint)iCurrentPosition, PriveLio.Audio.FMOD.TIMEUNIT.MS);
                    ERRCHECK(result);
                }
                catch (Exception ex)
                {
                    oLog.WriteLog("SetCurrentPosition(): " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Der gegenwärtige Song wird gestoppt und von der BassEngine getrennt
        /// </summary>
        public void Stop()
        {
            if (fmChannel != null)
            {
                try
                {
                    PriveLio.Audio.FMOD.RESULT result = fmChannel.stop();
                    ERRCHECK(result);
                }
                catch (Exception ex)
                {
                    oLog.WriteLog("Stop(): " + ex.Message);
                }
            }
            // The system is torn down even when there was no channel, so InitialBass has to run
            // again before the next Play. Until then, Play's calls on the null fmSystem throw and
            // are only logged.
            DisposeFMOD();
        }

        /// <summary>
        /// Es wird geprüft, ob der gegenwärtige Song abgespielt wird
        /// </summary>
        /// <returns>
        /// Wird der Song abgespielt wird TRUE zurückgegeben ansonsten FALSE
        /// </returns>
        public bool IsPlaying()
        {
            PriveLio.Audio.FMOD.RESULT result;
            
            if (fmChannel != null)
            {
                try
                {
                    result = fmChannel.isPlaying(ref bPlaying);

                    switch (result)
                    {
                        case PriveLio.Audio.FMOD.RESULT.OK:
                            break;
                        case PriveLio.Audio.FMOD.RESULT.ERR_INVALID_HANDLE:
                            break;
                        default:

                            if (result != PriveLio.Audio.FMOD.RESULT.ERR_CHANNEL_STOLEN)
                            {
                                ERRCHECK(result);
                            }
                            break;
                    }

                }
                catch (Exception ex)
                {
                    oLog.WriteLog("IsPlaying(): " + ex.Message);
                }
            }

            // If fmChannel is null, the cached flags are used; after Init bPaused is true and after
            // Stop bPlaying is false, so the result is false.
            if (fmChannel != null)
            {
                try
                {
                    // getPaused writes into the bPaused field, so the fallback flags reflect the
                    // last channel that answered.
                    result = fmChannel.getPaused(ref bPaused);
                    switch (result)
                    {
                        case PriveLio.Audio.FMOD.RESULT.OK:
                            break;
                        case PriveLio.Audio.FMOD.RESULT.ERR_INVALID_HANDLE:
                            break;
                        default:

                            if (result != PriveLio.Audio.FMOD.RESULT.ERR_CHANNEL_STOLEN)
                            {
                                ERRCHECK(result);
                            }

                            break;
                    }
                }
                catch (Exception ex) 
                { 
                    oLog.WriteLog("IsPlaying(): " + ex.Message); 
                }
            }

            // Taken together, the branches return bPlaying && !bPaused, which is true only for a
            // channel that is playing and not paused.
            if (bPaused && bPlaying)
            {
                return !bPaused;
            }
            else if (bPaused && !bPlaying)
            {
                return bPlaying;
            }

            return bPlaying;
        }

        /// <summary>
        /// Der gegenwärtige Song wird pausiert bzw. fortgesetzt
        /// </summary>
        public void Pause()
        {
            if (fmChannel != null)
            {
                try
                {
                    // The paused state is read first and its opposite is written, so each call
                    // toggles; bPaused keeps the state from before the toggle.
                    PriveLio.Audio.FMOD.RESULT result = fmChannel.getPaused(ref bPaused);
                    ERRCHECK(result);

                    result = fmChannel.setPaused(!bPaused);
                    ERRCHECK(result);
                }
                catch (Exception ex) 
                { 
                    oLog.WriteLog("Pause(): " + ex.Message); 
                }
            }
        }

        public int GetVolume()
        {
            if (fmChannel != null)
            {
                try
                {
                    PriveLio.Audio.FMOD.RESULT result = fmChannel.getVolume(ref fVolume);
                    ERRCHECK(result);
                }
                catch (Exception ex) 
                { 
                    oLog.WriteLog("GetVolume(): " + ex.Message); 
                }
            }
            // fVolume holds the channel's 0..1 value after a successful read, e.g. 0.5 returns 50.
            // Until then it keeps its start value of 1f, and the result is 100.
            return (int)(fVolume * 100);
        }

        /// <summary>
        /// iMode here is the parameter and hides the field. 1 returns iSpecSize spectrum values,
        /// and anything else returns iWaveSize wave samples, both taken at channel offset 0.
        /// </summary>
        public float[] GetOszilloskope(int iMode, int iSpecSize, int iWaveSize)
        {
            float[] fSpec = new float[iSpecSize];
            float[] fWave = new float[iWaveSize];

            int iChannels = 0;

            if (iMode == 1)
            {
                PriveLio.Audio.FMOD.SOUND_FORMAT myformat = PriveLio.Audio.FMOD.SOUND_FORMAT.NONE;
                PriveLio.Audio.FMOD.DSP_RESAMPLER myresampler = PriveLio.Audio.FMOD.DSP_RESAMPLER.LINEAR;  
                int myrate = 0;

                // getSoftwareFormat is used only to fill iNumchannels; its other outputs go to
                // scratch locals, with myrate taking three of them. Unlike the other methods there
                // is no try here, so a null fmSystem throws to the caller.
                fmSystem.getSoftwareFormat(ref myrate, ref myformat, ref iNumchannels, ref myrate, ref myresampler, ref myrate);
                fmSystem.getSpectrum(fSpec, iSpecSize, iChannels, PriveLio.Audio.FMOD.DSP_FFT_WINDOW.TRIANGLE);

                return fSpec;
            }
            else
            {
                int myrate = 0;
                PriveLio.Audio.FMOD.SOUND_FORMAT myformat = PriveLio.Audio.FMOD.SOUND_FORMAT.NONE;
                PriveLio.Audio.FMOD.DSP_RESAMPLER myresampler = PriveLio.Audio.FMOD.DSP_RESAMPLER.LINEAR;

                fmSystem.getSoftwareFormat(ref myrate, ref myformat, ref iNumchannels, ref myrate, ref myresampler, ref myrate);
                fmSystem.getWaveData(fWave, iWaveSize, iChannels);

                return fWave;
            }
        }

        #region private Methoden/ Properties
        /// <summary>
        /// Returns every field to the state of a fresh instance and restarts the log; InitialBass
        /// calls it before creating a new system.
        /// </summary>
        private void Init()
        {
            // Was ein früheres InitialBass angelegt hat, wird erst freigegeben.
            DisposeFMOD();

            bPlaying = false;
            bPaused = true;

            // DisposeFMOD nulls the handles only when a system existed, so these lines also cover
            // the case where it returned early.
            fmSystem = null;
            fmSound = null;
            fmChannel = null;

            iCurrPos = 0;
            iLength = 0;

            fVolume = 1f;

            try
            {
                // The previous log is finished before the new one starts, so each InitialBass call
                // reopens the current day's log.
                oLog.FinishLog();
                // The date in the name gives one log file per day under the relative logs folder,
                // with dots whatever the culture, as a slash would make the path invalid.
                // Failures to open it are swallowed.
                oLog.StartLog(@"logs\FMOD-Engine" + DateTime.Now.ToString("dd.MM.yyyy") + ".log", true);
            }
            catch (Exception ex) { }
        }

        /// <summary>
        /// The sound is released before the system is closed and released. Each step has its own
        /// try, so one failure does not skip the rest. The released handles are dropped, so nothing
        /// is released twice and IsPlaying reports false; without a system there is nothing to do.
        /// </summary>
        private void DisposeFMOD()
        {
            if (fmSystem == null)
            {
                return;
            }

            try
            {
                // Ohne geöffneten Sound (erster Start, Datei nicht lesbar) gibt es keinen freizugeben.
                if (fmSound != null)
                {
                    fmSound.release();
                }
            }
            catch (Exception ex) 
            { 
                oLog.WriteLog("DisposeFMOD(): " + ex.Message); 
            }
            
            try
            {
                fmSystem.close();
            }
            catch (Exception ex) 
            { 
                oLog.WriteLog("DisposeFMOD(): " + ex.Message); 
            }
            
            try
            {
                fmSystem.release();
            }
            catch (Exception ex) 
            { 
                oLog.WriteLog("DisposeFMOD(): " + ex.Message); 
            }

            fmSound = null;
            fmChannel = null;
            fmSystem = null;
            bPlaying = false;
        }

        /// <summary>
        /// Only logs non-OK results and never throws, so callers carry on after a failed FMOD call;
        /// the surrounding catch blocks deal with exceptions, not with result codes.
        /// </summary>
        private void ERRCHECK(PriveLio.Audio.FMOD.RESULT result)
        {
            if (result != PriveLio.Audio.FMOD.RESULT.OK)
            {
                oLog.WriteLog("ERRCHECK(): " + result.ToString());
            }
        }

        #endregion
    }
}
