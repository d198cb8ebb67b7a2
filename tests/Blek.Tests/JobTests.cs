using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input.Touch;
using Xunit;


namespace Blek.Tests
{
    public class JobTests : Phone
    {
        internal static void Menu()
        {
            if (Game.currentGameState == Game1.GameState.InGame)
            {
                if (Level.currentLevelState == Level.LevelState.InLevel || Level.currentLevelState == Level.LevelState.StartLevel)
                    Back();
                Back();
            }
            if (Game.currentGameState == Game1.GameState.LevelSelect)
                Back();
            if (Game.currentGameState == Game1.GameState.Ad)
                Game.currentGameState = Game1.GameState.Start;
            for (int i = 0; i < 5000 && !(Field<bool>(Game, "ShowBG") && Field<int>(Game, "loadingTime") > 500
                && Game.currentGameState == Game1.GameState.Start); i++)
                Step();
            Step(5);
        }

        // from the menu through the level select into level 1, past its help pages
        internal static void EnterLevel(Level.LevelNumber number)
        {
            Menu();
            Tap(715, 240);
            Step(25);
            Tap(615, 155);
            for (int i = 0; i < 100 && Game.currentGameState != Game1.GameState.InGame; i++)
                Step();
            Tap(400, 240);
            Tap(400, 240);
            Tap(400, 240);
            if (number != Level.LevelNumber.Level01)
            {
                Level.currentLevel = number;
                Level.enteringLevel = true;
            }
            Step(110);
        }

        internal static UserControlledSprite Player { get { return Field<UserControlledSprite>(Level, "player"); } }
        internal static List<AutomatedCircles> Circles { get { return Field<List<AutomatedCircles>>(Level, "LevelCircles"); } }

        // draws a straight stroke until it touches a circle, and lifts the finger
        internal static void StrokeToCircle(Vector2 start, Vector2 step)
        {
            Input.Touch(TouchLocationState.Pressed, start);
            Step();
            int i = 1;
            for (; i < 300 && !Player.Repeate; i++)
            {
                Input.Touch(TouchLocationState.Moved, start + step * i);
                Step();
            }
            Input.Touch(TouchLocationState.Released, start + step * i);
            Step();
        }

        internal static bool PlayUntilNextLevel(int updates = 1500)
        {
            Level.LevelNumber number = Level.currentLevel;
            for (int i = 0; i < updates && Level.currentLevel == number && !Field<bool>(Level, "GameFinished")
                && Game.currentGameState == Game1.GameState.InGame; i++)
                Step();
            return Level.currentLevel != number || Field<bool>(Level, "GameFinished") || Game.currentGameState == Game1.GameState.Start;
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
            List<int> lost = new List<int>();
            for (int i = 0; i < 60; i++)
            {
                if (Game.currentGameState != Game1.GameState.InGame)
                    EnterLevel((Level.LevelNumber)i);
                Level.currentLevel = (Level.LevelNumber)i;
                Level.resetLevels();
                Step(110);
                StrokeToCircle(new Vector2(Winning[i][0], Winning[i][1]), new Vector2(Winning[i][2], Winning[i][3]));
                if (!PlayUntilNextLevel())
                    lost.Add(i + 1);
            }
            Assert.Empty(lost);
        }

        [Fact]
        public void Start()
        {
            Menu();
            Assert.True(Field<bool>(Game, "DrawInk"));
            Assert.Equal(Game1.GameState.Start, Game.currentGameState);
        }

        [Fact]
        public void LevelSelect()
        {
            Menu();
            Tap(715, 240);
            Assert.Equal(Game1.GameState.LevelSelect, Game.currentGameState);
            Step(25);
            Assert.Equal(240, Field<int>(Game, "moveLeft"));
            Tap(100, 240);
            Step(30);
            Assert.Equal(Game1.GameState.Start, Game.currentGameState);
        }

        [Fact]
        public void PlayLevelOne()
        {
            EnterLevel(Level.LevelNumber.Level01);
            Assert.Equal(Level.LevelState.InLevel, Level.currentLevelState);
            StrokeToCircle(new Vector2(60, 230), new Vector2(10, 0));
            Assert.True(PlayUntilNextLevel());
            Assert.Equal(Level.LevelNumber.Level02, Level.currentLevel);
        }
    }
}
