/*
 * A 15-by-15 projectile whose position lives entirely in its hit box, so setting cookieX or
 * cookieY moves the collision area with it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using System.Xml.Serialization;

namespace PastryWars
{
    class Cookie
    {
        private Rectangle cookieHitBox;

        public Cookie()
        {
            this.cookieHitBox = new Rectangle(0, 0, 15, 15);
        }

        public int cookieX
        {
            get { return cookieHitBox.X; }
            set { cookieHitBox.X = value; }
        }

        public int cookieY
        {
            get { return cookieHitBox.Y; }
            set { cookieHitBox.Y = value; }
        }

        /// <summary>
        /// Rectangle is a struct, so callers get a copy and changing it does not move the cookie.
        /// </summary>
        public Rectangle getCookieHitBox()
        {
            return cookieHitBox;
        }
    }
}
