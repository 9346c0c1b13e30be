// Stand-in part: the playback clock of the silent output device, shared by the FMOD Ex
// stand-in (Fmod.cs) and the BASS.NET stand-in (Bass.cs). No sound is made; only the time runs.

using System.Diagnostics;

namespace SoundStub
{
    /// <summary>
    /// Läuft beim Abspielen, hält bei Pause, springt mit Position, läuft mit Speed schneller und
    /// endet an Length (oder beginnt, solange Loops nicht 0 ist, wieder bei 0).
    /// </summary>
    internal class PlaybackClock
    {
        private readonly Stopwatch oWatch = new Stopwatch();
        private double dPos;
        private double dSpeed = 1;
        private bool bStopped = true;
        private bool bPaused;

        public readonly double Length;
        /// <summary>How often it still starts over at the end: 0 never, -1 forever.</summary>
        public int Loops;

        public PlaybackClock(double dLength)
        {
            Length = dLength;
        }

        /// <summary>Position in Sekunden.</summary>
        public double Position
        {
            get { Update(); return dPos; }
            set { Update(); dPos = value; }
        }

        /// <summary>Factor of the sound's own rate, e.g. 2 plays twice as fast.</summary>
        public double Speed
        {
            set { Update(); dSpeed = value; }
        }

        public bool Running
        {
            get { Update(); return oWatch.IsRunning; }
        }

        public bool Paused
        {
            get { Update(); return bPaused; }
        }

        /// <summary>Stopped, or ended at Length.</summary>
        public bool Stopped
        {
            get { Update(); return bStopped; }
        }

        public void Play()
        {
            Update();
            bStopped = false;
            bPaused = false;
            oWatch.Start();
        }

        public void Pause(bool bPause)
        {
            Update();
            bPaused = bPause;
            if (bPause || bStopped)
                oWatch.Stop();
            else
                oWatch.Start();
        }

        public void Stop()
        {
            oWatch.Reset();
            bStopped = true;
            bPaused = false;
        }

        // Moves the elapsed time into dPos, then applies the loops left or the end.
        private void Update()
        {
            dPos += oWatch.Elapsed.TotalSeconds * dSpeed;
            if (oWatch.IsRunning)
                oWatch.Restart();
            else
                oWatch.Reset();
            if (Loops < 0 && Length > 0)
                dPos %= Length;
            for (; Loops > 0 && dPos >= Length && Length > 0; Loops--)
                dPos -= Length;
            if (dPos < Length)
                return;
            dPos = Length;
            Stop();
        }
    }
}
