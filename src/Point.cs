/*
 * Holds the state of the tap target for one round: a square position on a 480 by 800 area, how
 * long it has stayed put, the hits so far and the total play time. LoadContent sets size, stay
 * limit, texture and hit goal, then places it. Update adds time until the hit goal is met and
 * moves the target whenever it stays longer than its limit. Kolize counts a hit for a touch inside
 * the inscribed circle and reports it, and ZmenPozici picks a new random spot and restarts the
 * stay timer.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
namespace Dotty
{
    public class Point
    {
        /// <summary>
        /// Time since the last move; reset by ZmenPozici and compared against stayMilisecondsMax in
        /// Update.
        /// </summary>
        private double stayMiliseconds;
        private double stayMilisecondsMax;
        private int nTeKliknuti;
        private int maxPocetKliknuti;
        private float totalMiliseconds;
        private System.Random nahoda;
        private bool hotovo;
        public float TotalMiliseconds
        {
            get { return totalMiliseconds; }
        }
        public bool Hotovo { get { return hotovo; } }
        public Vector2 Position;
        public double Size;
        public Texture2D Texture;
        public Point()
        {
            nahoda = new System.Random();
            nTeKliknuti = 0;
            stayMiliseconds = 0;
            hotovo = false;

        }

        /// <summary>
        /// Uses Position as the top-left corner, the same square that Kolize treats as a circle.
        /// </summary>
        public Rectangle Rect
        {
            get { return new Rectangle((int)Position.X, (int)Position.Y, (int)Size, (int)Size); }
        }

        public void LoadContent(double size, double stayMilisecondsMax, Texture2D texture, int maxPocetKliku)
        {
            this.Texture = texture;
            this.Size = size;
            this.maxPocetKliknuti = maxPocetKliku;
            this.stayMilisecondsMax = stayMilisecondsMax;
            // Size must already be set here, because ZmenPozici uses it to keep the square on
            // screen.
            ZmenPozici();

        }
        /// <summary>
        /// Once hotovo is true neither clock grows, so totalMiliseconds freezes at the finish time
        /// and the target stops moving.
        /// </summary>
        public bool Update(float elapsedTime)
        {
            if (!hotovo)
            {
                totalMiliseconds+=elapsedTime;                
                stayMiliseconds+=elapsedTime;
            }
            if (stayMiliseconds > stayMilisecondsMax)
            {
                ZmenPozici();
            }
            return hotovo;
        }
        /// <summary>
        /// Hit test against the circle inside Rect. Example: Size 120 at (100, 200) has centre
        /// (160, 260) and radius 60; a touch at the corner (100, 200) is about 84.9 away, so it
        /// misses.
        /// </summary>
        public bool Kolize(Vector2 dotyk)
        {
            Vector2 rozdil;
            rozdil.X = dotyk.X - (Position.X + (float)(Size / 2));
            rozdil.Y = dotyk.Y - (Position.Y + (float)(Size / 2));
            double distance = System.Math.Sqrt((rozdil.X) * (rozdil.X) + (rozdil.Y) * (rozdil.Y));
           
                if (distance <= (Size / 2))
                {
                    trefilSe();
                    return true;
                }
            
            return false;
        }

        void trefilSe()
        {
            nTeKliknuti++;
            // Finishing takes maxPocetKliknuti hits. Example: 20 gives 20 taps.
            if (nTeKliknuti >= maxPocetKliknuti)
            {
                hotovo = true;
                
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(Texture, Rect, Color.White);
        }


        public void ZmenPozici()
        {
            // Random.Next excludes its upper bound, so with Size 220, X is 0 to 259 and Y is 0 to
            // 579, keeping the whole square inside 480 by 800.
            Position.X = nahoda.Next(0, (int)(480 - Size));
            Position.Y = nahoda.Next(0, (int)(800 - Size));
            stayMiliseconds = 0;

        }

    }
   
}
