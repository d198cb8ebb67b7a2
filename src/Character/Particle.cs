/*
 * Simple moving, spinning sprite particle: Update advances its position, rotation and remaining
 * lifetime by one step, and the Draw overloads render it rotated and scaled about its texture's
 * center.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Blek
{
    public class Particle
    {
        public Texture2D Texture { get; set; }
        public Vector2 Position { get; set; }
        public Vector2 Velocity { get; set; }
        public float Angle { get; set; }
        public float AngularVelocity { get; set; }
        public Color Color { get; set; }
        public float Size { get; set; }
        /// <summary>
        /// Remaining lifetime in Update calls; nothing here stops it at zero, so it can go
        /// negative.
        /// </summary>
        public int TTL { get; set; }
        public Particle(Texture2D texture, Vector2 position, Vector2 velocity, float angle, float angularVelocity, Color color, float size, int ttl)
        {
            Texture = texture;
            Position = position;
            Velocity = velocity;
            Angle = angle;
            AngularVelocity = angularVelocity;
            Color = color;
            Size = size;
            TTL = ttl;
        }
        public void Update()
        {
            // Velocity and angular velocity are applied per call, not scaled by elapsed time, so
            // motion speed depends on how often Update runs.
            TTL--;
            Position += Velocity;
            Angle += AngularVelocity;
        }
        public void Draw(SpriteBatch spriteBatch)
        {
            Rectangle sourceRectangle = new Rectangle(0, 0, Texture.Width, Texture.Height);
            // Integer division sets the pivot, so a 5x5 texture pivots at (2,2).
            Vector2 origin = new Vector2(Texture.Width / 2, Texture.Height / 2);
            spriteBatch.Draw(Texture, Position, sourceRectangle, Color,
                Angle, origin, Size, SpriteEffects.None, 0f);
        }
        public void Draw(SpriteBatch spriteBatch,int alpha)
        {
            Rectangle sourceRectangle = new Rectangle(0, 0, Texture.Width, Texture.Height);
            Vector2 origin = new Vector2(Texture.Width / 2, Texture.Height / 2);
            // Replaces the particle's own Color with white at the given alpha.
            spriteBatch.Draw(Texture, Position, sourceRectangle, new Color(255,255,255,alpha),
                Angle, origin, Size, SpriteEffects.None, 0f);
        }
         public void Draw(SpriteBatch spriteBatch,Point TextureSize)
        {
            // Only the top-left TextureSize region is drawn, but the pivot stays at the full
            // texture's center, e.g. (32,32) for a 64x64 texture.
            Rectangle sourceRectangle = new Rectangle(0, 0, TextureSize.X, TextureSize.Y);
            Vector2 origin = new Vector2(Texture.Width / 2, Texture.Height / 2);
            spriteBatch.Draw(Texture, Position, sourceRectangle, Color,
                Angle, origin, Size, SpriteEffects.None, 0f);
        }
    }
}
