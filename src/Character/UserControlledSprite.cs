/*
 * Records a finger's path from Game1.TC into a list of points and moves the sprite to the newest
 * point while the finger is down. When the finger is released, or a circle is touched, a path of
 * more than three points becomes a list of offsets from its first point. From then on, each Update
 * replays one offset at a time, starting from the path's last point. Replays that cross x = 0 or x
 * = 780 are mirrored at that line. Touches inside the pause rectangle are ignored, and base.Update
 * runs last with the position chosen here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;

namespace Blek
{
    class UserControlledSprite : Sprite
    {
        private Vector2 currentPosition = new Vector2();
        public Vector2 prevPosition = new Vector2();

        /// <summary>
        /// Holds raw touch points while the finger is down; on release it becomes the source for
        /// currentGestureMovement and is then emptied.
        /// </summary>
        private List<Vector2> currentGesture =
            new List<Vector2>();

        /// <summary>
        /// Holds offsets of each later point from the first point of the finished path, which is
        /// the shape that gets replayed.
        /// </summary>
        private List<Vector2> currentGestureMovement =
          new List<Vector2>();

        public bool fingerReleased = true;
        public Vector2 RepeatStartPos = new Vector2();
        public Vector2 RepeatLastPos = new Vector2();
        public bool isMainMenu;
        public bool Repeate = false;
        public int RepeateCounter = 0;

        public bool ReachedZero = false;
        public bool ReachedEdge = false;
        public float RepeatStartPosX;
        public float RepeatStartPosX780;

        bool fingerDown = false;
        bool secondfinger = false;
        public bool ResetCurrentGesture = false;

        public bool NewInstance = false;
        bool NewInstanceTrigger = false;
        public bool FingerTouchedACircle = false;
        public bool FingerTouchedACircleFinished = false;

        public void clearGesture()
        {
            currentGesture.Clear();
            currentGestureMovement.Clear();
        }

        /// <summary>
        /// Looks at the replay offsets once the finger is up and at the raw points while it is
        /// down, so "more than three" always refers to whichever list is live.
        /// </summary>
        public bool CurrentGesturenotShort()
        {
            if (fingerReleased)
            {
                return currentGestureMovement.Count() > 3;
            }
            else
            {
                return currentGesture.Count() > 3;
            }
        }

        public UserControlledSprite(Texture2D textureImage, Vector2 position,
           Point frameSize, int collisionOffset, Point currentFrame,
           Point sheetSize, Vector2 speed)
            : base(textureImage, position, frameSize, collisionOffset, currentFrame,
                sheetSize, speed, null, 0)
        {
        }

        public UserControlledSprite(Texture2D textureImage, Vector2 position,
            Point frameSize, int collisionOffset, Point currentFrame, Point sheetSize,
            Vector2 speed, int millisecondsPerFrame)
            : base(textureImage, position, frameSize, collisionOffset,
            currentFrame, sheetSize, speed, millisecondsPerFrame, null, 0)
        {
        }


        public override Vector2 direction
        {
            get { return currentPosition; }
        }

        public override void Update(GameTime gameTime, Rectangle clientBounds)
        {

 

            foreach (TouchLocation tl in Game1.TC)
            {
                if (tl.State == TouchLocationState.Pressed || tl.State == TouchLocationState.Moved)
                {
                    if (!FingerTouchedACircle)
                    {
                        if (!PauseBTN().Contains((int)(tl.Position.X), (int)tl.Position.Y))
                        {
                            if (!NewInstanceTrigger)
                            {
                                // NewInstance is true only on the first touch frame after a
                                // release. The NewInstanceTrigger latch makes it false on later
                                // frames until the next release clears the latch.
                                NewInstance = true;
                                NewInstanceTrigger = true;
                                FingerTouchedACircle = false;
                            }
                            else
                            {
                                NewInstance = false;
                            }


                            // The first touch after a release starts a new path: earlier points,
                            // the pinch flag and any mirroring state are dropped.
                            if (fingerReleased == true)
                            {
                                fingerDown = true;

                                fingerReleased = false;
                                secondfinger = false;
                                ResetCurrentGesture = false;
                                currentGesture.Clear();

                                Repeate = false;

                                ReachedZero = false;
                                ReachedEdge = false;
                            }
                            // Draining the gesture queue here stops old gestures from being read
                            // later. A pinch halts point recording until the next new path,
                            // because secondfinger is only cleared when a path starts.
                            while (TouchPanel.IsGestureAvailable)
                            {
                                GestureSample gesture = TouchPanel.ReadGesture();
                                if (gesture.GestureType == GestureType.Pinch)
                                {
                                    secondfinger = true;
                                }

                            }
                            // schummeln für main menu
                            if (isMainMenu)
                            {
                                // On the main menu, only points left of x = 600 are recorded.
                                if (tl.Position.X < 600 && !secondfinger)
                                    currentGesture.Add(new Vector2(tl.Position.X, tl.Position.Y));

                            }
                            else
                            {
                                if (!secondfinger)
                                {
                                    if (!PauseBTN().Contains((int)tl.Position.X, (int)tl.Position.Y))
                                    {
                                        // In small screen mode the point is stored 70 units higher
                                        // than the touch.
                                        if (GameSettings.SmallScreenMode)
                                            currentGesture.Add(new Vector2(tl.Position.X, tl.Position.Y - 70));
                                        else
                                            currentGesture.Add(new Vector2(tl.Position.X, tl.Position.Y));
                                    }
                                }

                            }
                        }
                    }
                }
                else if (tl.State == TouchLocationState.Released)
                {
                    if (!FingerTouchedACircle)
                    {
                        NewInstanceTrigger = false;
                        NewInstance = false;
                        while (TouchPanel.IsGestureAvailable)
                        {
                            TouchPanel.ReadGesture();
                        }
                        fingerReleased = true;
                        currentGestureMovement.Clear();
                        // Paths with four or more points become replay offsets. For example,
                        // points (10,10),(20,10),(30,15),(40,20) give offsets
                        // (10,0),(20,5),(30,10), and the replay starts at (40,20). Shorter paths
                        // set ResetCurrentGesture instead, which hides the sprite.
                        if (currentGesture.Count() > 3)
                        {
                            Repeate = true;

                            for (int i = 0; i < currentGesture.Count() - 1; i++)
                            {
                                currentGestureMovement.Add(currentGesture[i + 1] - currentGesture[0]);
                            }
                            RepeateCounter = 0;
                            RepeatStartPos = currentGesture[currentGesture.Count - 1];
                            currentGesture.Clear();
                        }
                        else
                        {
                            ResetCurrentGesture = true;
                        }
                    }
                    else
                    {
                        // A release while a circle is touched only clears the circle flags,
                        // because the path was already closed by the block below.
                        FingerTouchedACircle = false;
                        FingerTouchedACircleFinished = false;
                    }
                }

                // Completing the drawing of a gesture - overwriting everything in the released if state
                if (FingerTouchedACircle && !FingerTouchedACircleFinished)
                {
                    FingerTouchedACircleFinished = true;
                    NewInstanceTrigger = false;
                    NewInstance = false;
                    while (TouchPanel.IsGestureAvailable)
                    {
                        TouchPanel.ReadGesture();
                    }
                    fingerReleased = true;
                    currentGestureMovement.Clear();
                    if (currentGesture.Count() > 3)
                    {
                        Repeate = true;

                        for (int i = 0; i < currentGesture.Count() - 1; i++)
                        {
                            currentGestureMovement.Add(currentGesture[i + 1] - currentGesture[0]);
                        }
                        RepeateCounter = 0;
                        RepeatStartPos = currentGesture[currentGesture.Count - 1];
                        currentGesture.Clear();
                    }
                    else
                    {
                        ResetCurrentGesture = true;
                        FingerTouchedACircle = false;
                        FingerTouchedACircleFinished = false;
                    }
                }
            }

            if (Repeate)
            {
                // Each Update takes one offset, so a path of n offsets is replayed over n frames.
                if (RepeateCounter < currentGestureMovement.Count())
                {
                    // prevPosition is updated only from the third step onward, so on the first two
                    // steps it keeps its earlier value.
                    if (RepeateCounter > 1)
                    {
                        prevPosition = new Vector2(RepeatStartPos.X + currentGestureMovement[RepeateCounter - 1].X,
                            RepeatStartPos.Y + currentGestureMovement[RepeateCounter - 1].Y);
                    }

                    RepeatLastPos = new Vector2(RepeatStartPos.X + currentGestureMovement[RepeateCounter].X,
                            RepeatStartPos.Y + currentGestureMovement[RepeateCounter].Y);
                    position = RepeatLastPos;
                    RepeateCounter++;

                    // When the path crosses x = 0, the start X moves to 0 and each offset X
                    // becomes -(offset + old start X), which mirrors the path at x = 0. For
                    // example, start 40 and offset -50 give -10, and the mirrored offset 10 puts
                    // later points at 10. This frame's position keeps the unmirrored value.
                    if (RepeatLastPos.X < 0)
                    {
                        if (!ReachedEdge)
                        {
                            ReachedZero = true;
                            RepeatStartPosX = RepeatStartPos.X;
                            RepeatStartPos = new Vector2(0, RepeatStartPos.Y);

                            for (int i = 0; i < currentGestureMovement.Count(); i++)
                            {
                                currentGestureMovement[i] = new Vector2((currentGestureMovement[i].X
                                    + RepeatStartPosX) * (-1), currentGestureMovement[i].Y);
                            }
                        }
                        else
                            position = new Vector2(-1000, -1000);
                    }
                    // Right-edge case: each offset becomes -(offset - (780 - old start X)), which
                    // mirrors the path at x = 780. For example, start 700 and offset 100 reach
                    // 800, and the new offset -20 gives 760.
                    if (RepeatLastPos.X > 780)
                    {
                        if (!ReachedZero)
                        {
                            ReachedEdge = true;
                            RepeatStartPosX780 = RepeatStartPos.X;
                            RepeatStartPos = new Vector2(780f, RepeatStartPos.Y);
                            for (int i = 0; i < currentGestureMovement.Count(); i++)
                            {
                                currentGestureMovement[i] = new Vector2((currentGestureMovement[i].X
                                    - (780 - RepeatStartPosX780)) * (-1), currentGestureMovement[i].Y);
                            }
                        }
                        else
                            position = new Vector2(-1000, -1000);
                    }
                }
                else
                {
                    // After the last offset, the next cycle starts from where this one ended, so
                    // the shape keeps repeating onward. When the path was mirrored, the stored
                    // start X is applied again first.
                    if (ReachedZero) { RepeatStartPos = new Vector2(RepeatLastPos.X + RepeatStartPosX, RepeatLastPos.Y); }
                    else if (ReachedEdge) { RepeatStartPos = new Vector2(RepeatLastPos.X - (780 - RepeatStartPosX780), RepeatLastPos.Y); }
                    else { RepeatStartPos = new Vector2(RepeatLastPos.X, RepeatLastPos.Y); }

                    RepeateCounter = 0;
                }
            }
            else
            {
                // On the first frame of a new path (fingerDown), prevPosition is the newest point.
                // On later frames it is the point before the newest, so it trails position by one
                // sample.
                if (!fingerDown)
                {
                    if (currentGesture.Count() > 1)
                    {
                        prevPosition = new Vector2(currentGesture[currentGesture.Count - 2].X, currentGesture[currentGesture.Count - 2].Y);
                    }
                }
                else
                {
                    if (currentGesture.Count() > 0)
                    {
                        prevPosition = new Vector2(currentGesture[currentGesture.Count - 1].X, currentGesture[currentGesture.Count - 1].Y);
                    }
                    fingerDown = false;
                }
                if (ResetCurrentGesture)
                {
                    // Parks both positions at (-100,-100) and clears all path and replay state
                    // after a path too short to replay.
                    prevPosition = new Vector2(-100, -100);
                    position = new Vector2(-100, -100);
                    currentGesture.Clear();
                    Repeate = false;
                    ReachedZero = false;
                    ReachedEdge = false;
                }
                else
                {
                    if(currentGesture.Count>0)
                    position = new Vector2(currentGesture[currentGesture.Count - 1].X, currentGesture[currentGesture.Count - 1].Y);
                }

            }

            base.Update(gameTime, clientBounds);
        }


        protected Rectangle PauseBTN()
        {
            // The pause button area spans x 750 to 775 and y 10 to 40 in touch coordinates.
            return new Rectangle(750, 10, 25, 30);
        }




    }




}
