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
    /// This is an importent class stuff like going to the next level, stopping the gameplay, going fromt the title to the game
    /// everything have to do with going from one state to the other will be manage here.
    /// </summary>
    class Transitional
    {
        //Time for the delay between states
        private static double transitionTimer = 3.0;
        private double transitionTimeCount;

        //Ints for checking something later
        private int stageCount, speedUpCount;

        //Gamestate, needed for some if() checks
        private GameState currentState;

        //Victory class for checking for a victory
        private Victory victory;

        //FieldDetection class for checking if there are any enemies on the screen
        private FieldDetection field;

        //TitleScreen class for the currentSelected Option
        private TitleScreen titleScreen;

        //Hearts class for managing lives
        private Hearts hearts;

        //Input class for the press start button
        private Input input;

        //Scorkeeper for score checks
        private ScoreKeeper scoreKeeper;

        //This is here to prevent people from covering the whole screen to be passed
        private double elapsedTime;
        

        /// <summary>
        /// Constructor for the class gets instances from some classes and inserts defaults into a few variables so the transitional class knows
        /// when the game just started and to go where
        /// </summary>
        /// <param name="victoryPara">Victory class</param>
        /// <param name="fieldPara">FieldDetection class</param>
        /// <param name="titleScreenPara">TitleScreen class</param>
        /// <param name="heartsPara">Hearts class</param>
        /// <param name="inputPara">Input class</param>
        /// <param name="scoreKeeperPara">Scorkeeper class</param>
        /// <param name="storage">Storage class</param>
        public Transitional(Victory victoryPara, FieldDetection fieldPara, TitleScreen titleScreenPara, Hearts heartsPara,
            Input inputPara, ScoreKeeper scoreKeeperPara, Storage storage)
        {
            input = inputPara;
            victory = victoryPara;
            field = fieldPara;
            titleScreen = titleScreenPara;
            hearts = heartsPara;
            scoreKeeper = scoreKeeperPara;

            // Begins on the title screen with stage 1, which the other classes read as a fresh
            // run.
            currentState = GameState.aTitleState;

            stageCount = 1;
            speedUpCount = 1;

        }

        /// <summary>
        /// This function checks specifich situation only for this class to go from play to transitional to play
        /// </summary>
        public void victoryTransition()
        {
            
            //This is all for playstate
            if (stageCount % 5 != 0)
            {
                // Regular stages end only when all three enemy lists are empty and Victory also
                // agrees; the stage and speed counters go up together.
                if (field.getCupCakeList().Count == 0 && field.getCakeList().Count == 0 && field.getPieList().Count == 0 && victory.getVictory() == true)
                {
                    currentState = GameState.aTransition;
                    stageCount++;
                    speedUpCount++;
                }
            }
            else
            {
                //This is for boss level 5
                if (stageCount == 5)
                {
                    // Boss stages 5, 10 and 15 return to the title screen and reset speedUpCount
                    // to 1, so the speed ramp starts again after each boss.
                    if(field.getBossList().Count == 0 && victory.getVictory() == true)
                    {
                        stageCount++;
                        // On the title screen stageCount is now above 1, so startGameTransition
                        // takes the delayed-start branch instead of the menu.
                        currentState = GameState.aTitleState;
                        speedUpCount = 1;
                    }
                }
                else
                {
                    //This is for boss level 10
                    if (stageCount == 10 && victory.getVictory() == true)
                    {
                        // Stage 10 needs both the mini list and the rotation list empty.
                        if (field.getMiniList().Count == 0 && field.getRotationList().Count == 0)
                        {
                            stageCount++;
                            currentState = GameState.aTitleState;
                            speedUpCount = 1;
                        }
                    }
                    else
                    {
                        //This is for boss level 15
                        if (stageCount == 15 && victory.getVictory() == true)
                        {
                            // Stage 15 also requires the pies it spawned alongside the boss to be
                            // gone.
                            if (field.getBossList().Count == 0 && field.getPieList().Count == 0)
                            {
                                stageCount++;
                                currentState = GameState.aTitleState;
                                speedUpCount = 1;
                            }
                        }
                        else
                        {
                            //This is for end boss level 20
                            if (stageCount == 20 && victory.getVictory() == true)
                            {
                                if (field.getBossList().Count == 0)
                                {
                                    // Beating the stage 20 boss ends the run in the game-over
                                    // state; stageCount becomes 21.
                                    stageCount++;
                                    currentState = GameState.aGameOver;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This function goes from the title screen to the game
        /// </summary>
        public void startGameTransition(GameTime gameTime)
        {
            //This function goes from title screen to the game
            if (currentState == GameState.aTitleState)
            {
                // The menu choices apply only when stageCount is 1; between boss stages the title
                // screen serves as a continue prompt.
                if (input.getPressStart() == true && titleScreen.getStartOption() == true && stageCount == 1)
                {
                    hearts.initializeHearts(stageCount, currentState);
                    currentState = GameState.aTransition;
                }
                else
                {
                    //All the other if's to go from title to the options
                    if (input.getPressStart() == true && titleScreen.getOptionsOption() == true && stageCount == 1)
                    {
                        currentState = GameState.aOptions;
                        // Sets a flag on TitleScreen when the options screen is entered.
                        titleScreen.setOption = true; // to fix a variable from that class to do some stuff
                    }
                    else
                    {
                        //This is for the credits
                        if (input.getPressStart() == true && titleScreen.getCreditsOption() == true && stageCount == 1)
                        {
                            currentState = GameState.aCredits;
                        }
                        else
                        {
                            //This is for how to play
                            if (input.getPressStart() == true && titleScreen.getHowToPlay() == true && stageCount == 1)
                            {
                                currentState = GameState.aHowToPlay;
                            }
                            else
                            {
                                //Thiss is a timer that cause a delay when the game starts from player being to fast and pressing on something very quickly
                                if (stageCount != 1)
                                {
                                    // Pressing A is ignored until 1.5 s have passed on the title
                                    // screen between stages, so a press held over from play does
                                    // not skip it at once.
                                    elapsedTime += gameTime.ElapsedGameTime.TotalSeconds;
                                    if (input.getPressStart() == true && elapsedTime >= 1.5)
                                    {
                                        elapsedTime = 0;
                                        currentState = GameState.aTransition;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                //Everything having to do with the Options that are in gamestate options
                if (currentState == GameState.aOptions)
                {
                    input.pressDownOrUp(currentState, stageCount);
                    // Choosing music opens its submenu; any vertical input then closes it. Sound
                    // works the same way, and Back is checked only when neither submenu has
                    // changed.
                    if (titleScreen.getMusicOption() == true && titleScreen.getMusicMenu() == false)
                        titleScreen.setMusicMenu = true;
                    else
                    {
                        if (input.PressUpOrDown == true && titleScreen.getMusicMenu() == true)
                            titleScreen.setMusicMenu = false;
                        else
                        {
                            if (titleScreen.getSoundOption() == true && titleScreen.getSoundMenu() == false)
                                titleScreen.setSoundMenu = true;
                            else
                            {
                                if (input.PressUpOrDown == true && titleScreen.getSoundMenu() == true)
                                    titleScreen.setSoundMenu = false;
                                else
                                {
                                    if (input.getPressStart() == true && titleScreen.getBackOption() == true)
                                        currentState = GameState.aTitleState;
                                }
                            }
                        }
                    }

                }
                else
                {
                    //Options related to the credits
                    if (currentState == GameState.aCredits)
                    {
                        if (input.getPressStart() == true)
                            currentState = GameState.aTitleState;
                    }
                    else
                    {
                        //Options related to the how to play
                        if (currentState == GameState.aHowToPlay)
                        {
                            if (input.getPressStart() == true)
                                currentState = GameState.aTitleState;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Called when current state has to be transition, a timer to move from one state to another
        /// </summary>
        /// <param name="gameTime">To add elapsed time</param>
        public void transitionalTimer(GameTime gameTime)
        {
            transitionTimeCount += gameTime.ElapsedGameTime.TotalSeconds;
            // The transition state lasts a little over 3 seconds; the else branch keeps the state
            // at transition while the timer runs.
            if (transitionTimeCount > transitionTimer)
            {
                transitionTimeCount = 0;
                currentState = GameState.aPlayState;
            }
            else
                currentState = GameState.aTransition;
        }

        /// <summary>
        /// Called when lives are equal to zero
        /// </summary>
        public void gameOver()
        {
            // Exactly 0, which takeAwayHearts ensures by never going below zero.
            if (hearts.getLives() == 0)
                currentState = GameState.aGameOver;
        }

        /// <summary>
        /// This exit function is called when all the coditions are right
        /// </summary>
        /// <returns></returns>
        public bool exit()
        {
            // Leaving needs the exit option to be selected together with a fresh A press.
            if (titleScreen.getExitOption() == true && input.getPressStart() == true)
                return true;
            else
                return false;
        }

        #region Getters
        /// <summary>
        /// Getters
        /// </summary>
        public int getSpeedUpCount()
        {
            return speedUpCount;
        }

        public int getStageCount()
        {
            return stageCount;
        }

        public GameState getTransState()
        {
            return currentState;
        }
        #endregion

        /// <summary>
        /// This function just resets a few things
        /// </summary>
        public void resetTrans()
        {
            // Does not reset the lives or the elapsedTime delay; lives are reset separately
            // through initializeHearts.
            stageCount = 1;
            speedUpCount = 1;
            currentState = GameState.aTitleState;
        }
    }
}
