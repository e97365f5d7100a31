// Stand-in for the Windows Media Player player object (wmp.dll, namespace WMPLib of its interop assembly), which
// exists only on Windows. It plays WAV files (a local path, file:// or http:// address) with the framework's
// System.Media.SoundPlayer on a worker thread and reports what the real player reports: Transitioning and Playing
// when play() starts, MediaEnded then Stopped when the sound has played to its end, Stopped on stop(). A file that
// is missing or is not a WAV file raises MediaError (the real player's "cannot play this file"); a failing sound
// device raises Error, as does a play that does not end within the sound's length (no device takes the sound).
// Events come on the thread that called play() when it has a synchronization context (the UI thread of a form),
// as the real control's events do.
using System;
using System.IO;
using System.Media;
using System.Text;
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
            TimeSpan length;
            try
            {
                player = Open(media, out length);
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

            // The sound plays on its own thread so that a sound device that never takes the samples (none
            // present) is noticed: the play must end within the sound's length and a grace time.
            Exception failure = null;
            Thread output = new Thread(() =>
            {
                try { player.PlaySync(); }
                catch (Exception ex) { failure = ex; }
            });
            output.IsBackground = true;
            output.Start();
            bool ended = output.Join(length + TimeSpan.FromSeconds(3));
            if (!ended)
            {
                try { player.Stop(); } catch (Exception) { }
            }

            if (IsCurrent(gen))
            {
                lock (sync) { current = null; }
                if (!ended || failure != null)
                {
                    Raise(() => { if (Error != null) Error(); }, gen);
                    SetState(WMPPlayState.wmppsStopped, gen);
                }
                else
                {
                    SetState(WMPPlayState.wmppsMediaEnded, gen);
                    SetState(WMPPlayState.wmppsStopped, gen);
                }
            }
        }

        /// <summary>
        /// Loads the sound and tells its length; throws when the file is missing or is not a RIFF/WAVE file. An
        /// address on the web is loaded by SoundPlayer itself and given a length of five minutes at most.
        /// </summary>
        private static SoundPlayer Open(string media, out TimeSpan length)
        {
            string location = media;
            length = TimeSpan.FromMinutes(5);
            Uri uri;
            if (Uri.TryCreate(media, UriKind.Absolute, out uri) && uri.IsFile) location = uri.LocalPath;
            if (!(uri != null && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps)))
            {
                length = WaveLength(File.ReadAllBytes(location), media);
            }
            SoundPlayer player = new SoundPlayer(location);
            player.Load();
            return player;
        }

        /// <summary>Playing time of a RIFF/WAVE file: the size of its data chunk over the byte rate of its format chunk.</summary>
        private static TimeSpan WaveLength(byte[] wave, string media)
        {
            if (wave.Length < 12 || Encoding.ASCII.GetString(wave, 0, 4) != "RIFF" || Encoding.ASCII.GetString(wave, 8, 4) != "WAVE")
            {
                throw new InvalidDataException("not a WAV file: " + media);
            }
            int byteRate = 0;
            long dataSize = -1;
            int pos = 12;
            while (pos + 8 <= wave.Length)
            {
                string id = Encoding.ASCII.GetString(wave, pos, 4);
                int size = BitConverter.ToInt32(wave, pos + 4);
                if (id == "fmt " && pos + 20 <= wave.Length) byteRate = BitConverter.ToInt32(wave, pos + 16);
                if (id == "data") dataSize = Math.Min(size, wave.Length - pos - 8);
                if (size < 0) break;
                pos += 8 + size + (size & 1);
            }
            if (byteRate <= 0 || dataSize < 0)
            {
                throw new InvalidDataException("WAV file without format or data: " + media);
            }
            return TimeSpan.FromSeconds((double)dataSize / byteRate);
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
