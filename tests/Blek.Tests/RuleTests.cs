/*
 * Tests game rules on single objects and on level data, mostly below the game loop. Sprites, ink
 * engines and bullets are built directly and updated with a fixed 16 ms GameTime and a touch
 * collection placed in Game1.TC, so a test controls every input of each update. Tests that need a
 * loaded level go through JobTests.EnterLevel and Phone's shared game. The last two tests check
 * data across all 60 levels and every asset listed in shared/assets.md.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using Xunit;

namespace Blek.Tests
{
    public class RuleTests : Phone
    {
        /// <summary>
        /// Zero total time and 16 ms elapsed; the same instance is reused for every direct update.
        /// </summary>
        static readonly GameTime frame = new GameTime(TimeSpan.Zero, TimeSpan.FromMilliseconds(16));

        static void Feed(Sprite sprite, params TouchLocation[] touches)
        {
            // Touches reach sprites through the static Game1.TC, so setting it and calling Update
            // directly acts as one update. Passing no touches means no finger is down, and the
            // rectangle is the 800 by 480 screen.
            Game1.TC = new TouchCollection(touches);
            sprite.Update(frame, new Rectangle(0, 0, 800, 480));
        }

        static UserControlledSprite Draw(bool mainMenu, float x, float y, float dx, int points)
        {
            // The player starts at (-1000, -1000) with no texture. For example, Draw(false, 700,
            // 100, 10, 7) presses at x 700, moves through 710 to 760 and releases at 770.
            UserControlledSprite player = new UserControlledSprite(null, new Vector2(-1000, -1000), new Point(20, 20), 0, new Point(1, 1), new Point(1, 1), Vector2.Zero, 0);
            player.isMainMenu = mainMenu;
            Feed(player, new TouchLocation(1, TouchLocationState.Pressed, new Vector2(x, y)));
            for (int i = 1; i < points; i++)
                Feed(player, new TouchLocation(1, TouchLocationState.Moved, new Vector2(x + dx * i, y)));
            Feed(player, new TouchLocation(1, TouchLocationState.Released, new Vector2(x + dx * points, y)));
            return player;
        }

        // the positions the released stroke repeats through, until it is gone
        static List<float> Repeats(UserControlledSprite player)
        {
            List<float> xs = new List<float>();
            // Stops once X returns to -1000 or after 300 updates; only X is checked.
            for (int i = 0; i < 300 && player.GetPosition.X != -1000; i++)
            {
                xs.Add(player.GetPosition.X);
                Feed(player);
            }
            return xs;
        }

        [Fact]
        public void StrokeRepeatsMirroredAtTheSidesUntilGone()
        {
            Launch();
            // The first eight X values after the release at 770 must be 770, 780, 790, then 760,
            // 750, 740, 740, 730, so the repeat turns back at the right side instead of leaving
            // the screen.
            UserControlledSprite right = Draw(false, 700, 100, 10, 7);
            Assert.True(right.Repeate);
            List<float> xs = Repeats(right);
            Assert.Equal(new float[] { 770, 780, 790, 760, 750, 740, 740, 730 }, xs.Take(8));
            Assert.True(right.ReachedEdge);
            Assert.Equal(new Vector2(-1000, -1000), right.GetPosition);
            Assert.Equal(100, right.RepeatLastPos.Y);

            // A leftward stroke from x 60 must set ReachedZero and come back on the right: every X
            // stays at most 790, and the last one is past 700.
            UserControlledSprite left = Draw(false, 60, 300, -10, 7);
            xs = Repeats(left);
            Assert.True(left.ReachedZero);
            Assert.True(xs.Max() <= 790 && xs.Last() > 700);
            Assert.Equal(new Vector2(-1000, -1000), left.GetPosition);
        }

        [Fact]
        public void ShortStrokesAndTheMenuEdgeAreNotRepeated()
        {
            Launch();
            // Three points, from 300 to a release at 330, are too short to repeat, and after one
            // more update the player is at (-100, -100).
            UserControlledSprite tap = Draw(false, 300, 300, 10, 3);
            Feed(tap);
            Assert.False(tap.Repeate);
            Assert.Equal(new Vector2(-100, -100), tap.GetPosition);

            // On the main menu, an eight-point stroke from 560, released at 640, repeats from
            // RepeatStartPos (590, 300) instead of from its first point.
            UserControlledSprite menu = Draw(true, 560, 300, 10, 8);
            Assert.True(menu.Repeate);
            Assert.Equal(new Vector2(590, 300), menu.RepeatStartPos);
        }

        [Fact]
        public void InkTrailFillsTheGapAndFades()
        {
            Launch();
            // A single null texture is enough because the test never draws.
            ParticleEngine ink = new ParticleEngine(new List<Texture2D> { null }, Vector2.Zero, Vector2.Zero);
            ink.PrevEmitterLocation = new Vector2(0, 0);
            ink.EmitterLocation = new Vector2(100, 50);
            // Moving the emitter from (0, 0) to (100, 50) fills the gap with 50 evenly spaced
            // particles: the first at (2, 1), one fiftieth of the way, and the last on the new
            // location.
            ink.Update();
            Assert.Equal(new Vector2(2, 1), ink.ParticlesPositions[0]);
            Assert.Equal(new Vector2(100, 50), ink.ParticlesPositions[49]);
            List<Particle> particles = Field<List<Particle>>(ink, "particles");
            Assert.Equal(50, particles.Count);

            // A jump to (600, 50) is not filled, so every position in this update is the new
            // location.
            ink.EmitterLocation = new Vector2(600, 50);
            ink.Update();
            Assert.All(ink.ParticlesPositions, p => Assert.Equal(new Vector2(600, 50), p));

            // After 40 more updates the count holds steady from one update to the next, and the
            // first particle in the list is smaller than the last.
            for (int i = 0; i < 40; i++)
                ink.Update();
            int count = particles.Count;
            ink.Update();
            Assert.Equal(count, particles.Count);
            Assert.True(particles[0].Size < particles[particles.Count - 1].Size);
            ink.clearEngine();
            Assert.Empty(particles);
        }

        static RotatingBullets Bullet(bool quarter, bool nonStop)
        {
            // Every bullet starts at (100, 100); only the quarter and nonStop flags differ between
            // the kinds tested.
            return new RotatingBullets(null, new Vector2(100, 100), new Point(10, 10), 0, new Point(1, 1), new Point(1, 1), Vector2.Zero, "", 0, true, 0, "right", 5, 40, true, quarter, nonStop);
        }

        /// <summary>
        /// Runs the given number of direct updates, with the empty rectangle as the screen, and
        /// returns the angle reached.
        /// </summary>
        static float Turn(RotatingBullets bullet, int updates)
        {
            for (int i = 0; i < updates; i++)
                bullet.Update(frame, Rectangle.Empty);
            return bullet.angle;
        }

        [Fact]
        public void RotatingBulletsTurnByTheirKindAndFlyOutWhenFired()
        {
            RotatingBullets stopAndGo = Bullet(false, false);
            // Stop-and-go: 72 updates reach -360, five degrees an update, at distance 40 from the
            // start. The angle then holds for 200 updates and moves on within five more.
            Assert.Equal(-360, Turn(stopAndGo, 72));
            Assert.Equal(40, Vector2.Distance(stopAndGo.GetPosition, stopAndGo.StartPosition), 3);
            Assert.Equal(-360, Turn(stopAndGo, 200));
            Assert.True(Turn(stopAndGo, 5) < -360);

            // Non-stop: 100 updates give -500, again five degrees each, with no hold.
            Assert.Equal(-500, Turn(Bullet(false, true), 100));

            RotatingBullets quarter = Bullet(true, false);
            // Quarter: 18 updates give -90, a hold of at least 50 updates follows, and then the
            // bullet turns further.
            Assert.Equal(-90, Turn(quarter, 18));
            Assert.Equal(-90, Turn(quarter, 50));
            Assert.True(Turn(quarter, 5) < -90);

            // Fired at angle 90, the bullet moves 20 in x and none in y over 10 updates, two an
            // update. resetPosition then puts it back at its start with angle 0.
            quarter.setAngle(90);
            quarter.Fired = true;
            Vector2 from = quarter.GetPosition;
            Turn(quarter, 10);
            Assert.Equal(from.X + 20, quarter.GetPosition.X, 3);
            Assert.Equal(from.Y, quarter.GetPosition.Y, 3);
            quarter.resetPosition();
            Assert.Equal(quarter.StartPosition, quarter.GetPosition);
            Assert.Equal(0, quarter.angle);
        }

        [Fact]
        public void PoppedCirclesComeBackWhenTheInkLeavesOrANewStrokeBegins()
        {
            JobTests.EnterLevel(Level.LevelNumber.Level02);
            List<AutomatedCircles> circles = JobTests.Circles;
            // A stroke straight down x 300 pops the first circle. The loop ends once the player is
            // below y 580, past the 480 screen height, and two updates later the circle must be
            // unhit again.
            JobTests.StrokeToCircle(new Vector2(300, 100), new Vector2(0, 10));
            bool popped = false;
            for (int i = 0; i < 60 && JobTests.Player.GetPosition.Y <= 580; i++)
            {
                Step();
                popped |= circles[0].ifHitted;
            }
            Step(2);
            Assert.True(popped);
            Assert.False(circles[0].ifHitted);

            JobTests.StrokeToCircle(new Vector2(300, 100), new Vector2(0, 10));
            Step(3);
            Assert.True(circles[0].ifHitted);
            // Pressing a new finger at (100, 400) while the circle is hit must clear the hit
            // within two updates.
            Input.Touch(TouchLocationState.Pressed, new Vector2(100, 400));
            Step(2);
            Assert.False(circles[0].ifHitted);
            Input.Touch(TouchLocationState.Released, new Vector2(100, 400));
            Step();

            // a circle built at half scale grows from half scale again after its scale is reset
            AutomatedCircles half = new AutomatedCircles(null, new Vector2(100, 100), new Point(70, 70), 0, new Point(1, 1), new Point(1, 1), Vector2.Zero, "", 0, 0.5f, 0);
            // Each Update advances the circle once: one update before the hit, one after it, and
            // one after ResetScale, after which x must be 114.
            half.Update(frame, Rectangle.Empty);
            half.ifHitted = true;
            half.Update(frame, Rectangle.Empty);
            half.ResetScale();
            half.Update(frame, Rectangle.Empty);
            Assert.Equal(114, half.GetPosition.X, 3);
        }

        [Fact]
        public void ResetLevelDesignPutsBulletsAndCirclesBack()
        {
            JobTests.Win(Level.LevelNumber.Level29);
            JobTests.PlayUntilCompleted(300);
            List<RotatingBullets> rotating = Field<List<RotatingBullets>>(Level, "LevelRotatingBullets");
            Assert.All(rotating, b => Assert.True(b.Fired));
            // After the winning stroke on level 29, every rotating bullet has fired.
            // ResetLevelDesign must clear Fired, stop and moveCounter, and return each bullet to
            // StartPosition with the CircleWhite10 texture. It must also leave every circle unhit
            // with EntranceAlpha 0.
            Level.ResetLevelDesign();
            Assert.All(rotating, b => Assert.False(b.Fired || b.stop || b.moveCounter != 0 || b.GetPosition != b.StartPosition));
            Assert.All(rotating, b => Assert.Same(Field<Texture2D>(Level, "CircleWhite10"), b.gettexture()));
            Assert.DoesNotContain(JobTests.Circles, c => c.ifHitted || c.EntranceAlpha != 0);

            Level.currentLevel = Level.LevelNumber.Level19;
            Level.resetLevels();
            AutomatedSprite bullet = Field<List<AutomatedSprite>>(Level, "LevelBullets")[0];
            // The same reset must also restore a plain bullet of level 19 that was fired with
            // speed (-2, 0) and moved for one update.
            bullet.Fired = true;
            bullet.setSpeed(-2, 0);
            bullet.Update(frame, Rectangle.Empty);
            Level.ResetLevelDesign();
            Assert.False(bullet.Fired);
            Assert.Equal(bullet.StartPosition, bullet.GetPosition);
            Assert.Equal(Vector2.Zero, bullet.getSpeed());
        }

        [Fact]
        public void LevelIsCompletedOnlyWhenEveryCircleIsPopped()
        {
            JobTests.EnterLevel(Level.LevelNumber.Level02);
            JobTests.Circles[0].ifHitted = true;
            // With only circle 0 hit, LevelCompletedFun must not complete level 2. With circles 0
            // and 1 hit, it must, and resetLevels then clears the flag.
            Level.LevelCompletedFun();
            Assert.False(Field<bool>(Level, "LevelCompleated"));
            JobTests.Circles[1].ifHitted = true;
            Level.LevelCompletedFun();
            Assert.True(Field<bool>(Level, "LevelCompleated"));
            Level.resetLevels();
            Assert.False(Field<bool>(Level, "LevelCompleated"));
        }

        [Fact]
        public void SavedSettingsAreReadBack()
        {
            Launch();
            IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication();
            // Sound 0 and FingerMode 1 must read back as sound off and small-screen mode on, with
            // the sound button showing its off texture.
            using (Stream stream = store.CreateFile("InkFiles\\Sound.save"))
                stream.Write(BitConverter.GetBytes(0), 0, 4);
            using (Stream stream = store.CreateFile("InkFiles\\FingerMode.save"))
                stream.Write(BitConverter.GetBytes(1), 0, 4);
            Game.LoadSettings();
            Assert.False(GameSettings.sound);
            Assert.True(GameSettings.SmallScreenMode);
            Assert.Same(Field<Texture2D>(Game, "SoundBTNTextureOff"), Field<Texture2D>(Game, "SoundBTN"));

            // With both files deleted, LoadSettings falls back to sound on and small-screen mode
            // off, which also leaves the shared game in those settings.
            store.DeleteFile("InkFiles\\Sound.save");
            store.DeleteFile("InkFiles\\FingerMode.save");
            Game.LoadSettings();
            Assert.True(GameSettings.sound);
            Assert.False(GameSettings.SmallScreenMode);
        }

        // every level can be played: circles to pop, bullets that exist, teleports in pairs, nothing under the pause button
        [Fact]
        public void EveryLevelHasAPlayableLayout()
        {
            JobTests.EnterLevel(Level.LevelNumber.Level01);
            // used gathers every texture that a level puts on screen, so the check after the loop
            // can find texture fields that no level uses.
            HashSet<Texture2D> used = new HashSet<Texture2D>();
            // The area around the pause button that the pause tests tap at (760, 20).
            Rectangle pause = new Rectangle(750, 10, 25, 30);
            for (int i = 0; i < 60; i++)
            {
                Level.currentLevel = (Level.LevelNumber)i;
                Level.resetLevels();
                List<AutomatedCircles> circles = JobTests.Circles;
                List<AutomatedBlackCircles> black = Field<List<AutomatedBlackCircles>>(Level, "LevelBlackCircles");
                List<AutomatedSprite> teleports = Field<List<AutomatedSprite>>(Level, "LevelTeleportCircles");
                int bullets = Field<List<AutomatedSprite>>(Level, "LevelBullets").Count;
                int rotating = Field<List<RotatingBullets>>(Level, "LevelRotatingBullets").Count;
                Assert.NotEmpty(circles);
                // Each circle's HasBullet must agree with whether it lists bullet indexes, and
                // every index must be below the level's bullet count. The same rule holds for
                // rotating bullets.
                Assert.All(circles, c => Assert.True(c.HasBullet == c.BulletNumber.Any() && c.BulletNumber.All(n => n < bullets)));
                Assert.All(circles, c => Assert.True(c.HasRotatingBullet == c.RotatingBulletNumber.Any() && c.RotatingBulletNumber.All(n => n < rotating)));
                // Together, the circles must list as many bullet indexes as the level has bullets
                // of both kinds.
                Assert.Equal(bullets + rotating, circles.Sum(c => c.BulletNumber.Count + c.RotatingBulletNumber.Count));
                // A level has either zero or two teleport rectangles, with one teleport sprite per
                // rectangle.
                Assert.Contains(Field<List<Rectangle>>(Level, "LevelTeleport").Count, new[] { 0, 2 });
                Assert.Equal(Field<List<Rectangle>>(Level, "LevelTeleport").Count, teleports.Count);
                foreach (Sprite sprite in circles.Cast<Sprite>().Concat(black).Concat(teleports))
                {
                    Assert.False(sprite.collisionRectangle.Intersects(pause), "under the pause button in level " + (i + 1));
                    // Circles, black circles and teleports must lie fully inside the 800 by 480
                    // screen and clear of the pause button. The messages give the 1-based level
                    // number.
                    Assert.True(new Rectangle(0, 0, 800, 480).Contains(sprite.collisionRectangle), "off the screen in level " + (i + 1));
                    used.Add(sprite.gettexture());
                }
                foreach (AutomatedCircles circle in circles.Where(c => c.BulletTexture != null))
                    used.Add(circle.BulletTexture);
            }
            // Every private Texture2D field of Level whose name starts with Circle, except
            // CircleWhite10, must be in used.
            IEnumerable<FieldInfo> loaded = typeof(Level).GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                .Where(f => f.FieldType == typeof(Texture2D) && f.Name.StartsWith("Circle") && f.Name != "CircleWhite10");
            Assert.All(loaded, f => Assert.True(used.Contains((Texture2D)f.GetValue(Level)), f.Name + " is in no level"));
        }

        // every asset of shared/assets.md loads through the game's content manager, at the size the code draws it
        [Fact]
        public void EveryAssetLoads()
        {
            string directory = AppContext.BaseDirectory;
            // Walks up from the test binaries to the directory holding src/Blek.csproj, and
            // shared/assets.md is read from that directory's parent.
            while (!File.Exists(Path.Combine(directory, "src", "Blek.csproj")))
                directory = Path.GetDirectoryName(directory);
            // Only table rows that start with one of the three content types are kept, and there
            // must be 90 of them.
            string[] rows = File.ReadAllLines(Path.Combine(directory, "..", "shared", "assets.md"))
                .Where(l => l.StartsWith("| SoundEffect") || l.StartsWith("| SpriteFont") || l.StartsWith("| Texture2D")).ToArray();
            Assert.Equal(90, rows.Length);
            // The loads run inside a game update through OnGame.
            OnGame(() =>
            {
                ContentManager content = Game.Content;
                foreach (string row in rows)
                {
                    // Splitting on '|' leaves an empty first cell, so cells[1] is the type,
                    // cells[2] the asset path and cells[3] the size. A row such as "| Texture2D |
                    // Folder/Name | 64x32 |" loads Folder\Name and expects a 64 by 32 texture.
                    string[] cells = row.Split('|').Select(c => c.Trim()).ToArray();
                    string name = cells[2].Replace('/', '\\');
                    if (cells[1] == "SoundEffect")
                        content.Load<SoundEffect>(name);
                    else if (cells[1] == "SpriteFont")
                        content.Load<SpriteFont>(name);
                    else
                    {
                        Texture2D texture = content.Load<Texture2D>(name);
                        // Only the first word of the size cell counts, and a size that does not
                        // start with a digit is not checked.
                        string size = cells[3].Split(' ')[0];
                        if (char.IsDigit(size[0]))
                            Assert.Equal(size, texture.Width + "x" + texture.Height);
                    }
                }
            });
        }
    }
}
