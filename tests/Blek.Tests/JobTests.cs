/*
 * Drives the whole game through simulated touches and back presses to check the menus, level
 * select, help pages, play, pause, settings, saving, trial mode and exit. The helpers build on
 * Phone's Step, Tap and Stroke. Menu brings the one shared game back to the start screen from
 * wherever the previous test left it. OpenLevelOne and EnterLevel walk from there into a level,
 * and Win adds the stroke from the Winning table for that level. Tests read private game state
 * through Field and saved files through Saved, so each assertion sees what the game holds after
 * the last finished update.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input.Touch;
using Xunit;


namespace Blek.Tests
{
    /// <summary>
    /// Inherits the static Phone helpers. Every test here shares the same running game, so each
    /// test begins with Menu, EnterLevel, Win or Launch to reach a known state instead of relying
    /// on test order.
    /// </summary>
    public class JobTests : Phone
    {
        /// <summary>
        /// Returns to the start screen from any state and waits until it has finished loading. The
        /// checks below run in order, so a state reached by an earlier Back press is still handled
        /// by the later checks.
        /// </summary>
        internal static void Menu()
        {
            if (Game.currentGameState == Game1.GameState.InGame)
            {
                // Pause shows that Back during play opens the pause state, so a level being played
                // or starting needs two presses. Other level states, such as the help pages, leave
                // with one press, as LeaveALevel checks.
                if (Level.currentLevelState == Level.LevelState.InLevel || Level.currentLevelState == Level.LevelState.StartLevel)
                    Back();
                Back();
            }
            if (Game.currentGameState == Game1.GameState.LevelSelect)
                Back();
            // Back is not used here because Exit shows that Back in the Ad state asks the game to
            // quit, so the state is assigned directly instead.
            if (Game.currentGameState == Game1.GameState.Ad)
                Game.currentGameState = Game1.GameState.Start;
            // Steps until ShowBG is set, loadingTime is past 500 and the state is Start, or until
            // 5000 updates have passed. The cap keeps a stuck game from looping forever, and the
            // five extra updates follow either way.
            for (int i = 0; i < 5000 && !(Field<bool>(Game, "ShowBG") && Field<int>(Game, "loadingTime") > 500
                && Game.currentGameState == Game1.GameState.Start); i++)
                Step();
            Step(5);
        }

        // from the menu through the level select into level 1, which opens on its help pages
        internal static void OpenLevelOne()
        {
            Menu();
            // Opens the level select, as LevelSelect asserts; the 25 updates match the wait that
            // LevelSelect uses before it checks moveLeft.
            Tap(715, 240);
            Step(25);
            // This button enters Level01, as EnterALevel asserts. Entering can take several
            // updates, so the loop waits up to 100 for InGame and then adds one more.
            Tap(615, 155);
            for (int i = 0; i < 100 && Game.currentGameState != Game1.GameState.InGame; i++)
                Step();
            Step();
        }

        // past the help pages of level 1 into the level
        internal static void EnterLevel(Level.LevelNumber number)
        {
            OpenLevelOne();
            // Three taps pass the help pages; HowToPlay shows that the third tap switches the
            // level state to InLevel.
            Tap(400, 240);
            Tap(400, 240);
            Tap(400, 240);
            // Other levels are reached by switching currentLevel directly and setting
            // enteringLevel, not by winning the levels before them. The 110 updates follow for
            // every number, Level01 included.
            if (number != Level.LevelNumber.Level01)
            {
                Level.currentLevel = number;
                Level.enteringLevel = true;
            }
            Step(110);
        }

        /// <summary>
        /// Both properties read the private Level fields by reflection on each access, so a player
        /// or list that the game replaces is picked up. The menu has its own player on Game, which
        /// InkOnTheMenu reads.
        /// </summary>
        internal static UserControlledSprite Player { get { return Field<UserControlledSprite>(Level, "player"); } }
        internal static List<AutomatedCircles> Circles { get { return Field<List<AutomatedCircles>>(Level, "LevelCircles"); } }

        // draws a straight stroke until it touches a circle, and lifts the finger
        internal static void StrokeToCircle(Vector2 start, Vector2 step)
        {
            // At most 300 points are drawn, and the finger lifts as soon as Player.Repeate turns
            // true. With start (60, 230) and step (10, 0), the finger moves through (70, 230),
            // (80, 230) and so on until then.
            Stroke(start, step, 300, () => Player.Repeate);
        }

        // plays on until every circle of the level is popped
        internal static bool PlayUntilCompleted(int updates)
        {
            // Steps at most updates times and stops early once LevelCompleated is set. The flag is
            // read once more for the result, so an updates value of zero only reports the current
            // state.
            for (int i = 0; i < updates && !Field<bool>(Level, "LevelCompleated"); i++)
                Step();
            return Field<bool>(Level, "LevelCompleated");
        }

        // plays on until the level is won and the next one is loaded, or the ink is gone
        internal static bool PlayUntilWon(int updates = 1500)
        {
            // The 32 updates after completion let the game move on: PlayALevel then finds Level02
            // current. The result only says whether completion came within updates, not whether
            // the next level loaded.
            bool won = PlayUntilCompleted(updates);
            Step(32);
            return won;
        }

        internal static void Win(Level.LevelNumber number)
        {
            EnterLevel(number);
            // Row (int)number holds start x, start y, step x and step y, so the 60 rows must stay
            // in the order of Level.LevelNumber. A number past the last row throws
            // IndexOutOfRangeException.
            float[] stroke = Winning[(int)number];
            StrokeToCircle(new Vector2(stroke[0], stroke[1]), new Vector2(stroke[2], stroke[3]));
        }

        internal static int Saved(string name)
        {
            // FileMode.Open throws when the file is missing, so only ask for a setting that has
            // already been written.
            using (Stream stream = IsolatedStorageFile.GetUserStoreForApplication().OpenFile("InkFiles\\" + name + ".save", FileMode.Open))
            {
                // The value is the first four bytes read as an Int32 by BitConverter, the same
                // layout Launch writes with BitConverter.GetBytes, so a file written with 2 reads
                // back as 2.
                byte[] data = new byte[4];
                stream.Read(data, 0, 4);
                return BitConverter.ToInt32(data, 0);
            }
        }

        // the start and the direction of a stroke that wins each level
        internal static readonly float[][] Winning =
        {
            new float[] { 60, 230, 10, 0 },
            new float[] { 60, 230, 10, 0 },
            new float[] { 60, 120, 10, 0 },
            new float[] { 390, 20, 0, 10 },
            new float[] { 60, 40, 8, 6 },
            new float[] { 100, 60, 10, 2 },
            new float[] { 700, 100, -10, 3 },
            new float[] { 40, 350, 10, 0 },
            new float[] { 80, 440, 8, -5 },
            new float[] { 150, 30, 9, 2.5f },
            new float[] { 60, 230, 10, 0 },
            new float[] { 60, 40, 8, 6 },
            new float[] { 100, 60, 10, 2 },
            new float[] { 200, 20, 0, 10 },
            new float[] { 40, 230, 10, 0 },
            new float[] { 80, 440, 8, -5 },
            new float[] { 700, 100, -10, 3 },
            new float[] { 100, 420, 10, -2 },
            new float[] { 40, 400, 6, -2 },
            new float[] { 40, 400, 6, -2 },
            new float[] { 60, 60, 6, 2 },
            new float[] { 720, 420, -4, -3 },
            new float[] { 40, 300, 6, -1.5f },
            new float[] { 400, 440, 0.6f, -3 },
            new float[] { 80, 420, 7, -2 },
            new float[] { 60, 40, 5, 2 },
            new float[] { 740, 440, -5, -3 },
            new float[] { 40, 240, 6, -1 },
            new float[] { 60, 230, 10, 0 },
            new float[] { 60, 380, 10, 0 },
            new float[] { 100, 60, 10, 2 },
            new float[] { 40, 100, 8, 3 },
            new float[] { 60, 230, 10, 0 },
            new float[] { 700, 420, -8, -3 },
            new float[] { 60, 120, 10, 0 },
            new float[] { 80, 440, 8, -5 },
            new float[] { 60, 230, 10, 0 },
            new float[] { 60, 330, 10, -1 },
            new float[] { 700, 60, -10, 3 },
            new float[] { 40, 440, 9, -4 },
            new float[] { 60, 120, 10, 0 },
            new float[] { 60, 380, 10, 0 },
            new float[] { 390, 440, 0, -8 },
            new float[] { 60, 60, 8, 4 },
            new float[] { 700, 420, -10, -1 },
            new float[] { 60, 240, 10, 0 },
            new float[] { 60, 330, 10, -1 },
            new float[] { 100, 100, 9, 3 },
            new float[] { 740, 240, -10, 0 },
            new float[] { 60, 420, 10, -3 },
            new float[] { 60, 330, 8, -4 },
            new float[] { 40, 420, 8, -3 },
            new float[] { 60, 60, 10, 2 },
            new float[] { 720, 100, -8, 3 },
            new float[] { 100, 440, 9, -3 },
            new float[] { 60, 240, 10, 0 },
            new float[] { 40, 60, 7, 3 },
            new float[] { 740, 420, -9, -2 },
            new float[] { 60, 400, 10, -1 },
            new float[] { 60, 60, 9, 3 }

        };

        [Fact]
        public void EveryLevelCanBeWon()
        {
            // Failing levels are collected as 1-based numbers, so index 0 is reported as level 1.
            // One run lists every failure instead of stopping at the first.
            List<int> lost = new List<int>();
            for (int i = 0; i < 60; i++)
            {
                // The menu walk runs only when the game is outside InGame, for example before the
                // first level. Otherwise the next level is switched in place below.
                if (Game.currentGameState != Game1.GameState.InGame)
                    EnterLevel((Level.LevelNumber)i);
                // Setting currentLevel and calling resetLevels loads level i without the menus;
                // the 110 updates match EnterLevel's wait before the stroke.
                Level.currentLevel = (Level.LevelNumber)i;
                Level.resetLevels();
                Step(110);
                StrokeToCircle(new Vector2(Winning[i][0], Winning[i][1]), new Vector2(Winning[i][2], Winning[i][3]));
                // PlayUntilWon's default of 1500 updates bounds each level, so a stroke that
                // misses costs time but does not hang the test.
                if (!PlayUntilWon())
                    lost.Add(i + 1);
            }
            Assert.Empty(lost);
        }

        [Fact]
        public void Start()
        {
            Menu();
            // 2 is the value Launch writes to CurrentLevel.save before the game starts.
            Assert.Equal(2, LevelAtStart);
            Assert.True(Field<bool>(Game, "DrawInk"));
            Assert.Equal(Game1.GameState.Start, Game.currentGameState);
            Assert.Equal(Level.LevelState.StartLevel, Level.currentLevelState);
        }

        [Fact]
        public void InkOnTheMenu()
        {
            Menu();
            UserControlledSprite player = Field<UserControlledSprite>(Game, "player");
            // Twenty points of step (5, 0) from (100, 320) lift the finger at (200, 320). The
            // stroke repeats after release, so ten updates later the menu's player must be past x
            // 200.
            Stroke(new Vector2(100, 320), new Vector2(5, 0), 20);
            Assert.True(player.Repeate);
            Step(10);
            Assert.True(player.GetPosition.X > 200);
            // The menu has its own ink engine, and its particle list must fill from the stroke.
            Assert.NotEmpty(Field<List<Particle>>(Field<ParticleEngine>(Game, "Ink"), "particles"));
        }

        [Fact]
        public void LevelSelect()
        {
            Menu();
            Tap(715, 240);
            Assert.Equal(Game1.GameState.LevelSelect, Game.currentGameState);
            Step(25);
            // moveLeft must reach 240 within the 25 updates after the level select opens.
            Assert.Equal(240, Field<int>(Game, "moveLeft"));
            AutomatedSprite panel = Field<AutomatedSprite>(Game, "LevelWhiteLayer");
            // An upward drag of ten points of (0, -15) from (650, 400) ends at (650, 250) and must
            // scroll the panel above y 0. The reverse drag must bring it back to exactly 0.
            Stroke(new Vector2(650, 400), new Vector2(0, -15), 10);
            Step(30);
            Assert.True(panel.GetPosition.Y < 0);
            Stroke(new Vector2(650, 100), new Vector2(0, 15), 10);
            Step(30);
            Assert.Equal(0, panel.GetPosition.Y);
            // A tap at (100, 240), and later Back, must each return from the level select to
            // Start.
            Tap(100, 240);
            Step(30);
            Assert.Equal(Game1.GameState.Start, Game.currentGameState);

            Tap(715, 240);
            Step(25);
            Back();
            Step(30);
            Assert.Equal(Game1.GameState.Start, Game.currentGameState);

            // Ten points of (10, 0) from (300, 230), lifted at (400, 230), must open the level
            // select from the start screen.
            Stroke(new Vector2(300, 230), new Vector2(10, 0), 10);
            Step(60);
            Assert.Equal(Game1.GameState.LevelSelect, Game.currentGameState);
        }

        [Fact]
        public void EnterALevel()
        {
            Menu();
            // Saving CurrentLevel 0 fixes what the level select shows, so the two button taps
            // below give the same result whatever an earlier test saved.
            Game1.CurrentLevel = 0;
            Level.SaveProgress();
            Tap(715, 240);
            Step(25);
            // This tap must leave the game in LevelSelect, while the tap at (615, 155) enters
            // Level01.
            Tap(685, 155);
            Step(30);
            Assert.Equal(Game1.GameState.LevelSelect, Game.currentGameState);
            Tap(615, 155);
            Step(60);
            Assert.Equal(Game1.GameState.InGame, Game.currentGameState);
            Assert.Equal(Level.LevelNumber.Level01, Level.currentLevel);
        }

        [Fact]
        public void HowToPlay()
        {
            OpenLevelOne();
            Assert.Equal(Level.LevelState.Help, Level.currentLevelState);
            Tap(400, 240);
            Tap(400, 240);
            // HTPCounter counts the help pages passed: two taps give 2, and the third tap ends the
            // help.
            Assert.Equal(2, Field<int>(Level, "HTPCounter"));
            Tap(400, 240);
            Assert.Equal(Level.LevelState.InLevel, Level.currentLevelState);
        }

        [Fact]
        public void PlayALevel()
        {
            EnterLevel(Level.LevelNumber.Level01);
            // The caption is read from the private LevelTextString field, so a changed level 1
            // text fails this test.
            Assert.Equal("Touch every circle", Field<string>(Level, "LevelTextString"));
            StrokeToCircle(new Vector2(60, 230), new Vector2(10, 0));
            Assert.True(Player.Repeate);
            // Three updates after the finger lifts, the first circle must be marked hit and have
            // an alpha below the full 255.
            Step(3);
            AutomatedCircles circle = Circles[0];
            Assert.True(circle.ifHitted);
            Assert.True(circle.Alpha < 255);
            Assert.True(PlayUntilWon());
            Assert.Equal(Level.LevelNumber.Level02, Level.currentLevel);
        }

        [Fact]
        public void BlackCircles()
        {
            EnterLevel(Level.LevelNumber.Level11);
            StrokeToCircle(new Vector2(206, 278), new Vector2(13, -6));
            bool popped = false, black = false;
            // popped records whether the first circle was hit in any update before the black
            // collision. The assertions below require that circle to be unhit once BlackCollision
            // is set.
            for (int i = 0; i < 60 && !black; i++)
            {
                Step();
                popped |= Circles[0].ifHitted;
                black = Field<bool>(Level, "BlackCollision");
            }
            Assert.True(popped && black);
            // After the black collision no circle may stay hit, so touching black undoes every pop
            // of the stroke.
            Assert.DoesNotContain(Circles, c => c.ifHitted);
        }

        [Fact]
        public void Bullets()
        {
            Win(Level.LevelNumber.Level19);
            // The completion result is ignored; the checks below look at the first bullet and the
            // second circle.
            PlayUntilCompleted(300);
            AutomatedSprite bullet = Field<List<AutomatedSprite>>(Level, "LevelBullets")[0];
            Assert.True(bullet.Fired);
            Assert.Same(Field<Texture2D>(Level, "CircleOrange10"), bullet.gettexture());
            // The check passes while the bullet still overlaps the second circle or once it is
            // left of that circle's position, so it does not depend on the exact update it runs
            // in.
            Assert.True(bullet.collisionRectangle.Intersects(Circles[1].collisionRectangle) || bullet.GetPosition.X < Circles[1].GetPosition.X);
            Assert.True(Circles[1].ifHitted);
        }

        [Fact]
        public void RotatingBullets()
        {
            Win(Level.LevelNumber.Level30);
            PlayUntilCompleted(300);
            List<RotatingBullets> bullets = Field<List<RotatingBullets>>(Level, "LevelRotatingBullets");
            Assert.All(bullets, b => Assert.True(b.Fired));
            // GetRange(8, 8) takes bullets 8 to 15, so level 30 must have at least 16 rotating
            // bullets or this throws. At least one of them must have flown out past x -9000.
            Assert.Contains(bullets.GetRange(8, 8), b => b.GetPosition.X < -9000);
            Assert.True(Field<bool>(Level, "LevelCompleated"));
        }

        [Fact]
        public void Teleport()
        {
            Win(Level.LevelNumber.Level41);
            Rectangle other = Field<List<Rectangle>>(Level, "LevelTeleport")[1];
            bool through = false;
            for (int i = 0; i < 300 && !Field<bool>(Level, "LevelCompleated"); i++)
            {
                Step();
                // through is set if, in any update, the Teleporting flag is on while the player
                // overlaps the second teleport rectangle. The loop ends early once the level
                // completes.
                through |= Field<bool>(Level, "Teleporting") && Player.collisionRectangle.Intersects(other);
            }
            Assert.True(through);
            Assert.True(Field<bool>(Level, "LevelCompleated"));
        }

        [Fact]
        public void Progress()
        {
            // Launch does nothing once the game runs, so this test sets and saves CurrentLevel 0
            // itself rather than relying on the file Launch writes.
            Launch();
            Game1.CurrentLevel = 0;
            Level.SaveProgress();
            Win(Level.LevelNumber.Level01);
            Assert.True(PlayUntilWon());
            Assert.Equal(1, Game1.CurrentLevel);
            Assert.Equal(1, Saved("CurrentLevel"));
            // Clearing CurrentLevel and calling LoadSettings proves that the 1 comes back from the
            // saved file, not from memory.
            Game1.CurrentLevel = 0;
            Game.LoadSettings();
            Assert.Equal(1, Game1.CurrentLevel);
            Menu();
            Tap(715, 240);
            List<AutomatedSprite> buttons = Field<List<AutomatedSprite>>(Game, "LevelBTNBGLayer");
            // With CurrentLevel 1, the first level button shows the unlocked texture and the
            // second shows the current-level texture.
            Assert.Same(Field<Texture2D>(Game, "LevelBTNUnlockedTexture"), buttons[0].gettexture());
            Assert.Same(Field<Texture2D>(Game, "CurrentLevelBTNTexture"), buttons[1].gettexture());
        }

        [Fact]
        public void Pause()
        {
            EnterLevel(Level.LevelNumber.Level02);
            // The button at (760, 20) pauses the level, and after 25 updates the tap at (600, 380)
            // resumes play.
            Tap(760, 20);
            Assert.Equal(Level.LevelState.LevelPause, Level.currentLevelState);
            Step(25);
            Tap(600, 380);
            Assert.Equal(Level.LevelState.InLevel, Level.currentLevelState);
            // Back during play pauses as well, and resuming keeps the same level.
            Back();
            Assert.Equal(Level.LevelState.LevelPause, Level.currentLevelState);
            Tap(600, 380);
            Assert.Equal(Level.LevelState.InLevel, Level.currentLevelState);
            Assert.Equal(Level.LevelNumber.Level02, Level.currentLevel);
        }

        [Fact]
        public void PauseSettings()
        {
            EnterLevel(Level.LevelNumber.Level02);
            Tap(760, 20);
            Step(25);
            bool sound = GameSettings.sound;
            Tap(325, 380);
            Assert.Equal(!sound, GameSettings.sound);
            // Sound.save holds the new setting: 1 after switching sound on, 0 after switching it
            // off.
            Assert.Equal(sound ? 0 : 1, Saved("Sound"));
            Tap(325, 380);
            Assert.Equal(sound, GameSettings.sound);
            Assert.False(GameSettings.SmallScreenMode);
            // The button at (190, 380) toggles SmallScreenMode, which is saved as 1 in
            // FingerMode.save when on.
            Tap(190, 380);
            Assert.True(GameSettings.SmallScreenMode);
            Assert.Equal(1, Saved("FingerMode"));
            Assert.Contains("review page", Said(() => Tap(465, 380)));
            Tap(600, 380);
            Input.Touch(TouchLocationState.Pressed, new Vector2(100, 300));
            Step(2);
            // With SmallScreenMode on, a finger pressed at (100, 300) puts the player at (100,
            // 230), 70 above the touch.
            Assert.Equal(new Vector2(100, 230), Player.GetPosition);
            Input.Touch(TouchLocationState.Released, new Vector2(100, 300));
            // Pausing again and tapping (190, 380) must switch the mode off and save 0, which
            // leaves the shared game in normal mode for later tests.
            Tap(760, 20);
            Step(25);
            Tap(190, 380);
            Assert.False(GameSettings.SmallScreenMode);
            Assert.Equal(0, Saved("FingerMode"));
        }

        [Fact]
        public void LeaveALevel()
        {
            EnterLevel(Level.LevelNumber.Level02);
            Back();
            Back();
            Assert.Equal(Game1.GameState.Start, Game.currentGameState);
            OpenLevelOne();
            Assert.Equal(Level.LevelState.Help, Level.currentLevelState);
            Back();
            Assert.Equal(Game1.GameState.Start, Game.currentGameState);
        }

        [Fact]
        public void MenuSound()
        {
            Menu();
            bool sound = GameSettings.sound;
            // The sound button on the start screen toggles the same setting as the pause screen
            // and writes the same file.
            Tap(720, 55);
            Assert.Equal(!sound, GameSettings.sound);
            Assert.Equal(sound ? 0 : 1, Saved("Sound"));
            Tap(720, 55);
            Assert.Equal(sound, GameSettings.sound);
            // After two toggles, the button texture must match the original setting again.
            Assert.Same(Field<Texture2D>(Game, sound ? "SoundBTNTextureOn" : "SoundBTNTextureOff"), Field<Texture2D>(Game, "SoundBTN"));
        }

        [Fact]
        public void Rate()
        {
            Menu();
            // Said captures what the game writes to the console during the tap.
            Assert.Contains("review page", Said(() => Tap(720, 425)));
        }

        [Fact]
        public void Trial()
        {
            Launch();
            // Launch does not set trial mode, so this relies on Guide.IsTrialMode being true from
            // the start; the end of the test puts it back to true.
            Assert.True(GameSettings.isTrial);
            Game1.CurrentLevel = 9;
            Level.SaveProgress();
            // With CurrentLevel 9 saved, winning level 10 in trial mode must send the player to
            // the buy page and return to Start. CurrentLevel must stay at 9 both in memory and in
            // the file.
            Win(Level.LevelNumber.Level10);
            string said = Said(() => PlayUntilWon());
            Assert.Contains("buy page", said);
            Assert.Equal(Game1.GameState.Start, Game.currentGameState);
            Assert.Equal(9, Game1.CurrentLevel);
            Assert.Equal(9, Saved("CurrentLevel"));
            // With IsTrialMode off, opening the level select must clear isTrial.
            Guide.IsTrialMode = false;
            Menu();
            Tap(715, 240);
            Assert.False(GameSettings.isTrial);
            // Trial mode is put back and checked again before the test ends, because every later
            // test runs on this same game.
            Guide.IsTrialMode = true;
            Game.checkIfTrial();
        }

        [Fact]
        public void Exit()
        {
            Menu();
            // Back on the start screen leads to the Ad state instead of quitting.
            Back();
            Assert.Equal(Game1.GameState.Ad, Game.currentGameState);
            Assert.Contains("00000000-0000-0000-0000-000000000000", Said(() => Tap(385, 390)));
            // Both a touch at (740, 440) and Back in the Ad state must ask the game to exit.
            // ExitAsked clears the request each time, so the second check does not depend on the
            // first.
            Input.Touch(TouchLocationState.Pressed, new Vector2(740, 440));
            Step();
            Assert.True(ExitAsked());
            Input.Touch(TouchLocationState.Released, new Vector2(740, 440));
            Input.PressBack();
            Step();
            Assert.True(ExitAsked());
            // The state is reset by assignment because Back here would only ask to exit again.
            Game.currentGameState = Game1.GameState.Start;
        }

        [Fact]
        public void LastLevel()
        {
            Win(Level.LevelNumber.Level60);
            Assert.True(PlayUntilWon());
            // Winning the last level sets GameFinished and keeps Level60 current instead of moving
            // on, with every circle unhit.
            Assert.True(Field<bool>(Level, "GameFinished"));
            Assert.Equal(Level.LevelNumber.Level60, Level.currentLevel);
            Assert.DoesNotContain(Circles, c => c.ifHitted);
        }
    }
}
