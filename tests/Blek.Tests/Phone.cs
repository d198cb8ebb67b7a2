/*
 * Runs the test process's single Game1 and hands control back and forth with two semaphores, so a
 * test advances the game one update at a time. Launch starts the thread once and waits for the
 * first update. Step, Tap, Stroke and Back release the game for one or more updates and block
 * until the Driver component signals again. OnGame runs an action inside an update on the game's
 * thread. Exceptions on that thread are stored in failure and rethrown by the next Wait.
 */
using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Reflection;
using System.Threading;
using Blek;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input.Touch;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Blek.Tests
{
    // Runs the one Game1 of the test process on its own thread, as Program does, and lets the tests
    // play it one update at a time: between two Step calls the game waits inside its update.
    public abstract class Phone
    {
        static Game1 game;
        static PhoneInput input;
        static Thread thread;
        /// <summary>
        /// toGame lets the game leave its current update, and toTest tells the test that the game
        /// has stopped again. Each Release on one side pairs with one Wait on the other.
        /// </summary>
        static readonly SemaphoreSlim toGame = new SemaphoreSlim(0), toTest = new SemaphoreSlim(0);
        static Exception failure;

        internal static int LevelAtStart;
        internal static Game1 Game { get { Launch(); return game; } }
        internal static PhoneInput Input { get { Launch(); return input; } }

        internal static void Launch()
        {
            // Only the first call does anything. Later calls, including those in Progress and
            // Trial, find the game already running and leave its state and files alone.
            if (thread != null)
                return;
            IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication();
            foreach (string file in store.GetFileNames("*"))
                store.DeleteFile(file);
            // a player who has unlocked level 3
            using (Stream stream = store.CreateFile("InkFiles\\CurrentLevel.save"))
                stream.Write(BitConverter.GetBytes(2), 0, 4);
            thread = new Thread(() =>
            {
                try
                {
                    game = new Game1();
                    // With a variable time step each tick of Run performs one Update, so a Step is
                    // one update however much time has passed.
                    game.IsFixedTimeStep = false;
                    input = new PhoneInput(game);
                    game.Components.Add(input);
                    // Driver blocks the game thread inside each update until the next Step, and
                    // its first signal is what Launch's Wait receives.
                    game.Components.Add(new Driver(game));
                    game.Run();
                }
                catch (Exception e)
                {
                    failure = e;
                }
                // The semaphore is also released when Run ends or throws, so a waiting test wakes
                // and Wait rethrows the stored exception instead of timing out.
                toTest.Release();
            });
            // A background thread does not keep the process alive, so the test run can finish
            // while the game sits blocked in an update.
            thread.IsBackground = true;
            thread.Start();
            Wait();
            LevelAtStart = Game1.CurrentLevel;
        }

        static Action work;

        static void Wait()
        {
            // Sixty seconds without a signal means the game thread is stuck. failure is cleared
            // after it is read, so each exception is reported once.
            Assert.True(toTest.Wait(TimeSpan.FromSeconds(60)), "the game stopped answering");
            Exception e = failure;
            failure = null;
            if (e != null)
                throw new Exception("the game failed", e);
        }

        // runs on the game's thread, which holds the graphics device
        internal static void OnGame(Action action)
        {
            Launch();
            // work is set before the release, so Driver runs it within the update it is paused in,
            // without advancing the game.
            work = action;
            toGame.Release();
            Wait();
        }

        internal static void Step(int updates = 1)
        {
            Launch();
            for (int i = 0; i < updates; i++)
            {
                toGame.Release();
                Wait();
            }
        }

        internal static Level Level { get { return Game.levels; } }

        internal static T Field<T>(object owner, string name)
        {
            // Reflects on the runtime type of owner. A name not found there makes GetField return
            // null, so the call fails with NullReferenceException, and a wrong T fails with
            // InvalidCastException.
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        internal static void Tap(float x, float y)
        {
            // A tap costs three updates: one with the finger down and two after it lifts.
            Input.Touch(TouchLocationState.Pressed, new Vector2(x, y));
            Step();
            Input.Touch(TouchLocationState.Released, new Vector2(x, y));
            Step(2);
        }

        // draws a straight stroke, one point an update, and lifts the finger after the points, or once until holds
        internal static void Stroke(Vector2 start, Vector2 step, int points, Func<bool> until = null)
        {
            Input.Touch(TouchLocationState.Pressed, start);
            Step();
            int i = 1;
            // i survives the loop, so the finger lifts at the last point reached: with 20 points
            // and no until, that is start + step * 20.
            for (; i < points && (until == null || !until()); i++)
            {
                Input.Touch(TouchLocationState.Moved, start + step * i);
                Step();
            }
            Input.Touch(TouchLocationState.Released, start + step * i);
            Step();
        }

        internal static string Said(Action action)
        {
            TextWriter console = Console.Out;
            StringWriter said = new StringWriter();
            // Console.Out is process-wide, so output from the game thread during the action's
            // Steps is captured too, and the finally restores it even when the action throws.
            Console.SetOut(said);
            try { action(); }
            finally { Console.SetOut(console); }
            return said.ToString();
        }

        // the game asked to quit: asked, not done, so that the next test has a game
        internal static bool ExitAsked()
        {
            // _shouldExit is a private field of the framework's Game class; clearing it after
            // reading keeps the request from taking effect at the next update.
            FieldInfo field = typeof(Microsoft.Xna.Framework.Game).GetField("_shouldExit", BindingFlags.Instance | BindingFlags.NonPublic);
            bool asked = (bool)field.GetValue(Game);
            field.SetValue(Game, false);
            return asked;
        }

        internal static void Back()
        {
            Input.PressBack();
            Step(3);
        }

        class Driver : GameComponent
        {
            public Driver(Game game)
                : base(game)
            {
                // The high UpdateOrder makes Driver update after the game's components with a
                // lower order, so a Step ends after their changes.
                UpdateOrder = int.MaxValue - 1;
            }

            public override void Update(GameTime gameTime)
            {
                // Each pass signals the test and then blocks. If the test has queued work through
                // OnGame, the loop runs it within the same update. A plain Step leaves work null,
                // so the update returns and the game moves on one frame.
                do
                {
                    if (work != null)
                    {
                        try { work(); }
                        catch (Exception e) { failure = e; }
                        work = null;
                    }
                    toTest.Release();
                    toGame.Wait();
                }
                while (work != null);
            }
        }
    }
}
