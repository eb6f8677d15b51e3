using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace PastryWars
{
    /// <summary>
    /// This class handels all of the animations in the game
    /// </summary>
    class Animation
    {
        private Player player;
        private CleanUp cleanUp;

        /// <summary>
        /// Counts frames while immune; the player is drawn for 6 frames (0 to 5) and then skipped
        /// for one, giving the blink.
        /// </summary>
        private int blinkSwitch;
        private double totalElapse;
        private bool startAttackAnimation;
        private bool reverseAttackAnimation;
        public List<Enemy> cupCakesToAnimate;
        public List<Enemy> piesToAnimate;
        public List<Enemy> cakesToAnimate;
        public List<RotationBoss> miniToAnimate;

        private int moveSourcePlayerX;
        private int moveSourcePlayerY;

        private int drawAgain;

        private int specialFrame;
        private int moveFireball;

        /// <summary>
        /// Gets instances from Game1 and creates the lists needed for the animations
        /// </summary>
        /// <param name="playerPara">Player class</param>
        /// <param name="cleanUpPara">CleanUp class</param>
        public Animation(Player playerPara, CleanUp cleanUpPara)
        {
            moveFireball = 400;
            specialFrame = 1;

            cleanUp = cleanUpPara;
            player = playerPara;

            cupCakesToAnimate = new List<Enemy>();
            piesToAnimate = new List<Enemy>();
            cakesToAnimate = new List<Enemy>();
            miniToAnimate = new List<RotationBoss>();
        }

        /// <summary>
        /// Draws the player and make some animations for when it hits an enemy and for blinking
        /// </summary>
        /// <param name="playerTexture">Texture for the player</param>
        /// <param name="s">Spritebatch for drawing</param>
        /// <param name="x">X location</param>
        /// <param name="y">Y location</param>
        /// <param name="color">Color of the spritesheet</param>
        public void drawPlayer(Texture2D playerTexture, SpriteBatch s, int x, int y, Color color)
        {
            // Full 100x100 first frame at the sheet origin; sheet cells are 101 px apart, which
            // leaves a 1 px gutter between frames.
            if (player.getImmunity() == false && startAttackAnimation == false
                && reverseAttackAnimation == false)
                s.Draw(playerTexture, new Vector2(x, y), new Rectangle(0, 0, 100, 100), color);
            else
            {
                if (player.getImmunity() == true && blinkSwitch <= 5)
                {
                    blinkSwitch++;
                    s.Draw(playerTexture, new Vector2(x, y), new Rectangle(0, 0, 100, 100), color);
                }
                else
                {
                    if (player.getImmunity() == true && blinkSwitch > 5)
                        blinkSwitch = 0;
                }
            }

            // A new shot restarts the attack animation from the first cell, even if an earlier one
            // is still playing.
            if (player.getStarCreation() == true && player.getImmunity() == false)
            {
                moveSourcePlayerY = 0;
                moveSourcePlayerX = 0;
                startAttackAnimation = true;
            }
            if (startAttackAnimation == true && player.getImmunity() == false)
            {
                // The forward run steps across columns 0 to 303 (four cells of 101) and down rows
                // 0 to 505 (six rows); the row advances after column 303 is drawn.
                if (moveSourcePlayerX == 303)
                {
                    if (moveSourcePlayerY == 505)
                    {
                        // After the last cell at 303,505 playback turns around; drawAgain makes
                        // the reverse pass draw the cell before it once more in white.
                        reverseAttackAnimation = true;
                        startAttackAnimation = false;
                        drawAgain++;
                    }
                    else
                    {
                        moveSourcePlayerY += 101;
                        moveSourcePlayerX = 0;
                    }
                }
                // Drawn after the bounds check, so at a row change the cell drawn is column 0 of
                // the new row.
                s.Draw(playerTexture, new Vector2(x, y), new Rectangle(moveSourcePlayerX,
                        moveSourcePlayerY, 100, 100), color);
                moveSourcePlayerX += 101;
            }
            else
            {
                if (reverseAttackAnimation == true)
                {
                    if (drawAgain == 1)
                    {
                        drawAgain++;
                        s.Draw(playerTexture, new Vector2(x, y), new Rectangle(moveSourcePlayerX - 101,
                        moveSourcePlayerY, 100, 100), Color.White);
                    }
                    // Reset on every reverse frame, so the white draw happens only on the first
                    // reverse frame.
                    drawAgain = 0;
                    s.Draw(playerTexture, new Vector2(x, y), new Rectangle(moveSourcePlayerX,
                            moveSourcePlayerY, 100, 100), color);
                    // At the start of a row the cursor moves up a row and back to column 404, then
                    // the step below brings it to 303, the last column.
                    if (moveSourcePlayerX == 0)
                    {
                        // Once row 0 is done the flag is cleared, but Y still drops to -101; the
                        // next attack resets both coordinates.
                        if (moveSourcePlayerY == 0)
                            reverseAttackAnimation = false;
                        moveSourcePlayerY -= 101;
                        moveSourcePlayerX = 404;
                    }

                    moveSourcePlayerX -= 101;
                }
            }
        }

        /// <summary>
        /// Draws the cupcakes explosion animate
        /// </summary>
        /// <param name="cupcakeTexture">Cupcake explosion texture</param>
        /// <param name="s">Spritebatch</param>
        /// <param name="x">X location of the enemy</param>
        /// <param name="y">Y location of the enemy</param>
        /// <param name="color">What color the ememies are</param>
        /// <param name="cupcake">The cupcakes are put into his to be animated</param>
        public void drawCupCakes(Texture2D cupcakeTexture, SpriteBatch s, int x, int y, Color color, Enemy cupcake)
        {
            // Frame index times 26 gives the x of a 26 px cell; frame 15 (x = 390) is queued for
            // removal but is still drawn this frame.
            int frameX = cupcake.getFrameCupCake();
            frameX *= 26;
            if (frameX == 390)
                cleanUp.animationCleanUp(cupcake);
            s.Draw(cupcakeTexture, new Vector2(x, y), new Rectangle(frameX, 0, 26, 26), color);
            cupcake.setFrameCupCake += 1;
        }


        /// <summary>
        /// Draws the pies explosion animate
        /// </summary>
        /// <param name="pieSheet">Pie explosion texture</param>
        /// <param name="s">Spritebatch</param>
        /// <param name="x">X location of the enemy</param>
        /// <param name="y">Y location of the enemy</param>
        /// <param name="color">What color the ememies are</param>
        /// <param name="pie">The pies are put into his to be animated</param>
        public void drawPies(Texture2D pieSheet, SpriteBatch s, int x, int y, Color color, Enemy pie)
        {
            // Cells are 50 px wide on a 51 px pitch; frame 15 (x = 765) marks the end.
            int frameX = pie.getFramePie();
            frameX *= 51;
            if (frameX == 765)
                cleanUp.animationCleanUp(pie);
            s.Draw(pieSheet, new Vector2(x, y), new Rectangle(frameX, 0, 50, 50), color);
            pie.setPieFrames += 1;
        }

        /// <summary>
        /// Draws the cakes explosion animate
        /// </summary>
        /// <param name="cakeSheet">Cake explosion texture</param>
        /// <param name="s">Spritebatch</param>
        /// <param name="x">X location of the enemy</param>
        /// <param name="y">Y location of the enemy</param>
        /// <param name="color">What color the ememies are</param>
        /// <param name="cake">The cakes are put into his to be animated</param>
        public void drawCakes(Texture2D cakeSheet, SpriteBatch s, int x, int y, Color color, Enemy cake)
        {
            // 75 px cells on a 76 px pitch; frame 15 (x = 1140) marks the end.
            int frameX = cake.getCakeFrame();
            frameX *= 76;
            if (frameX == 1140)
                cleanUp.animationCleanUp(cake);
            s.Draw(cakeSheet, new Vector2(x, y), new Rectangle(frameX, 0, 75, 75), color);
            cake.cakeFrame++;
        }

        /// <summary>
        /// Draws the minicakes boss explosion animate
        /// </summary>
        /// <param name="miniSheet">Mini cake texture</param>
        /// <param name="s">Spritebatch</param>
        /// <param name="x">X location of the enemy</param>
        /// <param name="y">Y location of the enemy</param>
        /// <param name="color">What color the ememies are</param>
        /// <param name="mini">The minicakes are put into his to be animated</param>
        public void drawMini(Texture2D miniSheet, SpriteBatch s, int x, int y, Color color, RotationBoss mini)
        {
            // 50 px cells on a 51 px pitch; frame 15 (x = 765) marks the end.
            int frameX = mini.getMiniFrame();
            frameX *= 51;
            if (frameX == 765)
                cleanUp.miniAnimationCleanUp(mini);
            s.Draw(miniSheet, new Vector2(x, y), new Rectangle(frameX, 0, 50, 50), color);
            mini.miniFrame++;
        }

        /// <summary>
        /// Draws the special fireball
        /// </summary>
        /// <param name="fireball">The fireball texture</param>
        /// <param name="s">Spritebatch</param>
        /// <param name="color">What color the fireball is</param>
        /// <param name="gameTime">Gametime for when to start the fireball</param>
        public void drawSpecial(Texture2D fireball, SpriteBatch s, Color color, GameTime gameTime)
        {
            // Accumulates across calls, so the fireballs appear only after 5 seconds in total of
            // drawSpecial being called; clearAnimations resets it.
            totalElapse += gameTime.ElapsedGameTime.TotalSeconds;

            int special;
            if (totalElapse >= 5)
            {
                // Rises 3 px each frame from y 400 and stops once at or below 40, which takes 120
                // frames.
                if(moveFireball > 40)
                {
                    // Frame x is read before the increment, so cells 1 to 11 (x 75 to 825) loop
                    // and cell 0 is never shown.
                    special = specialFrame;
                    special *= 75;
                    specialFrame++;
                    moveFireball -= 3;
                    if (specialFrame == 12)
                    {
                        specialFrame = 1;
                    }

                    // Four columns of fireballs 100 px apart share one frame and height.
                    s.Draw(fireball, new Vector2(175, moveFireball), new Rectangle(special, 0, 75, 100), color);
                    s.Draw(fireball, new Vector2(275, moveFireball), new Rectangle(special , 0, 75, 100), color);
                    s.Draw(fireball, new Vector2(375, moveFireball), new Rectangle(special , 0, 75, 100), color);
                    s.Draw(fireball, new Vector2(475, moveFireball), new Rectangle(special , 0, 75, 100), color);

                }
            }
        }

        /// <summary>
        /// Adds a enemy to the cupcake to animate
        /// </summary>
        /// <param name="cupcake">Enemy</param>
        public void addCupCakeToAnimate(Enemy cupcake)
        {
            cupCakesToAnimate.Add(cupcake);
        }

        /// <summary>
        /// Adds a enemy to the pie to animate
        /// </summary>
        /// <param name="pie">Enemy</param>
        public void addPiesToAnimate(Enemy pie)
        {
            piesToAnimate.Add(pie);
        }

        /// <summary>
        /// Adds a enemy to the cake to animate
        /// </summary>
        /// <param name="cake">Enemy</param>
        public void addCakesToAnimate(Enemy cake)
        {
            cakesToAnimate.Add(cake);
        }

        /// <summary>
        /// Adds a rotationboss to the mini to animate
        /// </summary>
        /// <param name="mini">RotationBoss</param>
        public void addMiniToAnimate(RotationBoss mini)
        {
            miniToAnimate.Add(mini);
        }
        
        /// <summary>
        /// Clears most things from the animation
        /// </summary>
        public void clearAnimations()
        {
            piesToAnimate.Clear();
            cupCakesToAnimate.Clear();
            cakesToAnimate.Clear();
            miniToAnimate.Clear();

            // Called between stages so a half-played attack or blink does not carry over, and the
            // fireball timer starts again from zero.
            reverseAttackAnimation = false;
            startAttackAnimation = false;
            player.clearImmune();
            moveSourcePlayerY = 0;
            moveSourcePlayerX = 0;
            specialFrame = 1;
            moveFireball = 400;
            totalElapse = 0;
        }

        #region Getters
        /// <summary>
        /// Getters for the different lists
        /// </summary>
        public List<Enemy> getCupCakesToAnimate()
        {
            return cupCakesToAnimate;
        }

        public List<Enemy> getPiesToAnimate()
        {
            return piesToAnimate;
        }

        public List<Enemy> getCakesToAnimate()
        {
            return cakesToAnimate;
        }

        public List<RotationBoss> getMiniToAnimate()
        {
            return miniToAnimate;
        }
        #endregion
    }
}
