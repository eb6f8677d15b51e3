using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace PastryWars
{
    /// <summary>
    /// Hearts will manage the player lives and scores
    /// </summary>
    class Hearts
    {
        //Scorekeeper and field class for adding and detecting
        ScoreKeeper scoreKeeper;
        FieldDetection field;

        //Public to fix from moving. 
        public int lives, newLifeCounter;

        /// <summary>
        /// Pass throught the instance from Game1.cs
        /// </summary>
        /// <param name="scoreKeeperPara">ScoreKeeper class</param>
        /// <param name="fieldPara">FieldDetection class</param>
        public Hearts(ScoreKeeper scoreKeeperPara, FieldDetection fieldPara)
        {
            scoreKeeper = scoreKeeperPara;
            field = fieldPara;
        }

        /// <summary>
        /// Initialize the hearts as such in a game in which there are five lifes and one counter of the new life
        /// </summary>
        public void initializeHearts(int stageCount, GameState currentState)
        {
            // Lives reset only at the very start of a run, from the title screen on stage 1, so
            // returning to the title between boss stages keeps the current lives.
            if (stageCount == 1 && currentState == GameState.aTitleState)
            {
                lives = 5;
                newLifeCounter = 0;
            }
        }

        /// <summary>
        /// Takes away hearts if certain conditions happen
        /// </summary>
        public void takeAwayHearts(GameState state)
        {
            // The lives check keeps the count from going below zero, which gameOver relies on by
            // testing for exactly 0.
            if (field.getPlayerHit() && lives >= 1 && state == GameState.aPlayState)
                lives--;
        }

        /// <summary>
        /// Check if the player has 5000 points or higher on the scorekeeper
        /// </summary>
        public void checkExtraLife()
        {
            // newLifeCounter makes this a one-time bonus: after the first life given at 5000
            // points it is never 0 again until initializeHearts resets it.
            if (scoreKeeper.getScore() >= 5000 && newLifeCounter == 0)
            {
                lives++;
                newLifeCounter++;
            }
        }

        /// <summary>
        /// Returns in Lives
        /// </summary>
        public int getLives()
        {
            return lives;
        }

    }
}
