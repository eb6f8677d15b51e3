using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


namespace PastryWars
{
    /// <summary>
    /// Handels the input of the gamepad. Is used by all classes
    /// </summary>
    public class Input
    {
        /// <summary>
        /// Holds last frame's pad state for Start only, kept apart from oldState so PressA and
        /// pressPause each detect their own button edge without consuming the other's.
        /// </summary>
        private GamePadState pauseKey; 
        private GamePadState oldState;

        private bool pause;
        private bool pressStart;
        private bool pressUpOrDown;

        private GamePadState controller;

        private PlayerIndex mainPlayer;
        private PlayerIndex oldPlayer;

        /// <summary>
        /// Creates the input handler
        /// </summary>
        public Input()
        {

        }

        /// <summary>
        /// Button A input
        /// </summary>
        /// <param name="currentState">The current gamestate</param>
        /// <param name="stageCount">The current stage</param>
        public void PressA(GameState currentState, int stageCount)
        {

            GamePadState controller = GetConnectedController(currentState, stageCount);
            // Edge detection: pressStart is true only on the frame A goes from up to down, so
            // holding A fires once rather than every frame.
            if (controller.IsButtonDown(Buttons.A) && oldState.IsButtonUp(Buttons.A))
                pressStart = true;
            else
                pressStart = false;

            // Must be stored after the check; moving it above the test would compare the pad with
            // itself and pressStart would never become true.
            oldState = controller;
        }

        /// <summary>
        /// Button start input
        /// </summary>
        /// <param name="currentState">The current gamestate</param>
        /// <param name="stageCount">The current stage</param>
        public void pressPause(GameState currentState, int stageCount)
        {
            // Pause can only toggle during play; outside the play state pauseKey is not refreshed,
            // so a Start held on entering play is seen as a fresh press.
            if (currentState == GameState.aPlayState)
            {
                GamePadState controller = GetConnectedController(currentState, stageCount);
                // The first branch unpauses and the second pauses; both need Start to have been up
                // last frame, so one press toggles exactly once.
                if (controller.IsButtonDown(Buttons.Start) && pause && pauseKey.IsButtonUp(Buttons.Start))
                {
                    pause = false;
                    pauseKey = controller;
                }
                else if (controller.IsButtonDown(Buttons.Start) && pauseKey.IsButtonUp(Buttons.Start))
                {
                    pause = true;
                    pauseKey = controller;
                }

                // Refreshed every play frame, even with no press, so holding Start does not keep
                // toggling.
                pauseKey = controller;
            }
        }

        /// <summary>
        /// Pressing the down or up buttons on the dpad of the current connected controller
        /// </summary>
        /// <param name="currentState">Current Gamestate</param>
        /// <param name="stageCount">Current stage</param>
        public void pressDownOrUp(GameState currentState, int stageCount)
        {
            // Unlike PressA this has no previous state, so PressUpOrDown stays true for every
            // frame the stick or dpad is held.
            GamePadState controller = GetConnectedController(currentState, stageCount);
            if (controller.IsButtonDown(Buttons.DPadDown))
                pressUpOrDown = true;
            else if (controller.IsButtonDown(Buttons.DPadUp))
                pressUpOrDown = true;
            else if (controller.IsButtonDown(Buttons.LeftThumbstickDown))
                pressUpOrDown = true;
            else if (controller.IsButtonDown(Buttons.LeftThumbstickUp))
                pressUpOrDown = true;
            else
                pressUpOrDown = false;
                
            
        }

        /// <summary>
        /// Gets the current connected controller thats also tries to play.
        /// </summary>
        /// <param name="currentState">The current game state</param>
        /// <param name="stageCount">The current stage</param>
        /// <returns></returns>
        public GamePadState GetConnectedController(GameState currentState, int stageCount)
        {
            // The controlling pad is chosen only on the title screen before the first stage; after
            // that the player index is locked for the rest of the run.
            if (currentState == GameState.aTitleState && stageCount == 1)
            {
                GamePadState controllerCheck0 = GamePad.GetState(PlayerIndex.One);
                GamePadState controllerCheck1 = GamePad.GetState(PlayerIndex.Two);
                GamePadState controllerCheck2 = GamePad.GetState(PlayerIndex.Three);
                GamePadState controllerCheck3 = GamePad.GetState(PlayerIndex.Four);

                // Pads are checked in order One to Four and later matches overwrite earlier ones,
                // so if several pads press on the same frame the highest index wins.
                if (controllerCheck0.IsConnected)
                {
                    if (CheckPress(controllerCheck0) == true)
                    {
                        mainPlayer = PlayerIndex.One;
                    }
                }
                if (controllerCheck1.IsConnected)
                {
                    if (CheckPress(controllerCheck1) == true)
                    {
                        mainPlayer = PlayerIndex.Two;
                    }
                }
                if (controllerCheck2.IsConnected)
                {
                    if (CheckPress(controllerCheck2) == true)
                    {
                        mainPlayer = PlayerIndex.Three;
                    }
                }
                if (controllerCheck3.IsConnected)
                {
                    if (CheckPress(controllerCheck3) == true)
                    {
                        mainPlayer = PlayerIndex.Four;
                    }
                }

            }
            // Both branches read the same index, since oldPlayer is then set to mainPlayer; until
            // a pad presses, mainPlayer keeps its default, PlayerIndex.One.
            if (oldPlayer != mainPlayer)
                controller = GamePad.GetState(mainPlayer);
            else
                controller = GamePad.GetState(oldPlayer);

            oldPlayer = mainPlayer;

            return controller;
        }

        /// <summary>
        /// Checks multiple buttons on a controller
        /// </summary>
        /// <param name="controller">The controller the player is using</param>
        /// <returns>A bool to if a button was pressed or not</returns>
        public bool CheckPress(GamePadState controller)
        {
            // Only A and the vertical dpad and stick count as claiming the game, so Start or the
            // face buttons other than A do not pick the main player.
            if (controller.IsButtonDown(Buttons.A) || controller.IsButtonDown(Buttons.LeftThumbstickUp)
            || controller.IsButtonDown(Buttons.LeftThumbstickDown) || controller.IsButtonDown(Buttons.DPadUp)
            || controller.IsButtonDown(Buttons.DPadDown))
            {
                return true;
            }
            else
                return false;
        }


        /// <summary>
        /// Getter from the bool pressStart
        /// </summary>
        /// <returns>bool</returns>
        public bool getPressStart()
        {
            return pressStart;
        }

        /// <summary>
        /// Getter from the bool pause
        /// </summary>
        /// <returns>bool</returns>
        public bool getPauseState()
        {
            return pause;
        }

        /// <summary>
        /// Getter from the bool pressUpOrDown
        /// </summary>
        public bool PressUpOrDown
        {
            get { return pressUpOrDown; }
        }

        /// <summary>
        /// Getter from the player Index mainPlayer
        /// </summary>
        public PlayerIndex MainPlayer
        {
            get { return mainPlayer; }
        }
    }
}
