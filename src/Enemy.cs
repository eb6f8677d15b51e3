using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace PastryWars
{
    public enum enemyState { aDead, aAlive, aAttack, aMovingLeft, aMovingRight } ;
    /// <summary>
    /// One object type for every pastry enemy and boss; each instance uses only the hit box and
    /// counters of the kind it stands for.
    /// </summary>
    public class Enemy
    {
        // set up hitboxes
       
        private Rectangle cakeHitBox;
        private Rectangle pieHitBox;
        private Rectangle cupcakeHitBox;
        private Rectangle cakeBossLeftEyeHitBox;
        private Rectangle cakeBossRightEyeHitBox;
        private Rectangle pieLadyHitBox;
        private Rectangle gingerBreadHitBox;

        // set up enemy states
        public enemyState dead;
        public enemyState alive;
        public enemyState attack;

        // set up enemy directions
        public enemyState movingLeft;
        public enemyState movingRight;

        // current directions
        public enemyState currentEnemyState;

        // keeps track of the enemy pie hits and cake hits
        public int numOfPieHits;
        public int numOfCakeHits;
       
        // keeps track of the enemy cupcake frame, pie frame, and cake frame
        public int cupCakeFrame;
        public int pieFrame;
        public int cakeFrame;

        /// <summary>
        /// All boxes start at the origin; the initializer places only the box of the kind being
        /// created.
        /// </summary>
        public Enemy()
        {
            // initialize enemy hit boxes
            gingerBreadHitBox = new Rectangle(0, 0, 61, 20);
            pieLadyHitBox = new Rectangle(0, 0, 119, 191);
            cakeBossLeftEyeHitBox = new Rectangle(0, 0, 48, 33);
            cakeBossRightEyeHitBox = new Rectangle(0, 0, 53, 24);
            cakeHitBox = new Rectangle(0, 0, 75, 75);
            pieHitBox = new Rectangle(0, 0, 50, 50);
            cupcakeHitBox = new Rectangle(0, 0, 25, 25);

            movingRight = enemyState.aMovingRight;
            dead = enemyState.aDead;
            alive = enemyState.aAlive;
            attack = enemyState.aAttack;
            movingLeft = enemyState.aMovingLeft;

            // Enemies start moving left unless the initializer overrides this.
            currentEnemyState = movingLeft; // initialized as moving left

        }

        // get and set x coordinate
        public int pieLadyX
        {
            get { return pieLadyHitBox.X; }
            set { pieLadyHitBox.X = value; }
        }

        // get and set y coordinate
        public int pieLadyY
        {
            get { return pieLadyHitBox.Y; }
            set { pieLadyHitBox.Y = value; }
        }

        // get and set x coordinate
        public int cupcakeX
        {
            get { return cupcakeHitBox.X; }
            set { cupcakeHitBox.X = value; }
        }

        // get and set y coordinate
        public int cupcakeY
        {
            get { return cupcakeHitBox.Y; }
            set { cupcakeHitBox.Y = value; }
        }

        // get and set cupcake frame
        public int setFrameCupCake
        {
            set { cupCakeFrame = value; }
            get { return cupCakeFrame; }
        }   

        // get and set x coordinate
        public int pieX
        {
            get { return pieHitBox.X; }
            set { pieHitBox.X = value; }
        }

        // get and set y coordinate
        public int pieY
        {
            get { return pieHitBox.Y; }
            set { pieHitBox.Y = value; }
        }

        // get and set number of pie hits
        public int setNumPieHits
        {
            get { return numOfPieHits; }
            set { numOfPieHits = value; }
        }

        // get and set pie frames
        public int setPieFrames
        {
            set { pieFrame = value; }
            get { return pieFrame; }
        }

        // get and set x coordinate
        public int cakeX
        {
            get { return cakeHitBox.X; }
            set { cakeHitBox.X = value; }
        }

        // get and set y coordinate
        public int cakeY
        {
            get { return cakeHitBox.Y; }
            set { cakeHitBox.Y = value; }
        }

        // get and set number of cake hits
        public int setNumOfCakeHits
        {
            get { return numOfCakeHits; }
            set { numOfCakeHits = value; }
        }

        // get and set the cake frame
        public int setCakeFrame
        { 
            set { cakeFrame = value; }
            get { return cakeFrame;}
        }

        // get and set the x coordinate of the left eye boss
        public int bossLeftEyeX
        {
            get { return cakeBossLeftEyeHitBox.X; }
            set { cakeBossLeftEyeHitBox.X = value; }
        }

        // get and set the y coordinate of the left eye boss
        public int bossLeftEyeY
        {
            get { return cakeBossLeftEyeHitBox.Y; }
            set { cakeBossLeftEyeHitBox.Y = value; }
        }

        // get and set the x coordinate of the right eye boss 
        public int bossRightEyeX
        {
            get { return cakeBossRightEyeHitBox.X; }
            set { cakeBossRightEyeHitBox.X = value; }
        }

        // get and set the y coordinate of the right eye boss
        public int bossRightEyeY
        {
            get { return cakeBossRightEyeHitBox.Y; }
            set { cakeBossRightEyeHitBox.Y = value; }
        }

        // get and set the x coordinate of the ginger boss
        public int gingerBossX
        {
            get { return gingerBreadHitBox.X; }
            set { gingerBreadHitBox.X = value; }
        }

        // get and set the y coordinate of the ginger boss
        public int gingerBossY
        {
            get { return gingerBreadHitBox.Y; }
            set { gingerBreadHitBox.Y = value; }
        }

        // get hitbox for pie lady boss
        public Rectangle getPieLadyHitBox()
        {
            return pieLadyHitBox;
        }

        // get hitbox for pie 
        public Rectangle getPieHitBox()
        {
            return pieHitBox;
        }

        // get hitbox for cupcake
        public Rectangle getCupcakeHitBox()
        {
            return cupcakeHitBox;
        }

        // get hitbox for cake
        public Rectangle getCakeHitBox()
        {
            return cakeHitBox;
        }

        // get hitbox for the left eye boss
        public Rectangle getCakeBossLeftEyeHitBox()
        {
            return cakeBossLeftEyeHitBox;
        }

        // get hitbox for the right eye boss
        public Rectangle getCakeBossRightEyeHitBox()
        {
            return cakeBossRightEyeHitBox;
        }

        // get the hitbox for the ginger boss
        public Rectangle getGingerBreadHitBox()
        {
            return gingerBreadHitBox;
        }

        // get pie hits
        public int getPieHits()
        {
            return numOfPieHits;
        }

        // get cake hits
        public int getCakeHits()
        {
            return numOfCakeHits;
        }

        // get cupcake frame
        public int getFrameCupCake()
        {
            return cupCakeFrame;
        }

        // get pie frame
        public int getFramePie()
        {
            return pieFrame;
        }

        // get cake frame
        public int getCakeFrame()
        {
            return cakeFrame;
        }

    }
}
