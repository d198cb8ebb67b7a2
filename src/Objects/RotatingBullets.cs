/*
 * Places a bullet on a circle around its start position, stepping its angle in degrees on each
 * update. Once Fired, it sends the bullet straight outward along its current angle at 2 units per
 * update. Unfired motion has three modes, checked in this order: quarter mode
 * (RotatingTypeQuarter) runs 18 steps then pauses 50 updates, continuous mode (NonStop) never
 * pauses, and the default runs 72 steps then pauses 200 updates. The fields stop, moveCounter and
 * pauseCounter carry the phase between calls. The angle only advances while moving is true, and
 * resetPosition restores both the start position and the start angle.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;

namespace Blek
{
    /// <summary>
    /// Subclass of Sprite that rotates around its start position until fired.
    /// </summary>
    class RotatingBullets : Sprite
    {
        public Vector2 StartPosition;
        public bool Fired;
        public bool Rotate;
        public float angle;
        public float RotateSpeed;
        /// <summary>
        /// Compared exactly with "right", which decreases the angle; any other value, including the
        /// empty default, increases it.
        /// </summary>
        public string RotateDirection = "";
        public bool stop;
        /// <summary>
        /// Rebuilt from the angle on each fired update.
        /// </summary>
        private Vector2 Firedirection = new Vector2();
        /// <summary>
        /// Only the two full constructors set this; the others leave it 0, so resetPosition sets
        /// angle to 0 for them.
        /// </summary>
        private float StartAngle;
        public float radius;
        /// <summary>
        /// pauseCounter counts updates spent paused and moveCounter counts rotation steps; both
        /// start at 0 with stop false, so a new bullet begins with a movement phase.
        /// </summary>
        public int pauseCounter;
        public int moveCounter;
        public bool NonStop;
        public bool RotatingTypeQuarter;
        /// <summary>
        /// When false the bullet still sits on the circle, but at a fixed angle.
        /// </summary>
        public bool moving;


        public void setAngle(float newAngle)
        {
            angle = newAngle;
        }

        public void resetPosition()
        {
            position = StartPosition;
            angle = StartAngle;
        }

        public override Vector2 direction
        {
            get
            {
                return speed;
            }
        }

        public RotatingBullets(Texture2D textureImage, Vector2 position,
                Point frameSize, int collisionOffset, Point currentFrame, Point sheetSize,
                Vector2 speed, string collisionCueName, int scoreValue, bool rotate, float Angle, string rotateDirection, float rotateSpeed, float Rotationradius, bool Moving, bool RotateOnQuarter)
            : base(textureImage, position, frameSize, collisionOffset, currentFrame, sheetSize, speed, collisionCueName, scoreValue)
        {
                StartPosition = new Vector2(position.X, position.Y);
                Rotate = rotate;
                angle = Angle;
                StartAngle = Angle;
                RotateDirection = rotateDirection;
                RotateSpeed = rotateSpeed;
                radius = Rotationradius;
                moving = Moving;
                RotatingTypeQuarter = RotateOnQuarter;
        }


        /// <summary>
        /// Same as the constructor above except that it also sets NonStop; the other leaves NonStop
        /// false.
        /// </summary>
        public RotatingBullets(Texture2D textureImage, Vector2 position,
                Point frameSize, int collisionOffset, Point currentFrame, Point sheetSize,
                Vector2 speed, string collisionCueName, int scoreValue, bool rotate, float Angle, string rotateDirection, float rotateSpeed, float Rotationradius, bool Moving, bool RotateOnQuarter, bool nonStop)
            : base(textureImage, position, frameSize, collisionOffset, currentFrame, sheetSize, speed, collisionCueName, scoreValue)
        {
            StartPosition = new Vector2(position.X, position.Y);
            Rotate = rotate;
            angle = Angle;
            StartAngle = Angle;
            RotateDirection = rotateDirection;
            RotateSpeed = rotateSpeed;
            radius = Rotationradius;
            moving = Moving;
            RotatingTypeQuarter = RotateOnQuarter;
            NonStop = nonStop;
        }


        /// <summary>
        /// Leaves radius 0, moving false and NonStop false, so while unfired the default mode keeps
        /// placing the bullet exactly at StartPosition.
        /// </summary>
        public RotatingBullets(Texture2D textureImage, Vector2 position,
               Point frameSize, int collisionOffset, Point currentFrame, Point sheetSize,
               Vector2 speed, string collisionCueName, int scoreValue)
            : base(textureImage, position, frameSize, collisionOffset, currentFrame, sheetSize, speed, collisionCueName, scoreValue)
        {
            StartPosition = new Vector2(position.X, position.Y);
        }

        public RotatingBullets(Texture2D textureImage, Vector2 position,
               Point frameSize, int collisionOffset, Point currentFrame, Point sheetSize,
               Vector2 speed, int millisecondsPerFrame, string collisionCueName, int scoreValue)
            : base(textureImage, position, frameSize, collisionOffset, currentFrame, sheetSize, speed, millisecondsPerFrame, collisionCueName, scoreValue)
        {
            StartPosition = new Vector2(position.X, position.Y);
        }

        public RotatingBullets(Texture2D textureImage, Vector2 position,
               Point frameSize, int collisionOffset, Point currentFrame, Point sheetSize,
               Vector2 speed, string collisionCueName, int scoreValue, float scale, int HitsToKill)
            : base(textureImage, position, frameSize, collisionOffset, currentFrame, sheetSize, speed, collisionCueName, scoreValue, scale, HitsToKill)
        {
            StartPosition = new Vector2(position.X, position.Y);
        }
        

        #region public Method
        /// <summary>
        /// Moves the sprite.
        /// </summary>
        public override void Update(GameTime gameTime, Rectangle clientBounds)
        {
            if (!Fired)
            {
                // Quarter mode is tested before NonStop, so setting both gives the quarter
                // behaviour.
                if (!RotatingTypeQuarter)
                {
                    if (!NonStop)
                    {
                        // The pause counts pauseCounter from 0 to 200: 200 updates of counting,
                        // then one update that clears stop and resets moveCounter, with no
                        // movement during any of them.
                        if (stop)
                        {
                            if (pauseCounter < 200)
                            {
                                pauseCounter++;
                            }
                            else
                            {
                                stop = false;
                                moveCounter = 0;
                            }
                        }
                        else
                        {
                            // 72 updates move the bullet; the 73rd sets stop instead of moving.
                            // With RotateSpeed 5, the 72 steps total 360 degrees.
                            if (moveCounter < 72)
                            {
                                double x = 0;
                                double y = 0;
                                moveCounter++;
                                if (moving)
                                {
                                    // "right" lowers the angle; with x from Sin and y from Cos,
                                    // going from 90 to 0 moves from the right of the centre to
                                    // below it, which is clockwise when screen y grows downward.
                                    if (RotateDirection == "right")
                                    {
                                        angle = angle - RotateSpeed;
                                    }
                                    else
                                    {
                                        angle = angle + RotateSpeed;
                                    }
                                }
                                // Degrees are converted to radians; with StartPosition (100, 100),
                                // radius 40 and angle 90 the bullet sits at (140, 100), and at
                                // angle 0 at (100, 140). The angle is never wrapped, which Sin and
                                // Cos tolerate.
                                x = StartPosition.X + radius * Math.Sin(angle * Math.PI / 180);
                                y = StartPosition.Y + radius * Math.Cos(angle * Math.PI / 180);
                                position = new Vector2((float)x, (float)y);
                            }
                            else
                            {
                                stop = true;
                                pauseCounter = 0;
                            }
                        }
                    }
                    else
                    {
                        // Continuous mode repeats the step and placement every update with no
                        // pause.
                        double x = 0;
                        double y = 0;
                        moveCounter++;
                        if (moving)
                        {
                            if (RotateDirection == "right")
                            {
                                angle = angle - RotateSpeed;
                            }
                            else
                            {
                                angle = angle + RotateSpeed;
                            }
                        }
                        x = StartPosition.X + radius * Math.Sin(angle * Math.PI / 180);
                        y = StartPosition.Y + radius * Math.Cos(angle * Math.PI / 180);
                        position = new Vector2((float)x, (float)y);
                    }
                }
                else
                {
                    if (stop)
                    {
                        // Quarter pauses last 50 counting updates plus one update that resumes
                        // motion.
                        if (pauseCounter < 50)
                        {
                            pauseCounter++;
                        }
                        else
                        {
                            stop = false;
                            moveCounter = 0;
                        }
                    }
                    else
                    {
                        // 18 moving updates per phase; with RotateSpeed 5 that is 90 degrees, one
                        // quarter turn, before pausing.
                        if (moveCounter < 18)
                        {
                            double x = 0;
                            double y = 0;
                            moveCounter++;
                            if (moving)
                            {
                                if (RotateDirection == "right")
                                {
                                    angle = angle - RotateSpeed;
                                }
                                else
                                {
                                    angle = angle + RotateSpeed;
                                }
                            }
                            x = StartPosition.X + radius * Math.Sin(angle * Math.PI / 180);
                            y = StartPosition.Y + radius * Math.Cos(angle * Math.PI / 180);
                            position = new Vector2((float)x, (float)y);
                        }
                        else
                        {
                            stop = true;
                            pauseCounter = 0;
                        }
                    }
                }
            }
            else
            {
                // The factor 25 cancels out in Normalize, leaving a unit vector along the angle,
                // so the bullet moves 2 units per update radially outward from StartPosition along
                // the same angle; at angle 90 it moves (2, 0) each update. speed is not used here.
                Firedirection = new Vector2((float)(25 * Math.Sin(angle * Math.PI / 180)), (float)(25 * Math.Cos(angle * Math.PI / 180)));
                Firedirection.Normalize();
                position += Firedirection * 2;
            }

            // Runs after the position update so the Sprite update sees the new position.
            base.Update(gameTime, clientBounds);
        }

        #endregion
    }
}
