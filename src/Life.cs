/*
 * Holds one pair of integer coordinates, reachable through public fields or matching properties.
 */
using Microsoft.Xna.Framework;

namespace PastryWars
{
    class Life
    {

        public int lifeXCoord;
        public int lifeYCoord;
        public int lifeX
        {
            get { return lifeXCoord; }
            set { lifeXCoord = value; }
        }

        public int lifeY
        {
            get { return lifeYCoord; }
            set { lifeYCoord = value; }
        }

    }
}
