/*
 * Defines a moving sprite whose Update behaves like the black-circle variant: it fades in on
 * entry, then grows and fades out once hit. It can also carry bullets. Whether it carries fixed or
 * rotating bullets, and the bullet texture, are set only by the constructor that takes them. The
 * two integer lists start empty, and nothing in this class adds to them.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;

namespace Blek
{
    /// <summary>
    /// Subclass of AutomatedSprite for circles that can carry bullets
    /// </summary>
    class AutomatedCircles : AutomatedSprite
    {
        private bool _ifHitted = false;
        /// <summary>
        /// Both bullet flags stay false unless the bullet-aware constructor or the public
        /// properties set them.
        /// </summary>
        private bool _HasBullet = false;
        private bool _HasRotatingBullet = false;
        /// <summary>
        /// Null unless passed to the bullet-aware constructor.
        /// </summary>
        public Texture2D BulletTexture;

        public bool HasBullet
        {
            get { return _HasBullet; }
            set { _HasBullet = value; }
        }
        public bool HasRotatingBullet
        {
            get { return _HasRotatingBullet; }
            set { _HasRotatingBullet = value; }
        }
        public bool ifHitted
        {
            get { return _ifHitted; }
            set { _ifHitted = value; }
        }


        public int EntranceAlpha; //just used to create fade in for the first appearance in the game
        public override Vector2 direction
        {
            get
            {
                return speed;
            }
        }

        #region bulletstuff
        /// <summary>
        /// Empty at construction; nothing in this class reads or adds to these lists.
        /// </summary>
        public List<int> BulletNumber = new List<int>();
        public List<int> RotatingBulletNumber = new List<int>();

        #endregion

        #region Constructer

        public AutomatedCircles(Texture2D textureImage, Vector2 position,
                Point frameSize, int collisionOffset, Point currentFrame, Point sheetSize,
                Vector2 speed, string collisionCueName, int scoreValue, bool hasBullet, bool hasRotatingBullet, Texture2D bulletTexture)
            : base(textureImage, position, frameSize, collisionOffset, currentFrame, sheetSize, speed, collisionCueName, scoreValue)
        {
            HasBullet = hasBullet;
            HasRotatingBullet = hasRotatingBullet;
            BulletTexture = bulletTexture;
        }

        /// <summary>
        /// Leaves both bullet flags false and BulletTexture null.
        /// </summary>
        public AutomatedCircles(Texture2D textureImage, Vector2 position,
                Point frameSize, int collisionOffset, Point currentFrame, Point sheetSize,
                Vector2 speed, string collisionCueName, int scoreValue)
            : base(textureImage, position, frameSize, collisionOffset, currentFrame, sheetSize, speed, collisionCueName, scoreValue)
        {
        }

        public AutomatedCircles(Texture2D textureImage, Vector2 position,
               Point frameSize, int collisionOffset, Point currentFrame, Point sheetSize,
               Vector2 speed, int millisecondsPerFrame, string collisionCueName, int scoreValue)
            : base(textureImage, position, frameSize, collisionOffset, currentFrame, sheetSize, speed, millisecondsPerFrame, collisionCueName, scoreValue)
        {
        }

        public AutomatedCircles(Texture2D textureImage, Vector2 position,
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
            // Once ifHitted is set, each update adds 0.1 to scale and lowers Alpha by 20, so from
            // 255 alpha falls to 15 after 12 updates; there is no upper bound on scale here.
            if (_ifHitted)
            {
                scale += 0.1f;

                float tempX, tempY;
                // Recentres the growing frame on StartPosition: for a 50-pixel frame at scale 1.2,
                // tempX is 10, so X moves 5 left of where the sprite was when hit.
                tempX = frameSize.X * scale - frameSize.X;
                tempY = frameSize.Y * scale - frameSize.Y;
                position = new Vector2(StartPosition.X - tempX / 2, StartPosition.Y - tempY / 2);

                Alpha -= 20;
            }
            else
            {
                // Values step 0, 5, 10 and so on up to 255, so the check stops growth exactly at
                // 255.
                if(EntranceAlpha < 255)
                    EntranceAlpha += 5;
                Alpha = EntranceAlpha;

                // Kept current on every unhit update because the hit path anchors all its
                // repositioning to this value.
                StartPosition = new Vector2(position.X, position.Y);
            }
            base.Update(gameTime, clientBounds);
        }
        #endregion
    }
}
