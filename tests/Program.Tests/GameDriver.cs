using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true, MaxParallelThreads = 1)]

namespace PastryWars.Tests
{
    /// <summary>
    /// Starts the real Main with its storage in a test folder and the virtual pad attached, then
    /// steps it through its own Update and Draw, 1/60 s a frame.
    /// </summary>
    sealed class GameDriver : IDisposable
    {
        public static readonly string StorageRoot = Path.Combine(Path.GetTempPath(), "pastry-wars-tests");
        public static readonly string SaveFile = Path.Combine(StorageRoot, "Pastry Wars", "highScore.sav");
        public readonly Main Game;
        private TimeSpan total;

        public GameDriver(bool keepStorage = false)
        {
            if (!keepStorage && Directory.Exists(StorageRoot))
                Directory.Delete(StorageRoot, true);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", StorageRoot);
            // MonoGame takes the first thread that used it for its UI thread and hands graphics
            // calls from any other thread over to it, so the thread starting this game is made it.
            typeof(Game).Assembly.GetType("Microsoft.Xna.Framework.Threading").GetField("_mainThreadId", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, Environment.CurrentManagedThreadId);
            Game = new Main();
            VirtualPad.Attach();
            Game.RunOneFrame();
        }

        /// <summary>Reads a private field of the game or of one of its parts.</summary>
        public static T Private<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>Sets a private field of one of the game's parts.</summary>
        public static void SetPrivate(object owner, string field, object value)
        {
            owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(owner, value);
        }

        public T Get<T>(string field)
        {
            return Private<T>(Game, field);
        }

        /// <summary>Names of the cues played so far: the game never updates its AudioEngine, so
        /// every cue it plays stays in the engine's list of active cues.</summary>
        public List<string> Cues
        {
            get
            {
                AudioEngine engine = Private<AudioEngine>(Get<Audio>("audio"), "audioEngine");
                return Private<List<Cue>>(engine, "ActiveCues").Select(cue => cue.Name).ToList();
            }
        }

        public bool Exited
        {
            get { return (bool)typeof(Game).GetField("_shouldExit", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Game); }
        }

        public Transitional Transitional { get { return Get<Transitional>("transitional"); } }
        public FieldDetection Field { get { return Get<FieldDetection>("field"); } }
        public Player Player { get { return Get<Player>("player"); } }

        public void Step(int frames = 1)
        {
            TimeSpan elapsed = TimeSpan.FromTicks(TimeSpan.TicksPerSecond / 60);
            for (int i = 0; i < frames; i++)
            {
                total += elapsed;
                GameTime time = new GameTime(total, elapsed);
                Invoke("Update", time);
                Invoke("Draw", time);
            }
        }

        public void Seconds(double seconds)
        {
            Step((int)Math.Ceiling(seconds * 60));
        }

        /// <summary>A on Start, then the transition screen until play begins.</summary>
        public void StartRun()
        {
            Press(VirtualPad.A);
            Seconds(3.1);
            Assert.Equal(GameState.aPlayState, Transitional.getTransState());
        }

        /// <summary>Presses and releases a button, a frame each.</summary>
        public void Press(int button)
        {
            VirtualPad.Button(button, true);
            Step();
            VirtualPad.Button(button, false);
            Step();
        }

        private void Invoke(string method, GameTime time)
        {
            typeof(Main).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Game, new object[] { time });
        }

        /// <summary>
        /// Disposing a game shuts OpenAL down but leaves MonoGame's sound system marked as
        /// initialized, so it is marked uninitialized again for the next game in this process.
        /// </summary>
        public void Dispose()
        {
            Game.Dispose();
            typeof(SoundEffect).GetField("_systemState", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
        }
    }
}
