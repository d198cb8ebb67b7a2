/*
 * Provides a sprite that advances by its speed vector once per update and can snap back to where
 * it was created. Every constructor forwards to Sprite, then copies the initial position into
 * StartPosition, which resetPosition restores. Subclasses override Update to change scale, alpha
 * or position first and then call this Update, which moves the sprite before running Sprite's
 * update.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;

namespace Blek
{
    /// <summary>
    /// Subclass of Sprite that moves by its speed every update.
    /// </summary>
    class AutomatedSprite : Sprite
    {
        /// <summary>
        /// Set at construction; subclasses may overwrite it every update, which changes what
        /// resetPosition returns to.
        /// </summary>
        public Vector2 StartPosition;
        public bool Fired;
        /// <summary>
        /// Set only by the constructor that takes rotate; the others leave it false.
        /// </summary>
        public bool Rotate;

        /// <summary>
        /// Degrees, defaulting to 90; setAngle stores it, but nothing in this class reads it.
        /// </summary>
        public float angle = 90;
        public void setAngle(float newAngle)
        {
            angle = newAngle;
        }

        public void resetPosition()
        {
            position = StartPosition;
        }

        /// <summary>
        /// Displacement is the raw speed each update, not scaled by elapsed game time, so the
        /// movement rate follows the update rate.
        /// </summary>
        public override Vector2 direction
        {
            get
            {
                return speed;
            }
        }

        public AutomatedSprite(Texture2D textureImage, Vector2 position,
                Point frameSize, int collisionOffset, Point currentFrame, Point sheetSize,
                Vector2 speed, string collisionCueName, int scoreValue, bool rotate)
            : base(textureImage, position, frameSize, collisionOffset, currentFrame, sheetSize, speed, collisionCueName, scoreValue)
        {
            StartPosition = new Vector2(position.X, position.Y);
            Rotate = rotate;
        }

        public AutomatedSprite(Texture2D textureImage, Vector2 position,
                Point frameSize, int collisionOffset, Point currentFrame, Point sheetSize,
                Vector2 speed, string collisionCueName, int scoreValue)
            : base(textureImage, position, frameSize, collisionOffset, currentFrame, sheetSize, speed, collisionCueName, scoreValue)
        {
            StartPosition = new Vector2(position.X, position.Y);
        }

        public AutomatedSprite(Texture2D textureImage, Vector2 position,
               Point frameSize, int collisionOffset, Point currentFrame, Point sheetSize,
               Vector2 speed, int millisecondsPerFrame, string collisionCueName, int scoreValue)
            : base(textureImage, position, frameSize, collisionOffset, currentFrame, sheetSize, speed, millisecondsPerFrame, collisionCueName, scoreValue)
        {
            StartPosition = new Vector2(position.X, position.Y);
        }

        public AutomatedSprite(Texture2D textureImage, Vector2 position,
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
            // Moving before calling base means the Sprite update sees the new position.
            position += direction;
            base.Update(gameTime, clientBounds);
        }

        #endregion
    }
}
