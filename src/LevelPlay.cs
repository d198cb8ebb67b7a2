/*
 * Runs the in-level part of the game as a per-frame state machine keyed on currentLevelState.
 * Update reads touch and the Back button, advances the level-completion, title-fade and pause-menu
 * animations, and runs the collision checks, while Draw renders from the same shared fields.
 * Collisions between the player, black circles, colored circles, bullets and the teleport pair
 * flip ifHitted and Fired flags on the level objects. ResetLevelDesign puts those objects back,
 * and LevelCompletedFun sets LevelCompleated once every colored circle is hit. Within InLevel the
 * collision checks run before the objects and player move, and BlackCollision holds the other
 * checks off while a black-circle failure counts down. The sound and finger-mode toggles and the
 * highest level reached are saved to isolated storage as 4-byte integers.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
using System.IO.IsolatedStorage;
using Microsoft.Phone.Tasks;

namespace Blek
{
    public partial class Level : Microsoft.Xna.Framework.DrawableGameComponent
    {
        /// <summary>
        /// Sixty levels numbered from zero, so Level01 is 0 and Level60 is 59; Update advances with
        /// currentLevel + 1 and stores the cast integer in Game1.CurrentLevel, so the saved
        /// progress is this zero-based index.
        /// </summary>
        public enum LevelNumber
        {
            Level01,
            Level02,
            Level03,
            Level04,
            Level05,
            Level06,
            Level07,
            Level08,
            Level09,
            Level10,
            Level11,
            Level12,
            Level13,
            Level14,
            Level15,
            Level16,
            Level17,
            Level18,
            Level19,
            Level20,
            Level21,
            Level22,
            Level23,
            Level24,
            Level25,
            Level26,
            Level27,
            Level28,
            Level29,
            Level30,
            Level31,
            Level32,
            Level33,
            Level34,
            Level35,
            Level36,
            Level37,
            Level38,
            Level39,
            Level40,
            Level41,
            Level42,
            Level43,
            Level44,
            Level45,
            Level46,
            Level47,
            Level48,
            Level49,
            Level50,
            Level51,
            Level52,
            Level53,
            Level54,
            Level55,
            Level56,
            Level57,
            Level58,
            Level59,
            Level60
        }

        /// <summary>
        /// Phases that Update switches on; Pause records the phase it left in PrvLevelState before
        /// moving to LevelPause, and Help returns to InLevel after its pictures are tapped through.
        /// </summary>
        public enum LevelState
        {
            StartLevel,
            InLevel,
            LevelPause,
            Help,
            LevelCompleted,
            LevelFailed
        }

        // updates the level every frame
        public override void Update(GameTime gameTime)
        {
            switch (currentLevelState)
            {
                case LevelState.StartLevel:
                    #region StartLevel
                    // Before play begins, only the Back button is handled, and it opens the pause
                    // menu.
                    GamePadState currentState = GamePad.GetState(PlayerIndex.One);

                    if (currentState.Buttons.Back == ButtonState.Pressed)
                        Pause();

                    break;
                #endregion
                case LevelState.InLevel:
                    // Every touch pressed this frame inside the small top-right rectangle from
                    // PauseBTN opens the pause menu; the Back button below does the same.
                    foreach (TouchLocation tl in Game1.TC)
                    {
                        if (tl.State == TouchLocationState.Pressed)
                        {
                            Rectangle pauseBtnR = PauseBTN();
                            if (pauseBtnR.Contains((int)tl.Position.X, (int)tl.Position.Y))
                            {
                                Pause();
                            }
                        }
                    }
                    GamePadState currentState2 = GamePad.GetState(PlayerIndex.One);

                    if (currentState2.Buttons.Back == ButtonState.Pressed)
                        Pause();

                    // Once the last colored circle is hit, the finished level stays on screen for
                    // 30 more frames (the counter climbs from 0 to 30, and the next frame acts)
                    // before the next level is chosen.
                    if (LevelCompleated)
                    {
                        if (levelcompletedCounter < 30)
                        {
                            levelcompletedCounter++;
                        }
                        else
                        {
                            // read and clear the gestures available so far to avoid some strange problems
                            while (TouchPanel.IsGestureAvailable)
                            {
                                TouchPanel.ReadGesture();
                            }

                            // clear player gesture
                            player.clearGesture();

                            // hide the player after level completed
                            player.setPosition(-1000, -1000);

                            // reset level completed counter
                            levelcompletedCounter = 0;


                            // Three outcomes: the last level sets GameFinished, the end of level
                            // 10 in trial mode opens the marketplace and returns to the start
                            // screen, and any other level advances by one.
                            if (currentLevel == LevelNumber.Level60)
                            {
                                GameFinished = true;
                            }
                            else if (currentLevel == LevelNumber.Level10 && GameSettings.isTrial)
                            {
                                Guide.ShowMarketplace(PlayerIndex.One);
                                ((Game1)base.Game).levels.Visible = false;
                                ((Game1)base.Game).levels.Enabled = false;
                                resetLevels();
                                ((Game1)base.Game).currentGameState = Game1.GameState.Start;
                                ((Game1)base.Game).ResetVariables();
                                GameSettings.allowCheckingTryBuy = true;
                            }
                            else
                            {
                                currentLevel = currentLevel + 1;
                                // Progress is written only when the new index exceeds the highest
                                // one reached, so replaying an earlier level never lowers it; e.g.
                                // finishing Level05 (index 4) with CurrentLevel 7 moves to index 5
                                // without saving.
                                if ((int)currentLevel > Game1.CurrentLevel)
                                {
                                    Game1.CurrentLevel = (int)currentLevel;
                                    SaveProgress();
                                }
                            }

                            // Loads whatever level currentLevel now names; in the Level60 case it
                            // is unchanged, so that level is loaded again.
                            resetLevels();
                        }
                    }

                    // One-shot flag: the first InLevel frame after it is set loads the level and
                    // clears the flag.
                    if (enteringLevel)
                    {
                        enteringLevel = false;
                        resetLevels();
                    }

                    // Drives the level-title fade. The counter climbs by 5 per frame from 0 and
                    // stops once it passes 510 (at 515, after 103 frames), and Draw turns it into
                    // an alpha that rises to 255 and falls back. Objects and the player start
                    // moving only after that.
                    if (LevelTextColorCounter < 511)
                    {
                        LevelTextColorCounter += 5;
                    }
                    else
                        if (LevelTextDisplayCompleted == false)
                        {
                            LevelTextDisplayCompleted = true;
                        }

                    // When the player is a new instance or has left the vertical band from -100 to
                    // 580 in an unfinished level, the finger-contact flags are cleared. If any
                    // colored circle was already hit, the layout is also restored so the attempt
                    // starts over.
                    if ((player.NewInstance || player.GetPosition.Y < -100 || player.GetPosition.Y > 500 + 80) && !LevelCompleated)
                    {
                                player.FingerTouchedACircle = false;
                                player.FingerTouchedACircleFinished = false;
                                bool colorcircleHitted = false;
                                for (int i = 0; i < LevelCircles.Count; i++)
                                {
                                    if (LevelCircles[i].ifHitted)
                                    {
                                        colorcircleHitted = true;
                                    }
                                }
                                if (colorcircleHitted)
                                {
                                    ResetLevelDesign();
                                }
                    }

                    // Collisions are tested against positions from the previous frame, before
                    // anything moves this frame; each check does nothing while BlackCollision is
                    // set.
                    BlackCirclesCollisionDetection();
                    ColoredCirclesCollisionDetection();
                    BulletBlackCirclesCollisionDetection();
                    PlayerTeleportCpllision();

                    // Level objects stay frozen while the level title is fading.
                    if (LevelTextDisplayCompleted == true)
                    {
                        foreach (RotatingBullets rb in LevelRotatingBullets)
                            rb.Update(gameTime, Game.Window.ClientBounds);

                        foreach (AutomatedSprite s in LevelBullets)
                            s.Update(gameTime, Game.Window.ClientBounds);

                        foreach (AutomatedCircles ac in LevelCircles)
                            ac.Update(gameTime, Game.Window.ClientBounds);

                        foreach (AutomatedBlackCircles abc in LevelBlackCircles)
                            abc.Update(gameTime, Game.Window.ClientBounds);

                        foreach (AutomatedSprite pte in LevelTeleportCircles)
                            pte.Update(gameTime, Game.Window.ClientBounds);
                    }

                    // The player and the ink trail move last, after the collisions and the
                    // objects.
                    UpdateSprites(gameTime);

                    break;
                case LevelState.LevelFailed:
                    // After failure, Back leaves for the start screen without calling resetLevels
                    // or ResetVariables, unlike the Help and Pause exits.
                    GamePadState currentState3 = GamePad.GetState(PlayerIndex.One);

                    if (currentState3.Buttons.Back == ButtonState.Pressed)
                    {
                        ((Game1)base.Game).levels.Visible = false;
                        ((Game1)base.Game).levels.Enabled = false;
                        ((Game1)base.Game).currentGameState = Game1.GameState.Start;
                    }

                    break;
                case LevelState.LevelCompleted:
                    // Same exit as the failed state: Back goes to the start screen with no level
                    // reset.
                    GamePadState currentState4 = GamePad.GetState(PlayerIndex.One);

                    if (currentState4.Buttons.Back == ButtonState.Pressed)
                    {
                        ((Game1)base.Game).levels.Visible = false;
                        ((Game1)base.Game).levels.Enabled = false;
                        ((Game1)base.Game).currentGameState = Game1.GameState.Start;
                    }

                    break;
                case LevelState.Help:
                    // Back from help leaves for the start screen and resets both the level and the
                    // game variables.
                    GamePadState currentState5 = GamePad.GetState(PlayerIndex.One);

                    if (currentState5.Buttons.Back == ButtonState.Pressed)
                    {
                        ((Game1)base.Game).levels.Visible = false;
                        ((Game1)base.Game).levels.Enabled = false;
                        resetLevels();
                        ((Game1)base.Game).currentGameState = Game1.GameState.Start;
                        ((Game1)base.Game).ResetVariables();
                    }

                    // Each press shows the next help picture, and the press after picture index 2
                    // returns to play, so three pictures (0, 1, 2) are shown; several presses in
                    // one frame each count.
                    foreach (TouchLocation tl in Game1.TC)
                    {
                        if (tl.State == TouchLocationState.Pressed)
                        {
                            if (HTPCounter < 2)
                            {
                                HTPCounter++;
                            }
                            else
                            {
                                HTPCounter = 0;
                                currentLevelState = LevelState.InLevel;
                            }
                        }
                    }
                    break;
                case LevelState.LevelPause:
                    GamePadState currentState6 = GamePad.GetState(PlayerIndex.One);

                    // Back from the pause menu quits to the start screen with the level and game
                    // variables reset.
                    if (currentState6.Buttons.Back == ButtonState.Pressed)
                    {
                        ((Game1)base.Game).levels.Visible = false;
                        ((Game1)base.Game).levels.Enabled = false;
                        resetLevels();
                        ((Game1)base.Game).currentGameState = Game1.GameState.Start;
                        ((Game1)base.Game).ResetVariables();
                    }

                    // Copies settings changed elsewhere into the button textures; the pause menu
                    // raises PauseSettingsUpdated when it changes them itself.
                    if (GameSettings.MainSettingsUpdated == true)
                    {
                        LoadSettings();
                        GameSettings.MainSettingsUpdated = false;
                    }

                    // Hit tests use fixed rectangles at the buttons' final slid-up positions (y
                    // 345, or 330 for finger mode), and every button is tested for each press.
                    foreach (TouchLocation tl in Game1.TC)
                    {
                        if (tl.State == TouchLocationState.Pressed)
                        {
                            Rectangle conBtnR = ConBTN();
                            if (conBtnR.Contains((int)tl.Position.X, (int)tl.Position.Y))
                            {
                                // Continue puts the buttons back at their lower start heights and
                                // zeroes the slide counter, so the next pause slides them up
                                // again.
                                PauseMenuBtnsLocationCounter = 0;
                                ContinueBTN.setPosition(585, 545);
                                RateBTN.setPosition(432, 545);
                                SoundBTN.setPosition(292, 545);
                                FingerModeBTN.setPosition(170, 530);
                                currentLevelState = LevelState.InLevel;
                            }

                            Rectangle rateBtnR = RateGameBTN();
                            if (rateBtnR.Contains((int)tl.Position.X, (int)tl.Position.Y))
                            {
                                RateGame();
                            }

                            Rectangle soundBtnR = SoundOnOffBtn();
                            if (soundBtnR.Contains((int)tl.Position.X, (int)tl.Position.Y))
                            {
                                SetSound();
                                GameSettings.PauseSettingsUpdated = true;
                            }

                            Rectangle fingerModeBtnR = FingerOnOffBtn();
                            if (fingerModeBtnR.Contains((int)tl.Position.X, (int)tl.Position.Y))
                            {
                                SetFingerMode();
                                GameSettings.PauseSettingsUpdated = true;
                            }
                        }
                    }

                    // Slide-in animation: 10 pixels per frame for 20 frames, which leaves the
                    // buttons at y 345 (finger mode at 330), where their hit rectangles are.
                    if (PauseMenuBtnsLocationCounter < 200)
                    {
                        PauseMenuBtnsLocationCounter += 10;
                        ContinueBTN.setPosition(ContinueBTN.GetPosition.X, 545 - PauseMenuBtnsLocationCounter);
                        RateBTN.setPosition(RateBTN.GetPosition.X, 545 - PauseMenuBtnsLocationCounter);
                        SoundBTN.setPosition(SoundBTN.GetPosition.X, 545 - PauseMenuBtnsLocationCounter);
                        FingerModeBTN.setPosition(FingerModeBTN.GetPosition.X, 530 - PauseMenuBtnsLocationCounter);
                    }
                    ContinueBTN.Update(gameTime, Game.Window.ClientBounds);
                    RateBTN.Update(gameTime, Game.Window.ClientBounds);
                    SoundBTN.Update(gameTime, Game.Window.ClientBounds);
                    FingerModeBTN.Update(gameTime, Game.Window.ClientBounds);

                    break;
            }
            base.Update(gameTime);
        }

        /// <summary>
        /// Moves the player only after the title fade and before completion. The ink emitter is
        /// then placed at the player's current and previous positions, each offset by 10 pixels on
        /// both axes, so the trail spans the movement between frames.
        /// </summary>
        protected void UpdateSprites(GameTime gameTime)
        {
            // Move the player sprites.
            if (LevelTextDisplayCompleted == true && !LevelCompleated)
                player.Update(gameTime, Game.Window.ClientBounds);

            Ink.EmitterLocation = new Vector2(player.GetPosition.X + 10, player.GetPosition.Y + 10);
            Ink.PrevEmitterLocation = new Vector2(player.prevPosition.X + 10, player.prevPosition.Y + 10);
            Ink.Update();
        }

        // draws all level objexts
        public override void Draw(GameTime gameTime)
        {
            // Draws back to front in call order: player, ink, black circles, colored circles,
            // bullets, rotating bullets, teleport circles, pause button and title, then the pause
            // or help overlay on top.
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);

            // The player is hidden once the level is completed, while the remaining objects still
            // draw.
            if (!LevelCompleated)
                player.Draw(gameTime, spriteBatch);

            Ink.Draw(gameTime, spriteBatch);

            for (int i = 0; i < LevelBlackCircles.Count; i++)
            {
                LevelBlackCircles[i].Draw(gameTime, spriteBatch);
            }
            for (int i = 0; i < LevelCircles.Count; i++)
            {
                LevelCircles[i].Draw(gameTime, spriteBatch);
            }
            for (int i = 0; i < LevelBullets.Count; i++)
            {
                LevelBullets[i].Draw(gameTime, spriteBatch);
            }
            for (int i = 0; i < LevelRotatingBullets.Count; i++)
            {
                LevelRotatingBullets[i].Draw(gameTime, spriteBatch);
            }
            for (int i = 0; i < LevelTeleportCircles.Count; i++)
            {
                LevelTeleportCircles[i].Draw(gameTime, spriteBatch);
            }

            spriteBatch.Draw(PauseBTNTexture, PauseBTN(), Color.White);

            // Turns the fade counter into alpha: below 255 the alpha equals the counter, and from
            // there it is 510 minus the counter; e.g. counter 100 gives alpha 100, and counter 400
            // gives alpha 110.
            if(LevelTextColorCounter < 255)
            {
                LevelTextColor = new Color(0, 0, 0, LevelTextColorCounter);
            }
            else
                LevelTextColor = new Color(0, 0, 0, (510-LevelTextColorCounter));

            // Centers the title horizontally on an 800-pixel-wide screen at y 180.
            spriteBatch.DrawString(LevelTextFont, LevelTextString, new Vector2((800 - LevelTextFont.MeasureString(LevelTextString).X) / 2, 180), LevelTextColor);

            if (currentLevelState == LevelState.LevelPause)
            {
                // The pause background covers the full 800 by 480 screen, beneath the Paused text
                // and the four buttons.
                spriteBatch.Draw(PausedBG, new Rectangle(0, 0, 800, 480), Color.White);
                spriteBatch.DrawString(LevelTextFont, "Paused", new Vector2((800 - LevelTextFont.MeasureString("Paused").X) / 2, 180), Color.Black);
                ContinueBTN.Draw(gameTime, spriteBatch);
                RateBTN.Draw(gameTime, spriteBatch);
                SoundBTN.Draw(gameTime, spriteBatch);
                FingerModeBTN.Draw(gameTime, spriteBatch);
            }

            if (currentLevelState == LevelState.Help)
            {
                // HTPCounter selects the help picture; Update keeps it between 0 and 2.
                spriteBatch.Draw(HowToPlay[HTPCounter], new Rectangle(0, 0, 800, 480), Color.White);
            }

            spriteBatch.End();

            base.Draw(gameTime);
        }

        // checks black circle - player collision, pass collision info to circles
        public void BlackCirclesCollisionDetection()
        {
            // A new black hit is sought only when no failure is counting down. It needs a long
            // enough current gesture and a black circle that is not yet marked hit.
            if (BlackCollision == false)
            {
                for (int i = 0; i < LevelBlackCircles.Count(); i++)
                {
                    if (player.collisionRectangle.Intersects(LevelBlackCircles[i].collisionRectangleBlack) && player.CurrentGesturenotShort() == true && !LevelBlackCircles[i].ifHitted)
                    {
                        if (GameSettings.sound == true)
                        {
                            // Picks one of four explosion sounds, indices 0 to 3, because the
                            // upper bound of Next is exclusive.
                            Random rand2 = new Random();
                            BallExpBlackList[rand2.Next(0, 4)].Play();
                        }
                        // Drops the queued gestures and the player's gesture so the failed stroke
                        // does not continue.
                        while (TouchPanel.IsGestureAvailable)
                        {
                            TouchPanel.ReadGesture();
                        }
                        player.clearGesture();
                        player.ResetCurrentGesture = true;
                        ResetLevelDesign();
                        BlackCollision = true;
                    }
                }
            }
            // Failure countdown: the call that finds the hit and the next nine calls only
            // increment levelFailedCounter up to 10. The eleventh call hides the player off screen
            // and resets the layout again, which ends the failure.
            if (BlackCollision == true)
            {
                if (levelFailedCounter < 10)
                {
                    levelFailedCounter++;
                }
                else
                {
                    BlackCollision = false;
                    levelFailedCounter = 0;
                    player.setPosition(-1000, -1000);
                    ResetLevelDesign();
                }
            }
        }

        // checks circle - player collision, pass collision info to circles
        public void ColoredCirclesCollisionDetection()
        {
            // Skipped while a black-circle failure counts down, and that includes the completion
            // check at its end.
            if (BlackCollision == false)
            {
                for (int i = 0; i < LevelCircles.Count(); i++)
                {
                    // A colored hit needs an unhit circle and a long enough gesture, and its
                    // effect depends on player.Repeate. Without repeating, contact only requests a
                    // gesture reset, and it resets the layout unless the finger touched a circle
                    // while still down. With repeating, the circle is destroyed and its bullets
                    // fire.
                    if (player.collisionRectangle.Intersects(LevelCircles[i].collisionRectangle) && !LevelCircles[i].ifHitted && player.CurrentGesturenotShort() == true)
                    {
                        if (!player.fingerReleased)
                        {
                            player.FingerTouchedACircle = true;
                        }

                        if (player.Repeate == false)
                        {
                            player.ResetCurrentGesture = true;

                            if (player.FingerTouchedACircle == false)
                            {
                                ResetLevelDesign();
                            }
                        }
                        else
                        {
                            // attacks the colored circle
                            // exp sounds
                            playCirclesExpSound();

                            // circle get attecked
                            LevelCircles[i].ifHitted = true;

                            // Bullets behavior

                            if (LevelCircles[i].HasBullet == true)
                            {
                                // BulletNumber holds indices into LevelBullets; each bullet listed
                                // starts moving left at 2 per update and takes the circle's bullet
                                // texture.
                                for (int BulletCounter = 0; BulletCounter < LevelCircles[i].BulletNumber.Count(); BulletCounter++)
                                {
                                    // speed
                                    LevelBullets[LevelCircles[i].BulletNumber[BulletCounter]].setSpeed(-2, 0);
                                    // initiates bullet as existent
                                    LevelBullets[LevelCircles[i].BulletNumber[BulletCounter]].Fired = true;
                                    // Change texture
                                    LevelBullets[LevelCircles[i].BulletNumber[BulletCounter]].setTexture(LevelCircles[i].BulletTexture);
                                }
                            }

                            // Rotating Bullets init
                            if (LevelCircles[i].HasRotatingBullet == true)
                            {
                                // RotatingBulletNumber holds indices into LevelRotatingBullets;
                                // those bullets are marked fired and take the circle's bullet
                                // texture, but no speed is set here.
                                for (int RotatingBulletCounter = 0; RotatingBulletCounter < LevelCircles[i].RotatingBulletNumber.Count(); RotatingBulletCounter++)
                                {
                                    // initiates bullet as existent
                                    // Change texture
                                    LevelRotatingBullets[LevelCircles[i].RotatingBulletNumber[RotatingBulletCounter]].Fired = true;
                                    LevelRotatingBullets[LevelCircles[i].RotatingBulletNumber[RotatingBulletCounter]].setTexture(LevelCircles[i].BulletTexture);
                                }
                            }


                        }
                    }
                }
                // Runs after every colored circle has been tested, so a frame that hits the last
                // circle completes the level in that same frame.
                LevelCompletedFun();
            }
        }

        // detects collision with regular and rotating bullets
        public void BulletBlackCirclesCollisionDetection()
        {
            // Fired bullets also hit colored circles, so circles can be destroyed without player
            // contact and one stroke can set off a chain.
            if (BlackCollision == false)
            {
                for (int BulletCounter = 0; BulletCounter < LevelBullets.Count(); BulletCounter++)
                {
                    for (int CircleCounter = 0; CircleCounter < LevelCircles.Count(); CircleCounter++)
                    {
                        // Regular bullets stay where they are after a hit and can go on to hit
                        // other circles.
                        if (LevelCircles[CircleCounter].collisionRectangle.Intersects(LevelBullets[BulletCounter].collisionRectangle) && LevelBullets[BulletCounter].Fired && !LevelCircles[CircleCounter].ifHitted)
                        {
                            LevelCircles[CircleCounter].ifHitted = true;

                            playCirclesExpSound();
                        }
                    }
                }

                // Rotating
                for (int BulletCounter = 0; BulletCounter < LevelRotatingBullets.Count(); BulletCounter++)
                {
                    for (int CircleCounter = 0; CircleCounter < LevelCircles.Count(); CircleCounter++)
                    {
                        if (LevelCircles[CircleCounter].collisionRectangle.Intersects(LevelRotatingBullets[BulletCounter].collisionRectangle) && LevelRotatingBullets[BulletCounter].Fired && !LevelCircles[CircleCounter].ifHitted)
                        {
                            // A rotating bullet that hits is moved far off screen so it cannot hit
                            // again, and the circle it destroyed fires its own rotating bullets,
                            // which carries the chain on.
                            LevelRotatingBullets[BulletCounter].setPosition(-10000, -10000);

                            LevelCircles[CircleCounter].ifHitted = true;
                            playCirclesExpSound();

                            // Rotating Bullets init
                            if (LevelCircles[CircleCounter].HasRotatingBullet == true)
                            {
                                for (int RotatingBulletCounter = 0; RotatingBulletCounter < LevelCircles[CircleCounter].RotatingBulletNumber.Count(); RotatingBulletCounter++)
                                {
                                    // initiates bullet as existent
                                    // Change texture
                                    LevelRotatingBullets[LevelCircles[CircleCounter].RotatingBulletNumber[RotatingBulletCounter]].Fired = true;
                                    LevelRotatingBullets[LevelCircles[CircleCounter].RotatingBulletNumber[RotatingBulletCounter]].setTexture(LevelCircles[CircleCounter].BulletTexture);
                                }
                            }
                        }
                    }
                }


                // The completion check also runs here, since bullet hits alone can finish a level.
                LevelCompletedFun();
            }
        }

        // teleport between 2 rects
        // transform player coordinates using relative position while keeping the same direction
        // makes the player repeate his current gesture from point1
        // player has to stop before regularky teleporting
        public void PlayerTeleportCpllision()
        {
            // A non-empty LevelTeleport is read as a pair of rectangles, indices 0 and 1, so it
            // needs two entries. Teleporting latches on the first frame of contact and clears only
            // when the player touches neither rectangle, so one entry maps the player only once.
            if (!BlackCollision)
            {
                if (LevelTeleport.Count > 0)
                {
                    if (player.collisionRectangle.Intersects(LevelTeleport[0]))
                    {
                        if (!Teleporting)
                        {

                            // Keeps the player's offset from the corner of the entered rectangle
                            // and applies it at the other one; e.g. a player at (120, 200) in a
                            // rectangle at (100, 180), with a partner at (500, 50), gets a repeat
                            // start of (520, 70).
                            Vector2 distance = new Vector2(player.GetPosition.X - LevelTeleport[0].X, player.GetPosition.Y - LevelTeleport[0].Y);
                            Vector2 relPosition = new Vector2(LevelTeleport[1].X + distance.X, LevelTeleport[1].Y + distance.Y);

                            player.RepeatStartPos = new Vector2(relPosition.X, relPosition.Y);
                            // The repeat counter restarts only when neither ReachedZero nor
                            // ReachedEdge is set.
                            if (player.ReachedZero == false && player.ReachedEdge == false)
                            {
                                player.RepeateCounter = 0;
                            }

                            Teleporting = true;
                        }
                    }
                    else
                        if (player.collisionRectangle.Intersects(LevelTeleport[1]))
                        {
                            // Mirror case: entering rectangle 1 maps the player to the same offset
                            // inside rectangle 0.
                            if (!Teleporting)
                            {
                                Vector2 distance = new Vector2(player.GetPosition.X - LevelTeleport[1].X, player.GetPosition.Y - LevelTeleport[1].Y);
                                Vector2 relPosition = new Vector2(LevelTeleport[0].X + distance.X, LevelTeleport[0].Y + distance.Y);

                                player.RepeatStartPos = new Vector2(relPosition.X, relPosition.Y);
                                if (player.ReachedZero == false && player.ReachedEdge == false)
                                {
                                    player.RepeateCounter = 0;
                                }
                                Teleporting = true;
                            }
                        }
                        else
                            Teleporting = false;
                }
            }
        }

        // resets variables before every level start
        public void resetLevels()
        {
            // Restarts the title fade, which also freezes the objects and the player until the
            // fade ends.
            LevelTextColorCounter = 0;
            LevelTextDisplayCompleted = false;
            // readand clear the gestures available so far to avoid some strange problems

            while (TouchPanel.IsGestureAvailable)
            {
                TouchPanel.ReadGesture();
            }

            // Clears the ink trail so no trail carries over from the previous attempt.
            Ink.clearEngine();

            // clear player gesture
            player.clearGesture();

            // hide the player after level completed
            player.setPosition(-1000, -1000);

            // Clears the teleport latch so the first contact in the new level maps the player.
            Teleporting = false;

            // load text, teleport, black-color collision, ....
            loadLevels();
        }

        // saves the current level
        public void SaveProgress()
        {
            using IsolatedStorageFile IFile = IsolatedStorageFile.GetUserStoreForApplication();

            // CreateFile replaces any earlier save with the 4-byte integer from BitConverter, in
            // the platform's byte order; the value is the zero-based LevelNumber index.
            using (IsolatedStorageFileStream fs = IFile.CreateFile("InkFiles\\CurrentLevel.save"))
            {
                if (fs != null)
                {
                    byte[] buffer = BitConverter.GetBytes(Game1.CurrentLevel);
                    fs.Write(buffer, 0, 4);
                }
            }
        }

        // plays circle collision sounds up and down the list
        public void playCirclesExpSound()
        {
            // Walks BallExpList back and forth. From 0 the indices played are 0, 1 … 16, 16, 15 …
            // 1, 1, 2 …, so the list needs at least 17 sounds, and index 0 plays only after
            // ResetLevelDesign zeroes the counter.
            if (GameSettings.sound == true)
            {
                BallExpList[expPlayCounter].Play();
                if (InvrseExpCounter == false)
                {
                    if (expPlayCounter < 16)
                    {
                        expPlayCounter++;
                    }
                    else
                        InvrseExpCounter = true;
                }
                else
                {
                    if (expPlayCounter > 1)
                    {
                        expPlayCounter--;
                    }
                    else
                        InvrseExpCounter = false;
                }
            }
        }

        //reset level design, position, glow, texture, etc...
        public void ResetLevelDesign()
        {
            #region reset circles and sound counter

            // Restarts the explosion-sound walk at index 0; the direction flag keeps its value.
            expPlayCounter = 0;// reset colored circles collision sound
            #endregion

            #region reset colored cyrcles
            // Only circles marked hit are restored to their start position, zero entrance alpha
            // and normal scale; circles not hit carry on from where they are.
            foreach (AutomatedCircles a in LevelCircles)
            {
                if (a.ifHitted == true)
                {
                    a.ifHitted = false;
                    a.setPosition(a.StartPosition.X, a.StartPosition.Y);
                    a.EntranceAlpha = 0;
                    a.ResetScale();
                }
            }
            #endregion

            #region reset black circles
            foreach (AutomatedBlackCircles a in LevelBlackCircles)
            {
                if (a.ifHitted == true)
                {
                    a.ifHitted = false;
                    a.setPosition(a.StartPosition.X, a.StartPosition.Y);
                    a.EntranceAlpha = 0;
                    a.ResetScale();
                }
            }
            #endregion

            #region reset regular bullets
            // Every bullet, fired or not, is unfired, stopped, given the plain white texture and
            // returned to its own start position.
            foreach (AutomatedSprite a in LevelBullets)
            {
                a.Fired = false;
                a.setTexture(CircleWhite10);
                a.setSpeed(0, 0);
                a.resetPosition();
            }
            #endregion

            #region reset rotating bullets
            // Rotating bullets also get their stop flag and pause and move counters cleared, so
            // their motion pattern starts fresh.
            foreach (RotatingBullets a in LevelRotatingBullets)
            {
                a.Fired = false;
                a.setTexture(CircleWhite10);
                a.setSpeed(0, 0);
                a.resetPosition();
                a.stop = false;
                a.pauseCounter = 0;
                a.moveCounter = 0;
            }
            #endregion
        }

        // changes level state to pause
        public void Pause()
        {
            // Remembers the state it left, though Continue returns to InLevel rather than to this
            // saved state.
            PrvLevelState = currentLevelState;
            currentLevelState = LevelState.LevelPause;
        }

        //changes sound between on and off
        public void SetSound()
        {
            // Toggles sound, then plays the confirmation sound, which is heard only when sound has
            // just been turned on, and saves both settings.
            if (GameSettings.sound == true)
            {
                GameSettings.sound = false;
                SoundBTN.setTexture(SoundOff);
            }
            else
            {
                GameSettings.sound = true;
                SoundBTN.setTexture(SoundOn);
            }

            PlaySettingsSound();
            SaveSettings();
        }

        // sets finger mode to on or off
        public void SetFingerMode()
        {
            // Toggles finger mode; the confirmation sound plays only if sound is on, and both
            // settings are saved.
            if (GameSettings.SmallScreenMode == true)
            {
                GameSettings.SmallScreenMode = false;
                FingerModeBTN.setTexture(FingerOff);
            }
            else
            {
                GameSettings.SmallScreenMode = true;
                FingerModeBTN.setTexture(FingerOn);
            }

            PlaySettingsSound();
            SaveSettings();
        }

        /// <summary>
        /// Allows the user to rate the game by opening the game in marketplace
        /// </summary>
        public void RateGame()
        {
            // Uses the Windows Phone launcher to open the store review page for this app.
            MarketplaceReviewTask marketplaceReviewTask = new MarketplaceReviewTask();
            marketplaceReviewTask.Show();
        }

        // saves wheather player is using sound or silence, and the finger mode
        public void SaveSettings()
        {
            using IsolatedStorageFile IFile = IsolatedStorageFile.GetUserStoreForApplication();

            // Each setting is written as 1 for on and 0 for off to its own file; the starting 1s
            // are always overwritten.
            int soundToInt = 1;
            int FingerModeToInt = 1;
            if (GameSettings.sound == true)
            {
                soundToInt = 1;
            }
            else
            {
                soundToInt = 0;
            }

            if (GameSettings.SmallScreenMode == true)
            {
                FingerModeToInt = 1;
            }
            else
            {
                FingerModeToInt = 0;
            }

            using (IsolatedStorageFileStream fs = IFile.CreateFile("InkFiles\\Sound.save"))
            {
                if (fs != null)
                {
                    byte[] buffer = BitConverter.GetBytes(soundToInt);
                    fs.Write(buffer, 0, 4);
                }
            }

            using (IsolatedStorageFileStream fs = IFile.CreateFile("InkFiles\\FingerMode.save"))
            {
                if (fs != null)
                {
                    byte[] buffer = BitConverter.GetBytes(FingerModeToInt);
                    fs.Write(buffer, 0, 4);
                }
            }
        }

        // updates the sound and finger mode buttons from the current settings
        public void LoadSettings()
        {
            // Only the button textures change here; the setting values themselves come from
            // GameSettings.
            if (GameSettings.sound == true)
            {
                SoundBTN.setTexture(SoundOn);
            }
            else
            {
                SoundBTN.setTexture(SoundOff);
            }

            if (GameSettings.SmallScreenMode == true)
            {
                FingerModeBTN.setTexture(FingerOn);
            }
            else
            {
                FingerModeBTN.setTexture(FingerOff);
            }
        }

        // checks if the level is completed or not
        public void LevelCompletedFun()
        {
            // With no colored circles, the level counts as completed at once. The LevelCompleated
            // guard makes the completion sound play once, on the change from unfinished to
            // finished.
            bool LC = true;
            foreach (AutomatedCircles a in LevelCircles)
            {
                if (a.ifHitted == false)
                {
                    LC = false;
                }
            }
            if (LC == true)
            {
                if (LevelCompleated == false)
                {
                    LevelCompleated = true;
                    if (GameSettings.sound == true)
                    {
                        LevelCompleted.Play();
                    }
                }
            }
        }

        /// <summary>
        /// Uses the second explosion sound as the settings click.
        /// </summary>
        public void PlaySettingsSound()
        {
            if (GameSettings.sound == true)
            {
                BallExpList[1].Play();//BallExp02
            }
        }

        /// <summary>
        /// Pause button hit area, 25 by 30 pixels at (750, 10); Draw also draws the pause texture
        /// into this rectangle.
        /// </summary>
        protected Rectangle PauseBTN()
        {
            Rectangle r = new Rectangle(750, 10, 50 - 25, 60 - 30);
            return r;
        }

        /// <summary>
        /// Continue hit area, 45 by 80 at (585, 345), matching the button's slid-up position.
        /// </summary>
        protected Rectangle ConBTN()
        {
            Rectangle r = new Rectangle(585, 345, 125 - 80, 425 - 345);
            return r;
        }

        /// <summary>
        /// Rate hit area, 70 by 70 at (432, 345).
        /// </summary>
        protected Rectangle RateGameBTN()
        {
            Rectangle r = new Rectangle(432, 345, 502 - 432, 415 - 345);
            return r;
        }

        /// <summary>
        /// Sound toggle hit area, 70 by 70 at (292, 345).
        /// </summary>
        protected Rectangle SoundOnOffBtn()
        {
            Rectangle r = new Rectangle(292, 345, 362 - 292, 415 - 345);
            return r;
        }

        /// <summary>
        /// Finger-mode hit area, 40 by 105 at (170, 330), matching that button's slide end 15
        /// pixels higher than the others.
        /// </summary>
        protected Rectangle FingerOnOffBtn()
        {
            Rectangle r = new Rectangle(170, 330, 210 - 170, 435 - 330);
            return r;
        }
    }
}
