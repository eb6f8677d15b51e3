/*
 * A 15-by-15 projectile whose X and Y read and write its hit box directly, keeping position and
 * collision area as one value.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using System.Xml.Serialization;

namespace PastryWars
{
    public class Star
    {
        private Rectangle starHitBox;

        public Star()
        {
            this.starHitBox = new Rectangle(0, 0, 15, 15);
        }

        public int X
        {
            get { return starHitBox.X; }
            set { starHitBox.X = value; }
        }

        public int Y 
        {
            get { return starHitBox.Y; }
            set { starHitBox.Y = value; }
        }

        /// <summary>
        /// Returns a copy, because Rectangle is a struct.
        /// </summary>
        public Rectangle getStarHitBox()
        {
            return starHitBox;
        }
    }
}
