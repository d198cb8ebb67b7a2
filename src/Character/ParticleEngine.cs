/*
 * Turns one emitter into a trail of particles by spreading 50 new particles per Update along the
 * straight line from PrevEmitterLocation to EmitterLocation. Each Update then ages every particle,
 * drops the ones whose TTL has run out, and scales the rest by their remaining life. The caller
 * sets PrevEmitterLocation and EmitterLocation before each Update, and the Draw overloads only
 * forward to each particle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;


namespace Blek
{
    public class ParticleEngine
    {
        private Random random;
        public Vector2 EmitterLocation { get; set; }
        public Vector2 PrevEmitterLocation { get; set; }

        public List<Vector2> ParticlesPositions;

        private Vector2 Velocity;
        private List<Particle> particles;
        private List<Texture2D> textures;
        private Boolean isRemoving;

        private float ttl;

        public ParticleEngine(List<Texture2D> textures, Vector2 location, Vector2 velocity)
        {
            EmitterLocation = location;
            this.textures = textures;
            this.particles = new List<Particle>();
            random = new Random();
            Velocity = velocity;
        }

        public void clearEngine()
        {
            particles.Clear();
        }

        public void setSpeed(float speed)
        {
            // Only future particles get the new speed here, because each particle is given its own
            // copy of Velocity when it is created.
            Velocity = new Vector2(0f, speed);
        }
        public void setSpeed(float speed,string Color)
        {
            Velocity = new Vector2(0f, speed);
            foreach (Particle p in particles)
            {
                // Unlike the single-argument overload, this also rewrites the velocity of
                // particles that already exist, so the whole trail changes speed at once.
                p.Velocity = new Vector2(0f, speed);
            }
        }

        private void calculateLocations()
        {
            ParticlesPositions = new List<Vector2>();
            float dx = EmitterLocation.X - PrevEmitterLocation.X;
            float dy = EmitterLocation.Y - PrevEmitterLocation.Y;

            // A jump of more than 400 on either axis, such as a touch that restarts elsewhere,
            // puts all 50 points on the emitter, so no trail is drawn across the gap.
            if (Math.Abs(dx) > 400 || Math.Abs(dy) > 400)
            {
                for (int i = 1; i <= 50; i++)
                {
                    ParticlesPositions.Add(EmitterLocation);
                }
                return;
            }
            // Splits the move into 50 equal steps. For example, from (0,0) to (100,50) the steps
            // are (2,1), giving points (2,1) up to (100,50): the first point lies one step past
            // the previous location and the last point is the emitter itself.
            dx = dx / 50;
            dy = dy / 50;
            for (int i = 1; i <= 50; i++)
            {
                ParticlesPositions.Add(new Vector2(PrevEmitterLocation.X + (i * dx), PrevEmitterLocation.Y + (i * dy)));
            }
        }

        public void Update()
        {
            int total_particles = 50;
            calculateLocations();
            if (!isRemoving)
                for (int i = 0; i < total_particles; i++)
                {
                    // The positions come from calculateLocations, which must run first so that
                    // ParticlesPositions holds exactly the 50 entries this loop indexes.
                    particles.Add(GenerateNewParticle(255, 255, 255, 255, ParticlesPositions[i], ttl - i));
                }

            for (int i = 0; i < particles.Count; i++)
            {
                particles[i].Update();
                if (particles[i].TTL <= 0)
                {
                    particles.RemoveAt(i);
                    // Stepping the index back keeps the element that moved into slot i from being
                    // skipped.
                    i--;
                }
                else
                {
                    // Sets Size to TTL / ttl when TTL is a whole number from 1 to ttl. For
                    // example, with ttl 30 a particle at TTL 15 gets Size 0.5, so particles shrink
                    // as they age.
                    for (int ttlCounter = (int)ttl; ttlCounter >= 1;ttlCounter-- )
                    {
                        if (ttlCounter == particles[i].TTL)
                        {
                            particles[i].Size = ttlCounter * (1f / ttl);
                        }
                    }
                }

            }
        }


        private Particle GenerateNewParticle(float Red, float Green, float Blue, float Alpha, Vector2 location, float setTTL)
        {



            Texture2D texture = textures[random.Next(textures.Count)];
            Vector2 position = location;
            float angle =0;
            float angularVelocity = 0;
            Color color = new Color(Red, Green, Blue, Alpha);
            // Every new particle starts with a life of 30, and ttl keeps that value as the scale
            // used by Update to work out sizes.
            ttl = 30;
            Vector2 velocity = Velocity;
            float size = 0f;

            return new Particle(texture, position, velocity, angle, angularVelocity, color, size, (int)ttl);
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            for (int i = 0; i < particles.Count; i++)
            {
                // Passes 100 as the second argument, where the next overload passes the caller's
                // Alpha.
                particles[i].Draw(spriteBatch,100);
            }
        }

         public void Draw(GameTime gameTime, SpriteBatch spriteBatch, int Alpha)
        {
            for (int i = 0; i < particles.Count; i++)
            {
                particles[i].Draw(spriteBatch,Alpha);
               
            }
        }
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch,Point TextureSize)
        {
            for (int i = 0; i < particles.Count; i++)
            {
                particles[i].Draw(spriteBatch, TextureSize);
            }
        }
    }
}
