using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace AngryRobotRampage.Tests
{
    /// <summary>
    /// Runs the real Game with Run(), stepping a test script once a frame inside the game loop;
    /// a step is a condition the script waits on. The storage folder is a temporary one.
    /// </summary>
    static class GameDriver
    {
        static VirtualPad pad;

        public static string Home { get; private set; }

        /// <summary>
        /// The one virtual pad of the process, made the first time a script asks for it.
        /// </summary>
        public static VirtualPad Pad
        {
            get
            {
                if (pad == null)
                    pad = new VirtualPad();
                return pad;
            }
        }

        public static void NewHome()
        {
            Home = Path.Combine(Path.GetTempPath(), "arr-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Home);
            Environment.SetEnvironmentVariable("HOME", Home);
        }

        public static void Play(Func<Game, IEnumerable<Func<bool>>> script, double timeoutSeconds = 90)
        {
            if (Home == null)
                NewHome();
            GameInfo.StorageInitialized = false;
            GameInfo.LoadOver = false;
            GameInfo.EnteringName = false;
            GameInfo.SaveOver = false;
            GameInfo.WasPaused = false;
            if (pad != null)
                pad.Release();
            // Not disposed: MonoGame would shut down its sound system, which it starts only once
            // a process
            Game game = new Game();
            Script runner = new Script(game, script(game).GetEnumerator(), timeoutSeconds);
            game.Components.Add(runner);
            game.Run();
            if (runner.Failure != null)
                ExceptionDispatchInfo.Capture(runner.Failure).Throw();
        }

        public static Func<bool> Frames(int count)
        {
            return () => count-- <= 0;
        }

        public static Func<bool> Seconds(double seconds)
        {
            TimeSpan end = TimeSpan.Zero;
            return () =>
            {
                TimeSpan now = Script.Now;
                if (end == TimeSpan.Zero)
                    end = now + TimeSpan.FromSeconds(seconds);
                return now >= end;
            };
        }

        public static Func<bool> Until(Func<bool> condition)
        {
            return condition;
        }

        /// <summary>
        /// Holds the pad's button down for two frames, then lets it go for two.
        /// </summary>
        public static Func<bool> Press(Buttons button)
        {
            int calls = 0;
            return () =>
            {
                calls++;
                if (calls == 1)
                    Pad.Button(button, true);
                if (calls == 3)
                    Pad.Button(button, false);
                return calls > 4;
            };
        }

        /// <summary>
        /// Start on the press-start screen, then Play Game on the main menu, as a player does.
        /// </summary>
        public static IEnumerable<Func<bool>> StartLevel(Game game)
        {
            yield return Until(() => Top<PressStartScreen>(game) != null && Top<PressStartScreen>(game).IsActive);
            yield return Press(Buttons.Start);
            yield return Until(() => Top<MainMenuScreen>(game) != null && Top<MainMenuScreen>(game).IsActive);
            yield return Press(Buttons.A);
            yield return Until(() => Screens(game).Length == 1 && Screens(game)[0] is GameplayScreen && Screens(game)[0].IsActive);
        }

        public static GameScreen[] Screens(Game game)
        {
            return game.ScreenManager.GetScreens();
        }

        public static T Top<T>(Game game) where T : GameScreen
        {
            return Screens(game).OfType<T>().LastOrDefault();
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        public static Level Level(Game game)
        {
            return Field<Level>(Top<GameplayScreen>(game), "Level");
        }

        /// <summary>
        /// Steps once a drawn frame: SDL reads the pad once a frame, however many updates the
        /// fixed time step runs in it.
        /// </summary>
        class Script : DrawableGameComponent
        {
            bool drawn = true;
            public static TimeSpan Now;
            readonly IEnumerator<Func<bool>> steps;
            readonly Stopwatch clock = Stopwatch.StartNew();
            readonly double timeoutSeconds;
            Func<bool> waiting;
            public Exception Failure { get; private set; }

            public Script(Game game, IEnumerator<Func<bool>> steps, double timeoutSeconds) : base(game)
            {
                this.steps = steps;
                this.timeoutSeconds = timeoutSeconds;
                UpdateOrder = -1;
            }

            public override void Update(GameTime gameTime)
            {
                Now = gameTime.TotalGameTime;
                if (!drawn)
                    return;
                drawn = false;
                try
                {
                    if (clock.Elapsed.TotalSeconds > timeoutSeconds)
                        throw new TimeoutException("the script waited too long on step " + steps.Current);
                    while (waiting == null || waiting())
                    {
                        if (!steps.MoveNext())
                        {
                            Game.Exit();
                            return;
                        }
                        waiting = steps.Current;
                    }
                }
                catch (Exception e)
                {
                    Failure = e;
                    Game.Exit();
                }
            }

            public override void Draw(GameTime gameTime)
            {
                drawn = true;
            }
        }
    }
}
