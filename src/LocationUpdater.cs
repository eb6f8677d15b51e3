/*
 * Advances every moving object by one frame and rolls the random chances for enemies to fire or
 * spawn. Each call moves the player, raises stars, drops both bullet lists, and patrols and arms
 * cupcakes, pies and cakes. It then runs boss behaviour picked by the stage count from
 * transitional, and at stage count 10 orbits the minis and patrols the rotation boss. Everything
 * it creates goes into the shared FieldDetection lists, and objects past an edge are handed to
 * cleanUp rather than removed here.
 */
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace PastryWars
{
    class LocationUpdater
    {
        /// <summary>
        /// kPaddingX minus 30 is 155, the left turning point for cupcakes, cakes and the rotation
        /// boss.
        /// </summary>
        private const int kPaddingX = 185, kenemyCupcakeWidth = 40;
        /// <summary>
        /// randomMovement only picks the 0-or-1 starting direction of spawned enemies; every other
        /// roll and random position uses randomEnemyAttack.
        /// </summary>
        private System.Random randomEnemyAttack, randomMovement;
        private FieldDetection field;
        private Player player;
        private CleanUp cleanUp;
        private RotationBoss rotationBoss;
        private Transitional transitional;

        public LocationUpdater(FieldDetection fieldPara, Player playerPara, CleanUp cleanUpPara, RotationBoss rotationBossPara, Transitional transitionalPara)
        {
            randomEnemyAttack = new Random();
            randomMovement = new Random();
            field = fieldPara;
            player = playerPara;
            cleanUp = cleanUpPara;
            rotationBoss = rotationBossPara;
            transitional = transitionalPara;
        }

        /// <summary>
        /// speedUpCount is the pixel step per call for cupcakes, pies and cakes; the rotation boss
        /// always steps 2, and gametime only drives the orbit angle.
        /// </summary>
        public void updateLocations(GameTime gametime, List<Star> starList, int speedUpCount)
        {
            player.UpdatePlayerCoordX();

            // Stars rise 4 px per call and are queued once Y is 16 or less rather than removed,
            // since changing a List during its own foreach throws. Example: a star at Y 20 moves
            // to 16 and is queued on the next call.
            foreach (Star star in starList)
            {
                if (star.Y <= 16)
                    cleanUp.addForCleanUp(star);
                else
                    star.Y -= 4;
            }

            // Bullets fall 3 px per call and stop moving once Y reaches 490, when they are queued
            // for cleanup; the list from getBBulletList below follows the same rule.
            foreach (Cookie cookie in field.getEnemyBullets())
            {
                if (cookie.cookieY >= 490)
                    cleanUp.addForCleanUp(cookie);
                else
                    cookie.cookieY += 3;
            }

            foreach (Cookie cookie in field.getBBulletList())
            {
                if (cookie.cookieY >= 490)
                    cleanUp.addForCleanUp(cookie);
                else
                    cookie.cookieY += 3;
            }

            foreach (Enemy enemy in field.getCupCakeList())
            {
                // Next(301) returns 0 through 300, so each enemy fires with a 1 in 301 chance per
                // call, from its position plus 14 across and 10 down.
                int bulletAppear = randomEnemyAttack.Next(301);
                if (bulletAppear == 150)
                {
                    Cookie cookie = new Cookie();
                    cookie.cookieX = enemy.cupcakeX + 14;
                    cookie.cookieY = enemy.cupcakeY + 10;
                    field.addEBulletObject(cookie);

                }

                // Each call either steps or turns, never both: a cupcake moving left steps while X
                // is above 155, and the first call at or below 155 flips it right without
                // stepping. Example with speedUpCount 2: X 156 becomes 154, then the next call
                // turns it. An enemy in neither moving state stays put.
                if (enemy.currentEnemyState == enemy.movingLeft && enemy.cupcakeX > kPaddingX - 30)
                    enemy.cupcakeX -= speedUpCount;
                else if (enemy.currentEnemyState == enemy.movingRight && enemy.cupcakeX < 560)
                    enemy.cupcakeX += speedUpCount;
                else if (enemy.currentEnemyState == enemy.movingLeft && enemy.cupcakeX <= kPaddingX - 30)
                    enemy.currentEnemyState = enemy.movingRight;
                else if (enemy.currentEnemyState == enemy.movingRight && enemy.cupcakeX >= 560)
                    enemy.currentEnemyState = enemy.movingLeft;
            }
            foreach (Enemy enemy in field.getPieList())
            {
                int bulletAppear = randomEnemyAttack.Next(301);
                if (bulletAppear == 150)
                {
                    Cookie cookie = new Cookie();
                    cookie.cookieX = enemy.pieX + 25;
                    cookie.cookieY = enemy.pieY + 30;
                    field.addEBulletObject(cookie);

                }

                // Pies patrol between 160 and 530 by the same rule, so they can end up to
                // speedUpCount minus one pixels past a bound; X 161 stepping 3 reaches 158.
                if (enemy.currentEnemyState == enemy.movingLeft && enemy.pieX > 160)
                    enemy.pieX -= speedUpCount;
                else if (enemy.currentEnemyState == enemy.movingRight && enemy.pieX < 530)
                    enemy.pieX += speedUpCount;
                else if (enemy.currentEnemyState == enemy.movingLeft && enemy.pieX <= 160)
                    enemy.currentEnemyState = enemy.movingRight;
                else if (enemy.currentEnemyState == enemy.movingRight && enemy.pieX >= 530)
                    enemy.currentEnemyState = enemy.movingLeft;
            }

            foreach (Enemy enemy in field.getCakeList())
            {
                // Cakes fire from 50 right of and 50 below their position and patrol between 155
                // and 502.
                int bulletAppear = randomEnemyAttack.Next(301);
                if (bulletAppear == 150)
                {
                    Cookie cookie = new Cookie();
                    cookie.cookieX = enemy.cakeX + 50;
                    cookie.cookieY = enemy.cakeY + 50;
                    field.addEBulletObject(cookie);

                }

                if (enemy.currentEnemyState == enemy.movingLeft && enemy.cakeX > kPaddingX - 30)
                    enemy.cakeX -= speedUpCount;
                else if (enemy.currentEnemyState == enemy.movingRight && enemy.cakeX < 502)
                    enemy.cakeX += speedUpCount;
                else if (enemy.currentEnemyState == enemy.movingLeft && enemy.cakeX <= kPaddingX - 30)
                    enemy.currentEnemyState = enemy.movingRight;
                else if (enemy.currentEnemyState == enemy.movingRight && enemy.cakeX >= 502)
                    enemy.currentEnemyState = enemy.movingLeft;
            }

            // Boss behaviour depends only on the stage count: 5, 15 and 20 each have their own
            // pattern, rolled once per entry in the boss list, and any other count does nothing
            // here.
            foreach (Enemy enemy in field.getBossList())
            {
                if (transitional.getStageCount() == 5)
                {
                    // A 1 in 201 roll drops three bullets from Y 195 at random X from 264 to 435,
                    // since Next(172) gives 0 through 171.
                    int bulletAppear = randomEnemyAttack.Next(201);
                    if (bulletAppear == 100)
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            Cookie cookie = new Cookie();
                            cookie.cookieX = randomEnemyAttack.Next(172) + 264;
                            cookie.cookieY = 195;
                            field.addEBulletObject(cookie);
                        }
                    }
                }
                else
                {
                    if (transitional.getStageCount() == 15)
                    {
                        // Two independent rolls per call: 1 in 101 for a bullet from (386, 205)
                        // into the list behind addBBulletObject, and 1 in 51 for a new pie.
                        int bulletPie = randomEnemyAttack.Next(101);
                        int pieAppear = randomEnemyAttack.Next(51);
                        if (bulletPie == 50)
                        {
                            Cookie cookie = new Cookie();
                            cookie.cookieX = 386;
                            cookie.cookieY = 205;
                            field.addBBulletObject(cookie);
                        }
                        if (pieAppear == 25)
                        {
                            // Spawned pies get X 200 through 449 and a coin-flip direction; the
                            // pie list was already walked this call, so they first move on the
                            // next one.
                            int piePosition = 200 + randomEnemyAttack.Next(250);
                            Enemy pie = new Enemy();
                            pie.pieX = piePosition;
                            pie.pieY = 286;
                            pie.setNumPieHits = 0;
                            pie.pieFrame = 0;
                            int pieMovementDirection = randomMovement.Next(2);
                            if (pieMovementDirection == 0)
                                pie.currentEnemyState = pie.movingLeft;
                            else
                                pie.currentEnemyState = pie.movingRight;
                            field.addPieObject(pie);
                        }
                    }
                    else
                    {
                        if (transitional.getStageCount() == 20)
                        {
                            // Next(50) and Next(75) give 0 to 49 and 0 to 74, so the bullet pair
                            // from (220, 135) and (495, 135) comes at 1 in 50 and a new cupcake at
                            // 1 in 75.
                            int bulletCupcake = randomEnemyAttack.Next(50);
                            int cupcakeAppear = randomEnemyAttack.Next(75);
                            if (bulletCupcake == 25)
                            {
                                Cookie rightCookie = new Cookie();
                                rightCookie.cookieX = 495;
                                rightCookie.cookieY = 135;
                                Cookie leftCookie = new Cookie();
                                leftCookie.cookieX = 220;
                                leftCookie.cookieY = 135;
                                field.addBBulletObject(rightCookie);
                                field.addBBulletObject(leftCookie);
                            }
                            if (cupcakeAppear == 35)
                            {
                                int cupcakePosition = 200 + randomEnemyAttack.Next(250);
                                Enemy cupcake = new Enemy();
                                cupcake.cupcakeX = cupcakePosition;
                                cupcake.cupcakeY = 315;
                                int cupcakeMovementDirection = randomMovement.Next(2);
                                if (cupcakeMovementDirection == 0)
                                    cupcake.currentEnemyState = cupcake.movingLeft;
                                else
                                    cupcake.currentEnemyState = cupcake.movingRight;
                                field.addCupCakeObject(cupcake);
                            }
                        }
                    }

                }

            }

            // Each mini orbits (358, 205) at kradius, with its angle kept in
            // rotationBoss.thetaList at the mini's index in the mini list, so thetaList needs an
            // entry per mini in the same order. Theta grows by pi per second of game time, one lap
            // every 2 seconds at any frame rate. Example: theta 0 puts the mini at X 358 plus
            // kradius, Y 205; theta pi/2 puts it kradius below the centre, as screen Y grows
            // downward.
            if (transitional.getStageCount() == 10)
            {
                foreach (RotationBoss aMini in field.getMiniList())
                {
                    rotationBoss.thetaList[field.getMiniList().IndexOf(aMini)] += Math.PI * gametime.ElapsedGameTime.TotalSeconds;

                    aMini.miniHitBoxX = (int)(Math.Cos(rotationBoss.thetaList[field.getMiniList().IndexOf(aMini)]) * rotationBoss.kradius) + 358;
                    aMini.miniHitBoxY = (int)(Math.Sin(rotationBoss.thetaList[field.getMiniList().IndexOf(aMini)]) * rotationBoss.kradius) + 205;
                    int bulletMini = randomEnemyAttack.Next(301);
                    if (bulletMini == 150)
                    {
                        Cookie cookie = new Cookie();
                        cookie.cookieX = aMini.miniHitBoxX;
                        cookie.cookieY = aMini.miniHitBoxY;
                        field.addEBulletObject(cookie);

                    }
                }

                foreach (RotationBoss boss in field.getRotationList())
                {
                    // A 1 in 201 roll fires three bullets at Y 265: i takes 0, 45 and 90, giving X
                    // of boss X plus 5, 50 and 95.
                    int bulletBoss = randomEnemyAttack.Next(201);
                    if (bulletBoss == 100)
                    {
                        for (int i = 0; i < 135; i += 45)
                        {
                            Cookie cookie = new Cookie();
                            cookie.cookieX = boss.rotationBossX + i + 5;
                            cookie.cookieY = 265;
                            field.addEBulletObject(cookie);

                        }
                    }

                    // The boss only patrols once the mini list is empty, stepping 2 px between 155
                    // and 445 by the same step-or-turn rule as the enemies.
                    if (field.getMiniList().Count == 0)
                    {
                        if (boss.currentBossState == boss.movingLeft && boss.rotationBossX > kPaddingX - 30)
                            boss.rotationBossX -= 2;
                        else if (boss.currentBossState == boss.movingRight && boss.rotationBossX < 445)
                            boss.rotationBossX += 2;
                        else if (boss.currentBossState == boss.movingLeft && boss.rotationBossX <= kPaddingX - 30)
                            boss.currentBossState = boss.movingRight;
                        else if (boss.currentBossState == boss.movingRight && boss.rotationBossX >= 445)
                            boss.currentBossState = boss.movingLeft;
                    }
                }
            }
        }
    }
}
