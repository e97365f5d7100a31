// Stand-in for the Windows Media Player player object (wmp.dll, namespace WMPLib of its interop assembly), which
// exists only on Windows. It plays WAV files (a local path, file:// or http:// address) with the framework's
// System.Media.SoundPlayer on a worker thread and reports what the real player reports: Transitioning and Playing
// when play() starts, MediaEnded then Stopped when the sound has played to its end, Stopped on stop(). A file that
// is missing or is not a WAV file raises MediaError (the real player's "cannot play this file"); a failing sound
// device raises Error. Events come on the thread that called play() when it has a synchronization context (the UI
// thread of a form), as the real control's events do.
using System;
using System.IO;
using System.Media;
using System.Threading;

namespace WMPLib
{
    /// <summary>Play states with the real player's values.</summary>
    public enum WMPPlayState
    {
        wmppsUndefined = 0,
        wmppsStopped = 1,
        wmppsPaused = 2,
        wmppsPlaying = 3,
        wmppsScanForward = 4,
        wmppsScanReverse = 5,
        wmppsBuffering = 6,
        wmppsWaiting = 7,
        wmppsMediaEnded = 8,
        wmppsTransitioning = 9,
        wmppsReady = 10,
        wmppsReconnecting = 11,
        wmppsLast = 12
    }

    /// <summary>The player's transport controls (the part of IWMPControls the programs use).</summary>
    public interface IWMPControls
    {
        void play();
        void stop();
    }

    public delegate void _WMPOCXEvents_PlayStateChangeEventHandler(int NewState);
    public delegate void _WMPOCXEvents_MediaErrorEventHandler(object pMediaObject);
    public delegate void _WMPOCXEvents_ErrorEventHandler();

    /// <summary>The non-visual player.</summary>
    public class WindowsMediaPlayer : IWMPControls, IDisposable
    {
        private readonly object sync = new object();
        private string url = string.Empty;
        private WMPPlayState state = WMPPlayState.wmppsUndefined;
        private int generation;
        private SoundPlayer current;
        private SynchronizationContext context;

        public event _WMPOCXEvents_PlayStateChangeEventHandler PlayStateChange;
        public event _WMPOCXEvents_MediaErrorEventHandler MediaError;
        public event _WMPOCXEvents_ErrorEventHandler Error;

        /// <summary>The media to play. Setting it stops what is playing; an empty value leaves the player idle.</summary>
        public string URL
        {
            get { return url; }
            set
            {
                stop();
                url = value ?? string.Empty;
                if (url.Length > 0) SetState(WMPPlayState.wmppsReady);
            }
        }

        public IWMPControls controls
        {
            get { return this; }
        }

        public WMPPlayState playState
        {
            get { lock (sync) { return state; } }
        }

        public void play()
        {
            string media = url;
            if (media.Length == 0) return;
            int gen;
            lock (sync)
            {
                gen = ++generation;
                context = SynchronizationContext.Current;
            }
            SetState(WMPPlayState.wmppsTransitioning);
            Thread worker = new Thread(() => Run(media, gen));
            worker.IsBackground = true;
            worker.Name = "WMPLib player";
            worker.Start();
        }

        public void stop()
        {
            SoundPlayer playing;
            bool wasActive;
            lock (sync)
            {
                generation++;
                playing = current;
                current = null;
                wasActive = state == WMPPlayState.wmppsPlaying || state == WMPPlayState.wmppsTransitioning;
            }
            if (playing != null)
            {
                try { playing.Stop(); } catch (Exception) { }
            }
            if (wasActive) SetState(WMPPlayState.wmppsStopped);
        }

        public void Dispose()
        {
            stop();
        }

        private void Run(string media, int gen)
        {
            SoundPlayer player;
            try
            {
                player = Open(media);
            }
            catch (Exception)
            {
                if (IsCurrent(gen))
                {
                    Raise(() => { if (MediaError != null) MediaError(media); }, gen);
                    SetState(WMPPlayState.wmppsReady, gen);
                }
                return;
            }

            lock (sync)
            {
                if (gen != generation) return;
                current = player;
            }
            SetState(WMPPlayState.wmppsPlaying, gen);
            try
            {
                player.PlaySync();
            }
            catch (Exception)
            {
                if (IsCurrent(gen))
                {
                    lock (sync) { current = null; }
                    Raise(() => { if (Error != null) Error(); }, gen);
                    SetState(WMPPlayState.wmppsStopped, gen);
                }
                return;
            }
            if (IsCurrent(gen))
            {
                lock (sync) { current = null; }
                SetState(WMPPlayState.wmppsMediaEnded, gen);
                SetState(WMPPlayState.wmppsStopped, gen);
            }
        }

        /// <summary>Loads the sound; throws when the file is missing or is not a RIFF/WAVE file.</summary>
        private static SoundPlayer Open(string media)
        {
            string location = media;
            Uri uri;
            if (Uri.TryCreate(media, UriKind.Absolute, out uri) && uri.IsFile) location = uri.LocalPath;
            if (!(uri != null && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps)))
            {
                byte[] head = new byte[12];
                using (FileStream fs = File.OpenRead(location))
                {
                    if (fs.Read(head, 0, 12) != 12
                        || head[0] != 'R' || head[1] != 'I' || head[2] != 'F' || head[3] != 'F'
                        || head[8] != 'W' || head[9] != 'A' || head[10] != 'V' || head[11] != 'E')
                    {
                        throw new InvalidDataException("not a WAV file: " + media);
                    }
                }
            }
            SoundPlayer player = new SoundPlayer(location);
            player.Load();
            return player;
        }

        private bool IsCurrent(int gen)
        {
            lock (sync) { return gen == generation; }
        }

        /// <summary>
        /// Sets the state and raises PlayStateChange on the caller's context, so a handler reading playState sees the
        /// state it is told about. A change from a play that stop() or a later play() has replaced is dropped.
        /// </summary>
        private void SetState(WMPPlayState newState, int gen = -1)
        {
            Raise(() =>
            {
                lock (sync) { state = newState; }
                if (PlayStateChange != null) PlayStateChange((int)newState);
            }, gen);
        }

        private void Raise(Action action, int gen = -1)
        {
            SynchronizationContext ctx;
            lock (sync) { ctx = context; }
            Action guarded = () => { if (gen == -1 || IsCurrent(gen)) action(); };
            if (ctx != null && ctx != SynchronizationContext.Current)
            {
                ctx.Post(_ => guarded(), null);
            }
            else
            {
                guarded();
            }
        }
    }
}
