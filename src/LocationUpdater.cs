using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace PastryWars
{
    /// <summary>
    /// Advances the player, shots, enemy bullets, enemies and bosses by one frame, and rolls the
    /// random enemy fire and spawns.
    /// </summary>
    class LocationUpdater
    {
        private const int kPaddingX = 185, kenemyCupcakeWidth = 40;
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

        public void updateLocations(GameTime gametime, List<Star> starList, int speedUpCount)
        {
            player.UpdatePlayerCoordX();

            // Items past their limit are only queued with cleanUp rather than removed. Removing
            // from a list inside its own foreach would throw.
            foreach (Star star in starList)
            {
                // Stars rise 4 px per frame and are queued once Y is 16 or less.
                bool starReachTop = star.Y <= 16;
                if (starReachTop)
                    cleanUp.addForCleanUp(star);
                else
                    star.Y -= 4;
            }

            foreach (Cookie cake in field.getEnemyBullets())
            {
                // Enemy bullets fall 3 px per frame and are queued at Y 490 or more.
                bool cakeReachMiddle = cake.cookieY >= 490;
                if (cakeReachMiddle)
                    cleanUp.addForCleanUp(cake);
                else
                    cake.cookieY += 3;
            }

            foreach (Cookie cake in field.getBBulletList())
            {
                bool cakeReachMiddle = cake.cookieY >= 490;
                if (cakeReachMiddle)
                    cleanUp.addForCleanUp(cake);
                else
                    cake.cookieY += 3;
            }

            foreach (Enemy enemy in field.getCupCakeList())
            {
                // Next(301) returns 0 to 300, so each cupcake fires with a 1 in 301 chance per
                // frame.
                int bulletAppear = randomEnemyAttack.Next(301);
                bool bulletAppearCondition = bulletAppear == 150;
                if (bulletAppearCondition)
                {
                    Cookie cakeTemp = new Cookie();
                    cakeTemp.cookieX = enemy.cupcakeX + 14;
                    cakeTemp.cookieY = enemy.cupcakeY + 10;
                    field.addEBulletObject(cakeTemp);

                }

                // Patrol between X 155 (kPaddingX - 30) and 560 at speedUpCount px per frame.
                // Reaching an edge only reverses direction that frame, without moving.
                bool Move1 = (enemy.currentEnemyState == enemy.movingLeft) && (enemy.cupcakeX > kPaddingX - 30);
                bool Move2 = (enemy.currentEnemyState == enemy.movingRight) && (enemy.cupcakeX < 560);
                bool Move3 = (enemy.currentEnemyState == enemy.movingLeft) && (enemy.cupcakeX <= kPaddingX - 30);
                bool Move4 = (enemy.currentEnemyState == enemy.movingRight) && (enemy.cupcakeX >= 560);
                if (Move1)
                    enemy.cupcakeX -= speedUpCount;
                else if (Move2)
                    enemy.cupcakeX += speedUpCount;
                else if (Move3)
                    enemy.currentEnemyState = enemy.movingRight;
                else if (Move4)
                    enemy.currentEnemyState = enemy.movingLeft;
            }
            foreach (Enemy enemy in field.getPieList())
            {
                int bulletAppear = randomEnemyAttack.Next(301);
                bool bulletAppearCondition = bulletAppear == 150;
                if (bulletAppearCondition)
                {
                    Cookie cakeTemp = new Cookie();
                    cakeTemp.cookieX = enemy.pieX + 25;
                    cakeTemp.cookieY = enemy.pieY + 30;
                    field.addEBulletObject(cakeTemp);

                }

                // Pies patrol between X 160 and 530.
                bool Move1 = (enemy.currentEnemyState == enemy.movingLeft) && (enemy.pieX > 160);
                bool Move2 = (enemy.currentEnemyState == enemy.movingRight) &&
                    (enemy.pieX < 530);
                bool Move3 = (enemy.currentEnemyState == enemy.movingLeft) && (enemy.pieX <= 160);
                bool Move4 = (enemy.currentEnemyState == enemy.movingRight) &&
                    (enemy.pieX >= 530);
                if (Move1)
                    enemy.pieX -= speedUpCount;
                else if (Move2)
                    enemy.pieX += speedUpCount;
                else if (Move3)
                    enemy.currentEnemyState = enemy.movingRight;
                else if (Move4)
                    enemy.currentEnemyState = enemy.movingLeft;
            }

            foreach (Enemy enemy in field.getCakeList())
            {
                int bulletAppear = randomEnemyAttack.Next(301);
                bool bulletAppearCondition = bulletAppear == 150;
                if (bulletAppearCondition)
                {
                    Cookie cakeTemp = new Cookie();
                    cakeTemp.cookieX = enemy.cakeX + 50;
                    cakeTemp.cookieY = enemy.cakeY + 50;
                    field.addEBulletObject(cakeTemp);

                }

                // Cakes patrol between X 155 and 502.
                bool Move1 = (enemy.currentEnemyState == enemy.movingLeft) && (enemy.cakeX > kPaddingX - 30);
                bool Move2 = (enemy.currentEnemyState == enemy.movingRight) &&
                    (enemy.cakeX < 502);
                bool Move3 = (enemy.currentEnemyState == enemy.movingLeft) && (enemy.cakeX <= kPaddingX - 30);
                bool Move4 = (enemy.currentEnemyState == enemy.movingRight) &&
                    (enemy.cakeX >= 502);
                if (Move1)
                    enemy.cakeX -= speedUpCount;
                else if (Move2)
                    enemy.cakeX += speedUpCount;
                else if (Move3)
                    enemy.currentEnemyState = enemy.movingRight;
                else if (Move4)
                    enemy.currentEnemyState = enemy.movingLeft;
            }

            foreach (Enemy enemy in field.getBossList())
            {
                // Boss behaviour is chosen by stage number: 5, 15 and 20 are handled here, and 10
                // is handled below.
                bool bulletBoss4temp = (transitional.getStageCount() == 5);
                if (bulletBoss4temp)
                {
                    // A 1 in 201 chance per frame to drop three bullets at random X from 264 to
                    // 435 (Next(172) + 264), at Y 195.
                    int bulletAppear = randomEnemyAttack.Next(201);
                    bool bulletAppearCondition = bulletAppear == 100;
                    if (bulletAppearCondition)
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            Cookie cakeTemp1 = new Cookie();
                            int cakeboss4X = randomEnemyAttack.Next(172) + 264;
                            cakeTemp1.cookieX = cakeboss4X;
                            cakeTemp1.cookieY = 195;
                            field.addEBulletObject(cakeTemp1);
                        }
                    }
                }
                else
                {
                    bool buLletBoss6temp = (transitional.getStageCount() == 15);
                    if (buLletBoss6temp)
                    {
                        // On stage 15 a boss bullet has a 1 in 101 chance and a new pie a 1 in 51
                        // chance, rolled independently, so both can happen in one frame.
                        int bulletPie = randomEnemyAttack.Next(101);
                        int pieAppear = randomEnemyAttack.Next(51);
                        bool bulletPieCondition = bulletPie == 50;
                        if (bulletPieCondition)
                        {
                            Cookie cakeTemp1 = new Cookie();
                            cakeTemp1.cookieX = 386;
                            cakeTemp1.cookieY = 205;
                            field.addBBulletObject(cakeTemp1);
                        }
                        bool pieAppearCondition = pieAppear == 25;
                        if (pieAppearCondition)
                        {
                            // Pies spawn at X 200 to 449, with a random starting direction.
                            int piePosition = 200 + randomEnemyAttack.Next(250);
                            Enemy enemies = new Enemy();
                            enemies.pieX = piePosition;
                            enemies.pieY = 286;
                            enemies.setNumPieHits = 0;
                            enemies.pieFrame = 0;
                            int pieMovementDirection = randomMovement.Next(2);
                            if (pieMovementDirection == 0)
                                enemies.currentEnemyState = enemies.movingLeft;
                            else
                                enemies.currentEnemyState = enemies.movingRight;
                            field.addPieObject(enemies);
                        }
                    }
                    else
                    {
                        bool cupcakeBoss7 = (transitional.getStageCount() == 20);
                        if (cupcakeBoss7)
                        {
                            // On stage 20 a pair of boss bullets has a 1 in 50 chance and a new
                            // cupcake a 1 in 75 chance, rolled independently.
                            int bulletCupcake = randomEnemyAttack.Next(50);
                            int cupcakeAppear = randomEnemyAttack.Next(75);
                            bool bulletCakeCondition = bulletCupcake == 25;
                            if (bulletCakeCondition)
                            {
                                Cookie cakeTemp1 = new Cookie();
                                cakeTemp1.cookieX = 495;
                                cakeTemp1.cookieY = 135;
                                Cookie cakeTemp2 = new Cookie();
                                cakeTemp2.cookieX = 220;
                                cakeTemp2.cookieY = 135;
                                field.addBBulletObject(cakeTemp1);
                                field.addBBulletObject(cakeTemp2);
                            }
                            bool cupcakeAppearCondition = cupcakeAppear == 35;
                            if (cupcakeAppearCondition)
                            {
                                int cupcakePosition = 200 + randomEnemyAttack.Next(250);
                                Enemy enemies = new Enemy();
                                enemies.cupcakeX = cupcakePosition;
                                enemies.cupcakeY = 315;
                                int cupcakeMovementDirection = randomMovement.Next(2);
                                if (cupcakeMovementDirection == 0)
                                    enemies.currentEnemyState = enemies.movingLeft;
                                else
                                    enemies.currentEnemyState = enemies.movingRight;
                                field.addCupCakeObject(enemies);
                            }
                        }
                    }

                }

            }

            bool bossFirstStage = (transitional.getStageCount() == 10);
            if (bossFirstStage)
            {
                foreach (RotationBoss aMini in field.getMiniList())
                {
                    // Each mini orbits at half a turn per second (pi radians times elapsed
                    // seconds), on a circle of radius kradius centred at (358, 205). Its angle is
                    // looked up by its index in the mini list.
                    rotationBoss.thetaList[field.getMiniList().IndexOf(aMini)] += Math.PI * gametime.ElapsedGameTime.TotalSeconds;

                    aMini.miniHitBoxX = (int)(Math.Cos(rotationBoss.thetaList[field.getMiniList().IndexOf(aMini)]) * rotationBoss.kradius) + 358;
                    aMini.miniHitBoxY = (int)(Math.Sin(rotationBoss.thetaList[field.getMiniList().IndexOf(aMini)]) * rotationBoss.kradius) + 205;
                    int bulletMini = randomEnemyAttack.Next(301);
                    bool miniBulletCondition = bulletMini == 150;
                    if (miniBulletCondition)
                    {
                        Cookie cakeTemp1 = new Cookie();
                        cakeTemp1.cookieX = aMini.miniHitBoxX;
                        cakeTemp1.cookieY = aMini.miniHitBoxY;
                        field.addEBulletObject(cakeTemp1);

                    }
                }

                foreach (RotationBoss boss in field.getRotationList())
                {
                    int bulletBoss = randomEnemyAttack.Next(201);
                    bool bulletBossCondition = bulletBoss == 100;
                    if (bulletBossCondition)
                    {
                        // i takes 0, 45 and 90, giving three bullets spaced 45 px apart along the
                        // boss.
                        for (int i = 0; i < 135; i += 45)
                        {
                            Cookie cakeTemp1 = new Cookie();
                            cakeTemp1.cookieX = boss.rotationBossX + i + 5;
                            cakeTemp1.cookieY = 265;
                            field.addEBulletObject(cakeTemp1);

                        }
                    }

                    // The rotation boss stays still until every mini is destroyed, then patrols
                    // between X 155 and 445 at 2 px per frame.
                    bool noMini = (field.getMiniList().Count == 0);
                    if (noMini)
                    {
                        bool rotationBossMove1 = (boss.currentBossState == boss.movingLeft) && (boss.rotationBossX > kPaddingX - 30);
                        bool rotationBossMove2 = (boss.currentBossState == boss.movingRight) && (boss.rotationBossX < 445);
                        bool rotationBossMove3 = (boss.currentBossState == boss.movingLeft) && (boss.rotationBossX <= kPaddingX - 30);
                        bool rotationBossMove4 = (boss.currentBossState == boss.movingRight) && (boss.rotationBossX >= 445);
                        if (rotationBossMove1)
                            boss.rotationBossX -= 2;
                        else if (rotationBossMove2)
                            boss.rotationBossX += 2;
                        else if (rotationBossMove3)
                            boss.currentBossState = boss.movingRight;
                        else if (rotationBossMove4)
                            boss.currentBossState = boss.movingLeft;
                    }
                }
            }
        }
    }
}
