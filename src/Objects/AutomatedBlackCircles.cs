/*
 * Defines a sprite that moves by its speed, fades in when it first appears, and grows around its
 * last unhit position while fading out once it is flagged as hit. Update sets scale, position and
 * alpha, then hands off to AutomatedSprite.Update, which adds the speed to position before the
 * Sprite update runs. So a hit sprite still drifts by its speed each frame while it grows.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;

namespace Blek
{
    /// <summary>
    /// Subclass of AutomatedSprite for black balloons
    /// </summary>
    class AutomatedBlackCircles : AutomatedSprite
    {
        /// <summary>
        /// Set from outside through ifHitted; while true, Update runs the grow-and-fade path
        /// instead of the fade-in path.
        /// </summary>
        private bool _ifHitted = false;

        public bool ifHitted
        {
            get { return _ifHitted; }
            set { _ifHitted = value; }
        }

        /// <summary>
        /// Starts at 0, so a full fade-in from 0 to 255 takes 51 updates at 5 per update.
        /// </summary>
        public int EntranceAlpha; //just used to create fade in for the first appearance in the game
        public override Vector2 direction
        {
            get
            {
                return speed;
            }
        }

        #region Constructer

        public AutomatedBlackCircles(Texture2D textureImage, Vector2 position,
                Point frameSize, int collisionOffset, Point currentFrame, Point sheetSize,
                Vector2 speed, string collisionCueName, int scoreValue)
            : base(textureImage, position, frameSize, collisionOffset, currentFrame, sheetSize, speed, collisionCueName, scoreValue)
        {
        }

        public AutomatedBlackCircles(Texture2D textureImage, Vector2 position,
               Point frameSize, int collisionOffset, Point currentFrame, Point sheetSize,
               Vector2 speed, int millisecondsPerFrame, string collisionCueName, int scoreValue)
            : base(textureImage, position, frameSize, collisionOffset, currentFrame, sheetSize, speed, millisecondsPerFrame, collisionCueName, scoreValue)
        {
        }

        public AutomatedBlackCircles(Texture2D textureImage, Vector2 position,
               Point frameSize, int collisionOffset, Point currentFrame, Point sheetSize,
               Vector2 speed, string collisionCueName, int scoreValue, float scale, int HitsToKill)
            : base(textureImage, position, frameSize, collisionOffset, currentFrame, sheetSize, speed, collisionCueName, scoreValue, scale, HitsToKill)
        {
        }
        #endregion

        #region public Method
        /// <summary>
        /// Fades the sprite in, or grows and fades it out once hit.
        /// </summary>
        public override void Update(GameTime gameTime, Rectangle clientBounds)
        {
            if (_ifHitted)
            {
                scale += 0.1f;

                float tempX, tempY;
                // Extra width and height from scaling; with a 64-pixel frame at scale 1.5, tempX
                // is 32, and shifting left by 16 keeps the enlarged image centred on the pre-hit
                // frame.
                tempX = frameSize.X * scale - frameSize.X;
                tempY = frameSize.Y * scale - frameSize.Y;
                position = new Vector2(StartPosition.X - tempX / 2, StartPosition.Y - tempY / 2);

                Alpha -= 20;
            }
            else
            {
                if (EntranceAlpha < 255)
                    EntranceAlpha += 5;
                Alpha = EntranceAlpha;

                // Tracks the latest unhit position so the hit animation grows around where the
                // sprite was struck, not where it was created.
                StartPosition = new Vector2(position.X, position.Y);
            }
            base.Update(gameTime, clientBounds);
        }
        #endregion
    }
}
