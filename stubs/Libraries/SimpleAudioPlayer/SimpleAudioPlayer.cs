// Stand-in for Plugin.SimpleAudioPlayer (CrossSimpleAudioPlayer, ISimpleAudioPlayer): a player that holds the loaded sound and counts what it plays; no sound is made.
using System;
using System.IO;

namespace Plugin.SimpleAudioPlayer
{
    public interface ISimpleAudioPlayer : IDisposable
    {
        bool Load(Stream audioStream);
        void Play();
    }

    public class SimpleAudioPlayerImplementation : ISimpleAudioPlayer
    {
        byte[] sound;

        public bool Load(Stream audioStream)
        {
            if (audioStream == null) { sound = null; return false; }
            using (var copy = new MemoryStream())
            {
                audioStream.CopyTo(copy);
                sound = copy.ToArray();
            }
            return true;
        }

        /// <summary>Plays the loaded sound at once (nothing is heard); nothing loaded, nothing played.</summary>
        public void Play()
        {
            if (sound == null) return;
            CrossSimpleAudioPlayer.RaisePlayed(this);
        }

        public void Dispose() { sound = null; }
    }

    public static class CrossSimpleAudioPlayer
    {
        /// <summary>Raised each time any player plays its sound.</summary>
        public static event EventHandler Played;

        /// <summary>How many sounds were played in this run.</summary>
        public static int PlayedCount { get; private set; }

        public static ISimpleAudioPlayer CreateSimpleAudioPlayer() => new SimpleAudioPlayerImplementation();

        internal static void RaisePlayed(object player)
        {
            PlayedCount++;
            Played?.Invoke(player, EventArgs.Empty);
        }
    }
}
