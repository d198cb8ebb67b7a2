using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

namespace Blek
{
    /// <summary>
    /// Sprite is an abstract class that every object in the game will derive
    /// from. It provides basic Draw functionality, which will draw all 
    /// images appearing in the game.
    /// </summary>
    abstract class Sprite
    {
        /// <summary>
        /// Used by every constructor that takes no millisecondsPerFrame argument.
        /// </summary>
        private const int defaultMillisecondsPerFrame = 16;

        #region Fields

        // Image representing the Sprite.
        private Texture2D textureImage;

        // Size of a single frame.
        protected Point frameSize;

        /// <summary>
        /// The index for the current image to pull from the source.
        /// </summary>
        private Point currentFrame;

        /// <summary>
        /// The number of frames on the Sprite sheet along each axis.
        /// </summary>
        private Point sheetSize;

        /// <summary>
        /// The speed the Sprite was created with, used to reset the speed.
        /// </summary>
        private Vector2 originalSpeed;

        /// <summary>
        /// The collision offset of the Sprite.
        /// </summary>
        private int collisionOffset;

        /// <summary>
        /// The amount of time since the last time we updated the frame.
        /// </summary>
        private int timeSinceLastFrame;

        /// <summary>
        /// The amount of time in milliseconds to wait before updating the frame. A lower number
        /// means faster animation.
        /// </summary>
        private int millisecondsPerFrame;

        /// <summary>
        /// The speed the Sprite is moving at.
        /// </summary>
        protected Vector2 speed;

        /// <summary>
        /// The direction the Sprite is moving in.
        /// </summary>
        public abstract Vector2 direction
        {
            get;
        }

        public string collisionCueName
        {
            get;
            private set;
        }

        public Vector2 GetPosition
        {
            get
            {
                return position;
            }
        }

        // opacity
        public int Alpha
        {
            get
            {
                return _Alpha;
            }
            set
            {
                _Alpha = value;
            }
        }

        public int scoreValue
        {
            get;
            protected set;
        }

        public int HitsToKill
        {
            get;
            protected set;
        }

        protected Vector2 position;

        #endregion

        #region Proprties and constructor

        public Sprite(Texture2D textureImage, Vector2 position,
            Point frameSize, int collisionOffset, Point currentFrame, Point sheetSize,
            Vector2 speed, string collisionCueName, int scoreValue)
            : this(textureImage, position, frameSize, collisionOffset,
                    currentFrame, sheetSize, speed, defaultMillisecondsPerFrame, collisionCueName, scoreValue
            ) { }

        // scale
        protected float scale = 1.0f;
        protected float originalScale = 1.0f; //this is used to reset the scale. Some sprites scale down on death, so this needs to be saved.

        // opacity
        private int _Alpha = 255;

        /// <summary>
        /// This is the only constructor that assigns fields directly; the others chain to it.
        /// </summary>
        public Sprite(Texture2D textureImage, Vector2 position,
            Point frameSize, int collisionOffset, Point currentFrame, Point sheetSize,
            Vector2 speed, int millisecondsPerFrame, string collisionCueName, int scoreValue)
        {
            //set values according to constructor
            this.textureImage = textureImage;
            this.position = position;
            this.frameSize = frameSize;
            this.collisionOffset = collisionOffset;
            this.currentFrame = currentFrame;
            this.sheetSize = sheetSize;
            this.speed = speed;
            // Captured once here. ResetSpeed returns to this value, not to anything set later
            // through setSpeed or the Modify calls.
            this.originalSpeed = speed;
            this.collisionCueName = collisionCueName;
            this.millisecondsPerFrame = millisecondsPerFrame;
            this.scoreValue = scoreValue;
        }

