/*
 * Fills the shared FieldDetection lists with enemies for a given stage number. When the stage is
 * not a multiple of 5, the cupcake, pie and cake lists are each refilled only if that list is
 * empty. New enemies get a random left or right heading and are laid out in rows at fixed
 * spacings, with more enemies and different row heights on later stages. On stages 5, 10, 15 and
 * 20 the matching boss objects are added instead, again only when their list is empty. Repeated
 * calls therefore add nothing until a list has been cleared.
 */
using System;

namespace PastryWars
{
    class EnemyInitializer
    {
        /// <summary>
        /// Target for every new enemy; its list counts also decide whether a group is spawned at
        /// all.
        /// </summary>
        private FieldDetection field;
        /// <summary>
        /// Created once per initializer; Next(2) returns 0 or 1, which picks each enemy's starting
        /// heading.
        /// </summary>
        private Random randomMovement;
        /// <summary>
        /// Source of the orbit angles and radius for the stage-10 minis; its thetaList must already
        /// hold at least four angles when that stage is initialized.
        /// </summary>
        private RotationBoss rotationBoss;
        public EnemyInitializer(FieldDetection fieldPara, RotationBoss rotationBossPara)
        {
            randomMovement = new Random();
            field = fieldPara;
            rotationBoss = rotationBossPara;
        }

