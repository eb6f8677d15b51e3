using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace PastryWars
{
    /// <summary>
    /// This class will just clean stuff up that shouldn't be in the game anymore.
    /// </summary>
    class CleanUp
    {
        /// <summary>
        /// Pending removals are collected here and applied in removeItems, so the game lists are
        /// never changed while they are being iterated.
        /// </summary>
        private List<Star> bulletsToRemove;
        private List<Cookie> enemyBulletsToRemove;
        private List<Cookie> bossBullets;

        private List<Enemy> enemiesToRemove;
        private List<RotationBoss> rotationToRemove;

        private List<Enemy> animationToRemove;
        private List<RotationBoss> miniAnimationToRemove;
        
        /// <summary>
        /// Builds the lists to be used
        /// </summary>
        public CleanUp()
        {

            bulletsToRemove = new List<Star>();
            enemyBulletsToRemove = new List<Cookie>();
            bossBullets = new List<Cookie>();
            enemiesToRemove = new List<Enemy>();
            rotationToRemove = new List<RotationBoss>();
            animationToRemove = new List<Enemy>();
            miniAnimationToRemove = new List<RotationBoss>();
        }
        #region Adding to different lists when animation is completed
        /// <summary>
        /// Adds the item to the bullets to be removed
        /// </summary>
        /// <param name="star">Star that have to be removed</param>
        public void addForCleanUp(Star star)
        {
            bulletsToRemove.Add(star);
        }

        /// <summary>
        /// Adds the item to the enemies to be removed
        /// </summary>
        /// <param name="enemy">Enemy that have to be removed</param>
        public void addForCleanUp(Enemy enemy)
        {
            enemiesToRemove.Add(enemy);   
        }

        /// <summary>
        /// Adds the item to the rotation boss to be removed
        /// </summary>
        /// <param name="rotation">RotationBoss that have to be removed</param>
        public void addForCleanUp(RotationBoss rotation)
        {
            rotationToRemove.Add(rotation);
        }

        /// <summary>
        /// Adds the item to the enemy bullets to be removed
        /// </summary>
        /// <param name="cookie">Cookie that have to be removed</param>
        public void addForCleanUp(Cookie cookie)
        {
            enemyBulletsToRemove.Add(cookie);
        }

        #endregion

        /// <summary>
        /// When an enemy is hit the explode animation play, this moves them to the animation it cleaned up so everything runs efficient
        /// </summary>
        /// <param name="enemy">enemy to be explode transide to new lists</param>
        public void animationCleanUp(Enemy enemy)
        {
            animationToRemove.Add(enemy);
        }

        /// <summary>
        /// When an miniboss is hit the explode animation play, this moves them to the animation it cleaned up so everything runs efficient
        /// </summary>
        /// <param name="mini">mini to be explode transide to new lists</param>
        public void miniAnimationCleanUp(RotationBoss mini)
        {
            miniAnimationToRemove.Add(mini);
        }

        /// <summary>
        /// Remove all items that are completed and have to be removed. Called every update so after the animation is done it clears up
        /// </summary>
        /// <param name="starList">Bullets that got hit by enemy or hit enemy</param>
        /// <param name="enemyBullet">enemy bullets</param>
        /// <param name="bBullets">The bullets of the main boss</param>
        /// <param name="cakeList">Cake enemy</param>
        /// <param name="cupCakeList">Cupcake enemy</param>
        /// <param name="pieList">Pie enemy</param>
        /// <param name="bossList">Boss enemy</param>
        /// <param name="miniList">The mini rotation bosses</param>
        /// <param name="rotationList">The rotation bosses</param>
        /// <param name="cupcakesToAnimate">Enemy to animate</param>
        /// <param name="piesToAnimate">Enemy to animate</param>
        /// <param name="cakesToAnimate">Enemy to animate</param>
        /// <param name="miniToAnimate">Rotationboss to animate</param>
        public void removeItems(List<Star> starList, List<Cookie> enemyBullet, List<Cookie> bBullets, List<Enemy> cakeList, List<Enemy> cupCakeList, List<Enemy> pieList, 
            List<Enemy> bossList, List<RotationBoss> miniList, List<RotationBoss> rotationList, List<Enemy> cupcakesToAnimate, List<Enemy> piesToAnimate,
            List<Enemy> cakesToAnimate, List<RotationBoss> miniToAnimate)
        {
            // List.Remove just returns false when the item is missing, so trying every list is
            // harmless and the caller need not know which list holds the item.
            foreach (Star star in bulletsToRemove)
                starList.Remove(star);

            foreach (Cookie enemyBullets in enemyBulletsToRemove)
            {
                // A cookie is removed from both the normal and boss bullet lists, so one pending
                // list serves both kinds.
                enemyBullet.Remove(enemyBullets);
                bBullets.Remove(enemyBullets);
            }

            // Enemies are removed from all four lists, including the boss list, for the same
            // reason.
            foreach (Enemy enemy in enemiesToRemove)
            {
                cakeList.Remove(enemy);
                cupCakeList.Remove(enemy);
                pieList.Remove(enemy);
                bossList.Remove(enemy);
            }

            foreach (RotationBoss rotation in rotationToRemove)
            {
                miniList.Remove(rotation);
                rotationList.Remove(rotation);
            }

            // Explosion animations that have finished are removed from the animate lists; the
            // enemy itself has already left its game list through enemiesToRemove.
            foreach (Enemy enemy in animationToRemove)
            {
                cakesToAnimate.Remove(enemy);
                cupcakesToAnimate.Remove(enemy);
                piesToAnimate.Remove(enemy);
            }

            foreach (RotationBoss rotation in miniAnimationToRemove)
            {
                miniToAnimate.Remove(rotation);
            }
            
        }

        /// <summary>
        /// Clears the lists of removed items
        /// </summary>
        public void clearAll()
        {

            // Must run after removeItems each update, or the same items are removed again each
            // frame. bossBullets is not cleared here; nothing is ever added to it.
            bulletsToRemove.Clear();
            enemyBulletsToRemove.Clear();
            enemiesToRemove.Clear();
            rotationToRemove.Clear();
            animationToRemove.Clear();
            miniAnimationToRemove.Clear();
        }
    }
}