        public Sprite(Texture2D textureImage, Vector2 position,
            Point frameSize, int collisionOffset, Point currentFrame, Point sheetSize,
            Vector2 speed, string collisionCueName, int scoreValue, float scale, int HitsToKill)
            : this(textureImage, position, frameSize, collisionOffset,
                    currentFrame, sheetSize, speed, defaultMillisecondsPerFrame, collisionCueName, scoreValue
            ) 
        {
            // scale and originalScale are set together so that ResetScale returns here. The other
            // constructors leave scale at 1 and HitsToKill at 0.
            this.scale = scale;
            this.originalScale = scale;
            this.HitsToKill = HitsToKill;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Advances the Sprite's animation frame based on the elapsed time.
        /// </summary>
        public virtual void Update(GameTime gameTime, Rectangle clientBounds)
        {
            // Milliseconds is the 0–999 part of the elapsed TimeSpan, so a step of a whole second
            // or more adds only its remainder.
            timeSinceLastFrame += gameTime.ElapsedGameTime.Milliseconds;
            // Strict greater-than: with 16 ms per frame and 16 ms updates, the total reaches 16
            // (no advance) and then 32, so the frame moves every second update.
            if (timeSinceLastFrame > millisecondsPerFrame)
            {
                // Any time past the threshold is dropped rather than carried over to the next
                // frame.
                timeSinceLastFrame = 0;
                ++currentFrame.X;
                // Frames run left to right along a row, then down to the next row. With a 3x2
                // sheet, (2,0) goes to (0,1) and (2,1) wraps to (0,0).
                if (currentFrame.X >= sheetSize.X)
                {
                    currentFrame.X = 0;
                    ++currentFrame.Y;
                    if (currentFrame.Y >= sheetSize.Y)
                        currentFrame.Y = 0;
                }
            }
        }

        /// <summary>
        /// Draws the Sprite.
        /// </summary>
        public virtual void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // The source rectangle is the frame index times the frame size in pixels. Frame (2,1)
            // of 64x64 frames reads (128,64,64,64). The origin is zero, so position is the
            // top-left corner and scale grows the image right and down.
            spriteBatch.Draw(textureImage, position,
                new Rectangle(currentFrame.X * frameSize.X,
                currentFrame.Y * frameSize.Y,
                frameSize.X, frameSize.Y), new Color(255, 255, 255, _Alpha), 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
        }

        /// <summary>
        /// The given Alpha applies to this draw only; the stored Alpha is left unchanged.
        /// </summary>
        public virtual void Draw(GameTime gameTime, SpriteBatch spriteBatch, int Alpha)
        {
            spriteBatch.Draw(textureImage, position,
                new Rectangle(currentFrame.X * frameSize.X,
                currentFrame.Y * frameSize.Y,
                frameSize.X, frameSize.Y), new Color(255, 255, 255, Alpha), 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
        }

        /// <summary>
        /// Gets the current bounding rectangle of the black part of the balloon
        /// </summary>
        public Rectangle collisionRectangleBlack
        {
            get
            {
                // This is the centred half of the scaled bounds. A 64x64 frame at scale 1 placed
                // at (100,100) gives (116,116,32,32), with integer division throughout.
                return new Rectangle((int)(position.X + collisionRectangle.Width/4), (int)(position.Y + collisionRectangle.Height/4), collisionRectangle.Width/2, collisionRectangle.Height/2);
            }
        }

        /// <summary>
        /// Gets the current bounding rectangle of the sprite
        /// </summary>
        public Rectangle collisionRectangle
        {
            get
            {
                // The size follows the current scale and truncates toward zero, so 64 at scale 0.7
                // gives 44.
                return new Rectangle((int)position.X, (int)position.Y, (int)(frameSize.X * scale), (int)(frameSize.Y * scale));
            }
        }

        public bool IsOutOfBounds(Rectangle clientRect)
        {
            // A sprite counts as out of bounds only once it no longer overlaps the client area at
            // all; a partly visible sprite is in bounds.
            if (!clientRect.Intersects(collisionRectangle))
                return true;
            else
                return false;
        }

        public void ModifyScale(float modifier)
        {
            // This compounds: two calls with 0.5 leave a quarter of the size, until ResetScale.
            scale *= modifier;
        }

        public void SetHitsToKill(int modifier)
        {
            HitsToKill = modifier;
        }
        
        /// <summary>
        /// Resets the overall scale of a sprite to the original.
        /// </summary>
        public void ResetScale()
        {
            scale = originalScale;
        }

        /// <summary>
        /// Sets the new number of frames on the Sprite sheet.
        /// </summary>
        /// <param name="newSize">New number of frames along each axis of the Sprite sheet.</param>
        public void setSheetSize(Point newSize)
        {
            // currentFrame is not adjusted here. If it lies past the new size, the next advance in
            // Update wraps it.
            sheetSize = newSize;
        }

        public void ModifySpeedY(float modifier)
        {
            speed.Y *= modifier;
        }

        public void ModifySpeedX(float modifier)
        {
            speed.X *= modifier;
        }

        /// <summary>
        /// Sets the new Sprite position.
        /// </summary>
        /// <param name="x">Coordinate along the X axis.</param>
        /// <param name="y">Coordinate along the Y axis.</param>
        public void setPosition(float x, float y)
        {
            position.X = x;
            position.Y = y;
        }

        /// <summary>
        /// Sets which texture to use for the Sprite sheet.
        /// </summary>
        public void setTexture(Texture2D t)
        {
            textureImage = t;
        }

        /// <summary>
        /// Sets the new Sprite speed.
        /// </summary>
        /// <param name="x">Speed along the X axis.</param>
        /// <param name="y">Speed along the Y axis.</param>
        public void setSpeed(float x, float y)
        {
            speed.X = x;
            speed.Y = y;
        }

        /// <summary>
        /// Gets the current texture of the sprite
        /// </summary>
        /// <returns></returns>
        public Texture2D gettexture()
        {
            return textureImage;
        }

        public float getSpeedx()
        {
            return speed.X;
        }

        public float getSpeedy()
        {
            return speed.Y;
        }

        public Vector2 getSpeed()
        {
            return new Vector2(speed.X, speed.Y);
        }

        /// <summary>
        /// Gets the current frame of the sprite sheet
        /// </summary>
        /// <returns></returns>
        public Point getCurrentFrame()
        {
            return currentFrame;
        }

        public void ModifySpeed(float modifier)
        {
            // Both axes are multiplied, so the direction is kept and a negative modifier reverses
            // it.
            speed *= modifier;
        }

        /// <summary>
        /// Resets a sprite's speed to default.
        /// </summary>
        public void ResetSpeed()
        {
            speed = originalSpeed;
        }
        #endregion
    }
}
