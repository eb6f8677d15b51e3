/*
 * Holds the player's position, hit box and input-driven state, reading the controller through
 * Input on each call. PlayerMovement picks a direction that UpdatePlayerCoordX then applies, while
 * PlayerAttack and SpecialAttack detect new presses by comparing with the pad state each saved on
 * its previous call. playerImmunity runs a short invulnerability timer after a hit.
 */
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using System.Xml.Serialization;

namespace PastryWars
{
    public class Player
    {
        private const int kPlayerPadding = 110;
        private const int kXPadding = 210;
        private const int kRectangle = 75;
        public int playerY;
        public int playerX;
        /// <summary>
        /// immunityCount accumulates seconds since the hit that started the timer; startTimer is 1
        /// while that timer runs and 0 otherwise.
        /// </summary>
        public double immunityCount;
        public bool immunity;
        private int startTimer, powerUpNo;

        /// <summary>
        /// Separate previous states keep attack and power-up press detection independent of each
        /// other.
        /// </summary>
        private GamePadState oldState, oldPowerUpState;

        private Rectangle playerHitBox;
       
        /// <summary>
        /// These hold playerState values; still doubles as the no-attack value for
        /// currentAttackState.
        /// </summary>
        private playerState alive, currentAttackState, currentPlayerState, currentPlayerMovement, moveLeft, moveRight, still, attack;

        private bool starCreation, powerUp;
        private Input input;

        public Player(Input anInput)
        {
            this.playerY = 416;
            this.playerX = 290;
            this.playerHitBox = new Rectangle(playerX, playerY, 65, kRectangle);

            this.attack = playerState.playerAttack;
            this.alive = playerState.playerAlive;
            this.moveLeft = playerState.playerMoveLeft;
            this.moveRight = playerState.playerMoveRight;
            this.still = playerState.playerStill;
            this.currentPlayerMovement = still;
            this.currentPlayerState = alive;
            this.currentAttackState = still;
            // One special attack is available from the start.
            this.powerUpNo = 1;
            input = anInput;
        }

        public void SpecialAttack(GameState currentState, int stageCount)
        {
            GamePadState padState = input.GetConnectedController(currentState, stageCount);

            // Fires only on the frame the trigger goes down; powerUp stays true and powerUpNo
            // stays 0 until other code writes them through SetPowerUp and PowerUpNo.
            if (padState.IsButtonDown(Buttons.RightTrigger) && oldPowerUpState.IsButtonUp(Buttons.RightTrigger))
            {
                if (powerUpNo == 1)
                {
                    this.powerUp = true;
                    this.powerUpNo = 0;
                }
            }

            oldPowerUpState = padState;
        }

        public playerState PlayerMovement(GameState currentState, int stageCount)
        {
            GamePadState padState = input.GetConnectedController(currentState, stageCount);

            if (currentPlayerState == alive)
            {
                // Left wins when left and right are both held; while the player is not alive the
                // last movement is returned unchanged.
                if (padState.IsButtonDown(Buttons.LeftThumbstickLeft) || padState.IsButtonDown(Buttons.DPadLeft))
                    currentPlayerMovement = moveLeft;
                else
                {
                    if (padState.IsButtonDown(Buttons.LeftThumbstickRight) || padState.IsButtonDown(Buttons.DPadRight))
                        currentPlayerMovement = moveRight;
                    else
                        currentPlayerMovement = still;
                }
            }

            return currentPlayerMovement;
        }

        public void playerImmunity(bool playerHit, GameTime gametime)
        {
            // A new hit while the timer runs does not reset immunityCount, so immunity ends about
            // 2 seconds after the hit that started it. Example at 60 frames a second: the count
            // passes 2 around the 121st frame, and then immunity, count and timer all reset.
            if (playerHit)
                this.startTimer = 1;

            if (startTimer == 1)
            {
                this.immunityCount += gametime.ElapsedGameTime.TotalSeconds;
            }

            if (this.immunityCount <= 2 && startTimer == 1)
                this.immunity = true;
            else
            {
                this.immunity = false;
                this.immunityCount = 0;
                this.startTimer = 0;
            }
        }

        public int UpdatePlayerCoordX()
        {
            // Moves 3 px per call, with the bound checked before the step, so X can reach 147 on
            // the left and 483 on the right; the hit box is offset by the same amount.
            if (currentPlayerMovement == moveLeft && playerX >= 150)
            {
                this.playerX -= 3;
                this.playerHitBox.Offset(-3, 0); //When player moves, their hitbox moves too
            }
            else
            {
                if (currentPlayerMovement == moveRight && playerX <= 480)
                {
                    this.playerX += 3;
                    this.playerHitBox.Offset(3, 0); //When player moves, their hitbox moves too
                }
                else
                {
                    if (currentPlayerMovement == still)
                    {
                        this.playerX = playerX;
                        this.playerHitBox.Offset(0, 0);
                    }
                }
            }

            return playerX;
        }

        public void playerClearAll()
        {

            this.playerX = 290;
            this.playerY = 416;
            this.playerHitBox.X = playerX + 10;
            this.playerHitBox.Y = playerY;
        }



        public playerState PlayerAttack(GameState currentState, int stageCount)
        {
            GamePadState padState = input.GetConnectedController(currentState, stageCount);

            if (currentPlayerState == alive)
            {
                // True only on the frame A goes from up to down, so holding A attacks once. Each
                // call overwrites oldState, so a second PlayerAttack call in the same frame misses
                // the press; createStar already calls it.
                if (padState.IsButtonDown(Buttons.A) && oldState.IsButtonUp(Buttons.A))
                    currentAttackState = attack;
                else
                    currentAttackState = still;
            }

            oldState = padState;
            return currentAttackState;
        }

        public void createStar(List<Star> starList, int x, int y, GameState currentState, int stageCount)
        {
            // Spawns a star at the given point only on an attack frame and records whether it did
            // for getStarCreation.
            if (PlayerAttack(currentState, stageCount) == playerState.playerAttack)
            {
                Star star = new Star();
                star.X = x;
                star.Y = y;
                starList.Add(star);
                this.starCreation = true;
            }
            else
                this.starCreation = false;

        }
        public bool getStarCreation()
        {
            return starCreation;
        }

        public Rectangle getPlayerHitBox()
        {
            return playerHitBox;
        }

        public bool getImmunity()
        {
            return immunity;
        }

        public bool GetPowerUp()
        {
            return powerUp;
        }

        public bool SetPowerUp
        {
            get { return powerUp; }
            set { powerUp = value; }
        }

        public int PowerUpNo
        {
            get { return powerUpNo; }
            set { powerUpNo = value; }
        }

        public int GetPowerUpNo()
        {
            return powerUpNo;
        }

        /// <summary>
        /// Stops the immunity timer at once, as if it had run out.
        /// </summary>
        public void clearImmune()
        {
            this.immunityCount = 0;
            this.startTimer = 0;
            this.immunity = false;
        }
    }
}
