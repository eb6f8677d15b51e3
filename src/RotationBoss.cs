/*
 * Holds the state of a rotating boss body and its orbiting minis: two hit rectangles positioned
 * through the X/Y properties, a hit counter, a frame value and a left/right heading that starts as
 * moving right. The angles in thetaList combined with kradius give the orbit offsets. The list
 * starts empty, so addTheta must be called before any code indexes it, and clearTheta empties it
 * again.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace PastryWars
{
    public enum bossState { aMovingLeft, aMovingRight };
    class RotationBoss
    {
        public List<double> thetaList; // list of different thetas for multiple rings
        public int kradius; // distance between focus and ring

        // hit boxes
        private Rectangle rotationMiniHitBox;
        private Rectangle rotationHitBox;

        public bossState movingLeft;
        public bossState movingRight;

        public bossState currentBossState;
        // keep track of mini hits
        public int numOfMiniHits;

        public int miniFrame;

        public RotationBoss()
        {
            movingLeft = bossState.aMovingLeft;
            movingRight = bossState.aMovingRight;

            currentBossState = movingRight;
           

            thetaList = new List<double>();
            // The mini is 45 by 45 and the body is 125 by 125; both start at the origin until
            // positioned.
            rotationMiniHitBox = new Rectangle(0, 0, 45, 45);
            rotationHitBox = new Rectangle(0, 0, 125, 125);
            // This is the distance from the orbit centre to each mini, used with each angle to
            // place it.
            kradius = 125;
        }
        public void addTheta()
        {
            // Adds four angles a quarter turn apart. Calling this again appends four more rather
            // than replacing them.
            thetaList.Add(0);
            thetaList.Add(Math.PI / 2);
            thetaList.Add(Math.PI);
            thetaList.Add(3 * Math.PI / 2);
        }
        public void clearTheta()
        {
            thetaList.Clear();
        }
        public int miniHitBoxX
        {
            get { return rotationMiniHitBox.X; }
            set { rotationMiniHitBox.X = value; }
        }

        public int miniHitBoxY
        {
            get { return rotationMiniHitBox.Y; }
            set { rotationMiniHitBox.Y = value; }
        }

        public int setNumOfMiniHits
        {
            get { return numOfMiniHits; }
            set { numOfMiniHits = value; }
        }
        public int setMiniFrame
        {
            set { miniFrame = value; }
            get { return miniFrame; }
        }
        public int rotationBossX
        {
            get { return rotationHitBox.X; }
            set { rotationHitBox.X = value; }
        }

        public int rotationBossY
        {
            get { return rotationHitBox.Y; }
            set { rotationHitBox.Y = value; }
        }

        // return the mini boss hitboxes
        public Rectangle getMiniHitBox()
        {
            return rotationMiniHitBox;
        }

        // return the rotation boss hitboxes
        public Rectangle getRotationHitBox()
        {
            return rotationHitBox;
        }

        // get number of mini boss hits
        public int getNumMiniHits()
        {
            return numOfMiniHits;
        }

        // get the mini boss frame
        public int getMiniFrame()
        {
            return miniFrame;
        }
    }
}