        /// <summary>
        /// stageCount % 5 chooses between regular waves and a boss. For example, 7 % 5 = 2 gives
        /// regular waves and 10 % 5 = 0 gives the rotation boss. Stage 0 also takes the boss branch
        /// and matches no boss, as do non-multiples of 5 from 20 upward, which fall outside every
        /// wave range, so those stages add nothing.
        /// </summary>
        public void initializeEnemies(int stageCount)
        {
            // if not a boss stage
            if (stageCount % 5 != 0)
            {
                // create dynamic array of random movements
                if(field.getCupCakeList().Count == 0)
                {
                    // Stages below 5 get a single row of five cupcakes at y 220.
                    if ( stageCount < 5)
                    {
                        // i takes 0, 97, 194, 291 and 388, stopping before 485, so the cupcakes
                        // sit at x 165, 262, 359, 456 and 553.
                        for (int i = 0; i < 5 * 97; i += 97)
                        {
                            // 0 selects moving left and 1 selects moving right; the constructor
                            // already defaults to moving left, so only the right case changes
                            // anything.
                            int whichMove = randomMovement.Next(2);
                            Enemy cupcakeObject = new Enemy();
                            if (whichMove == 0)
                                cupcakeObject.currentEnemyState = cupcakeObject.movingLeft;
                            else
                                cupcakeObject.currentEnemyState = cupcakeObject.movingRight;
                            cupcakeObject.cupcakeX = 165 + i;
                            cupcakeObject.cupcakeY = 220;
                            cupcakeObject.setFrameCupCake = 0;
                            field.addCupCakeObject(cupcakeObject);
                        }
                    }

                    // Stages 5 to 14 get two rows of five, at y 220 and y 260. Stages 5 and 10
                    // never reach this code because they take the boss branch.
                    if (stageCount >= 5 && stageCount < 15)
                    {
                        for (int i = 0; i < 5 * 97; i += 97)
                        {
                            int whichMove = randomMovement.Next(2);
                            Enemy cupcakeObject = new Enemy();
                            if (whichMove == 0)
                                cupcakeObject.currentEnemyState = cupcakeObject.movingLeft;
                            else
                                cupcakeObject.currentEnemyState = cupcakeObject.movingRight;
                            cupcakeObject.cupcakeX = 165 + i;
                            cupcakeObject.cupcakeY = 220;
                            cupcakeObject.setFrameCupCake = 0;
                            field.addCupCakeObject(cupcakeObject);
                        }
                        for (int i = 0; i < 5 * 97; i += 97)
                        {
                            int whichMove = randomMovement.Next(2);
                            Enemy cupcakeObject = new Enemy();
                            if (whichMove == 0)
                                cupcakeObject.currentEnemyState = cupcakeObject.movingLeft;
                            else
                                cupcakeObject.currentEnemyState = cupcakeObject.movingRight;
                            cupcakeObject.cupcakeX = 165 + i;
                            cupcakeObject.cupcakeY = 260;
                            cupcakeObject.setFrameCupCake = 0;
                            field.addCupCakeObject(cupcakeObject);
                        }
                    }

                    // Stages 15 to 19 move both rows further down the screen, to y 290 and y 330.
                    if (stageCount >= 15 && stageCount < 20)
                    {
                        for (int i = 0; i < 5 * 97; i += 97)
                        {
                            int whichMove = randomMovement.Next(2);
                            Enemy cupcakeObject = new Enemy();
                            if (whichMove == 0)
                                cupcakeObject.currentEnemyState = cupcakeObject.movingLeft;
                            else
                                cupcakeObject.currentEnemyState = cupcakeObject.movingRight;
                            cupcakeObject.cupcakeX = 165 + i;
                            cupcakeObject.cupcakeY = 290;
                            cupcakeObject.setFrameCupCake = 0;
                            field.addCupCakeObject(cupcakeObject);
                        }
                        for (int i = 0; i < 5 * 97; i += 97)
                        {
                            int whichMove = randomMovement.Next(2);
                            Enemy cupcakeObject = new Enemy();
                            if (whichMove == 0)
                                cupcakeObject.currentEnemyState = cupcakeObject.movingLeft;
                            else
                                cupcakeObject.currentEnemyState = cupcakeObject.movingRight;
                            cupcakeObject.cupcakeX = 165 + i;
                            cupcakeObject.cupcakeY = 330;
                            cupcakeObject.setFrameCupCake = 0;
                            field.addCupCakeObject(cupcakeObject);
                        }
                    }
                }

                // Pies are checked separately from cupcakes, so one type can be refilled while the
                // other still has survivors. These loops use <=, so each runs one more time than
                // its multiplier.
                if (field.getPieList().Count == 0)
                {
                    if (stageCount < 5)
                    {
                        // i takes 0, 100 and 200, giving three pies at x 230, 330 and 430.
                        for (int i = 0; i <= 2 * 100; i += 100)
                        {
                            int whichMove = randomMovement.Next(2);
                            Enemy pieObject = new Enemy();
                            if (whichMove == 0)
                                pieObject.currentEnemyState = pieObject.movingLeft;
                            else
                                pieObject.currentEnemyState = pieObject.movingRight;
                            pieObject.pieX = 230 + i;
                            pieObject.pieY = 150;
                            pieObject.numOfPieHits = 0;
                            pieObject.pieFrame = 0;
                            field.addPieObject(pieObject);
                        }
                    } else if (stageCount >= 5 && stageCount < 15)
                    {
                        // i takes 0 to 300, giving four pies at x 180, 280, 380 and 480 on the row
                        // at y 150.
                        for (int i = 0; i <= 3 * 100; i += 100)
                        {
                            int whichMove = randomMovement.Next(2);
                            Enemy pieObject = new Enemy();
                            if (whichMove == 0)
                                pieObject.currentEnemyState = pieObject.movingLeft;
                            else
                                pieObject.currentEnemyState = pieObject.movingRight;
                            pieObject.pieX = 180 + i;
                            pieObject.pieY = 150;
                            pieObject.numOfPieHits = 0;
                            pieObject.pieFrame = 0;
                            field.addPieObject(pieObject);
                            
                        }
                    } else if (stageCount >= 15 && stageCount < 20)
                    {
                        // Stages 15 to 19 add a second pie row. Four pies at y 220 are added
                        // first, then four at y 150, for eight pies in all.
                        for (int i = 0; i <= 3 * 100; i += 100)
                        {
                            int whichMove = randomMovement.Next(2);
                            Enemy pieObject = new Enemy();
                            if (whichMove == 0)
                                pieObject.currentEnemyState = pieObject.movingLeft;
                            else
                                pieObject.currentEnemyState = pieObject.movingRight;
                            pieObject.pieX = 180 + i;
                            pieObject.pieY = 220;
                            pieObject.numOfPieHits = 0;
                            pieObject.pieFrame = 0;
                            field.addPieObject(pieObject);

                        }
                        for (int i = 0; i <= 3 * 100; i += 100)
                        {
                            int whichMove = randomMovement.Next(2);
                            Enemy pieObject = new Enemy();
                            if (whichMove == 0)
                                pieObject.currentEnemyState = pieObject.movingLeft;
                            else
                                pieObject.currentEnemyState = pieObject.movingRight;
                            pieObject.pieX = 180 + i;
                            pieObject.pieY = 150;
                            pieObject.numOfPieHits = 0;
                            pieObject.pieFrame = 0;
                            field.addPieObject(pieObject);

                        }
                    }
                }

                // The cake ranges split at 10, while the cupcake and pie ranges split at 15, so
                // cakes step up on a different stage from the other types.
                if (field.getCakeList().Count == 0)
                {
                    // Stages below 5 get a single cake at (315, 60), so no loop is needed.
                    if (stageCount < 5)
                    {
                        
                            int whichMove = randomMovement.Next(2);
                            Enemy cakeObject = new Enemy();
                            if (whichMove == 0)
                                cakeObject.currentEnemyState = cakeObject.movingLeft;
                            else
                                cakeObject.currentEnemyState = cakeObject.movingRight;
                            cakeObject.cakeX = 315;
                            cakeObject.cakeY = 60;
                            cakeObject.numOfCakeHits = 0;
                            cakeObject.cakeFrame = 0;
                            field.addCakeObject(cakeObject);
                       
                    }
                    else if (stageCount >= 5 && stageCount < 10)
                    {
                        // A bound of 1 * 110 lets i take 0 and 110, giving two cakes at x 255 and
                        // 365.
                        for (int i = 0; i <= 1 * 110; i += 110)
                        {
                            int whichMove = randomMovement.Next(2);
                            Enemy cakeObject = new Enemy();
                            if (whichMove == 0)
                                cakeObject.currentEnemyState = cakeObject.movingLeft;
                            else
                                cakeObject.currentEnemyState = cakeObject.movingRight;
                            cakeObject.cakeX = 255 + i;
                            cakeObject.cakeY = 60;
                            cakeObject.numOfCakeHits = 0;
                            cakeObject.cakeFrame = 0;
                            field.addCakeObject(cakeObject);
                        }
                    }
                    else if (stageCount >= 10 && stageCount < 20)
                    {
                        // i takes 0, 110, 220 and 330, giving four cakes at x 165, 275, 385 and
                        // 495.
                        for (int i = 0; i <= 3 * 110; i += 110)
                        {
                            int whichMove = randomMovement.Next(2);
                            Enemy cakeObject = new Enemy();
                            if (whichMove == 0)
                                cakeObject.currentEnemyState = cakeObject.movingLeft;
                            else
                                cakeObject.currentEnemyState = cakeObject.movingRight;
                            cakeObject.cakeX = 165 + i;
                            cakeObject.cakeY = 60;
                            cakeObject.numOfCakeHits = 0;
                            cakeObject.cakeFrame = 0;
                            field.addCakeObject(cakeObject);
                        }
                    }
                }
            }

                else // otherwise it is a boss stage: cake boss at 5, rotation boss at 10, pie lady at 15, ginger at 20
                {
                    // Each eye is a separate Enemy in the boss list, and only its own eye
                    // rectangle is positioned; the eyes sit 88 pixels apart at y 105.
                    if (stageCount == 5)
                    {
                        // The empty-list check means both eyes are added together, and neither is
                        // re-added while at least one remains.
                        if (field.getBossList().Count == 0)
                        {
                            Enemy leftEyeObject = new Enemy();
                            Enemy rightEyeObject = new Enemy();

                            leftEyeObject.bossLeftEyeX = 282;
                            leftEyeObject.bossLeftEyeY = 105;
                            rightEyeObject.bossRightEyeX = 370;
                            rightEyeObject.bossRightEyeY = 105;

                            field.addBossObject(leftEyeObject);
                            field.addBossObject(rightEyeObject);
                        }
                    }
                    else if (stageCount == 10)
                    {
                        // The minis have their own list, so they are refilled independently of the
                        // central body.
                        if (field.getMiniList().Count == 0)
                        {
                            // thetaList is indexed from 0 to 3, so this throws unless four angles
                            // were added to it beforehand, for example by addTheta.
                            for (int i = 0; i < 4; i++)
                            {
                                RotationBoss miniObject = new RotationBoss();
                                // Each mini's offset is cos or sin of its angle times kradius,
                                // truncated toward zero. With kradius 125 and angle 0, the x
                                // offset is 125 and the y offset is 0.
                                var xOffset = (int)(Math.Cos(rotationBoss.thetaList[i]) * rotationBoss.kradius);
                                var yOffset = (int)(Math.Sin(rotationBoss.thetaList[i]) * rotationBoss.kradius);
                                // The +25 here and the -25 below cancel, so each mini lands at
                                // (358 + xOffset, 220 + yOffset). For example, angle pi/2 places
                                // it at (358, 345) and angle pi at (233, 220).
                                xOffset = xOffset + 25;
                                yOffset = yOffset + 25;
                                miniObject.miniHitBoxX = xOffset + 358 - 25;
                                miniObject.miniHitBoxY = yOffset + 220 - 25;
                                // Each mini starts its hit counter at 10, whereas pies and cakes
                                // start theirs at 0.
                                miniObject.setNumOfMiniHits = 10;
                                miniObject.miniFrame = 0;
                                field.addMini(miniObject);
                            }           
                        }
                        if (field.getRotationList().Count == 0)
                        {
                            // The central body is one RotationBoss whose 125-square hitbox starts
                            // at (300, 155).
                            RotationBoss rotationObject = new RotationBoss();
                            rotationObject.rotationBossX = 300;

                            rotationObject.rotationBossY = 155;
                            field.addRotation(rotationObject);
                        }
                    }
                    else if (stageCount == 15)
                    {
                        // Stage 15 uses the same boss list as the stage-5 eyes, so the pie lady
                        // appears only after that list is empty.
                        if (field.getBossList().Count == 0)
                        {
                            Enemy pieBossObject = new Enemy();
                            pieBossObject.pieLadyX = 300;
                            pieBossObject.pieLadyY = 80;
                            field.addBossObject(pieBossObject);
                        }
                    }
                    else if (stageCount == 20)
                    {
                        if (field.getBossList().Count == 0)
                        {
                            // Stage 20 adds a single gingerbread boss at (337, 140). Later
                            // multiples of 5 match none of these branches.
                            Enemy gingerbreadObject = new Enemy();
                            gingerbreadObject.gingerBossX = 337;
                            gingerbreadObject.gingerBossY = 140;
                            field.addBossObject(gingerbreadObject);
                        }
                    }
                }
            }
    }
}
