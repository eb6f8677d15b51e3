/*
 * Keeps per-kind lists of pastry enemies, bosses, flan minis and bullets, tests star hitboxes
 * against them, and records the outcome in public flags and remaining-hit counters. Callers
 * register objects through the add methods, then call the check methods with a list of stars. A
 * hit decrements a counter or bumps a per-object count, and a destroyed target is passed to the
 * cleanup object along with the star; cupcakes, pies, cakes and minis also go to the animation
 * object. Flags stay true until ClearField resets them, and counters stay as they are until
 * resetField restores their starting values. ClearCookies runs a nine-second timer that can wipe
 * every bullet while a power-up is active.
 */
using Microsoft .Xna.Framework;
using System;
using System.Collections.Generic;

namespace PastryWars
{
    class FieldDetection
    {
        //Instantiates the needed classes
        private CleanUp cleanUp;
        /// <summary>
        /// Supplies the hitbox and immunity state read by checkHitsPlayer; ClearCookies also
        /// switches its power-up off.
        /// </summary>
        private Player player;
        /// <summary>
        /// Receives defeated cupcakes, pies, cakes and flan minis; the boss check methods never
        /// pass anything to it.
        /// </summary>
        private Animation animation;
        //Instantiates the lists need
        private List<Enemy> cupCakeList;
        private List<Enemy> pieList;
        private List<Enemy> cakeList;
        private List<Cookie> enemyBullets;
        private List<Cookie> bossBullets;
        private List<Star> playerBullets; 
        private List<Enemy> bossList;
        private List<RotationBoss> rotationList;
        private List<RotationBoss> miniList;
        private List<Star> starList;

        //boolean flags for different hits in the game
        public bool cupcakeHit;
        /// <summary>
        /// The check methods only ever set these flags to true and ClearField clears them together,
        /// so each reports a hit since the last clear rather than within a single frame.
        /// </summary>
        public bool pieHit;
        public bool cakeHit;
        public bool playerHit;
        public bool leftEyeHit;
        public bool rightEyeHit;
        public bool pieBoss;
        public bool miniHit;
        public bool rotationHit;
        public bool gingerBoss;

        //keeps track of the hits on each boss
        public int cakeBossLeftEyeHits;
        /// <summary>
        /// Boss counters count down; the boss is queued for cleanup on the check where its counter
        /// reaches exactly zero.
        /// </summary>
        public int cakeBossRightEyeHits;
        public int bossHits;
        public int rotationBossHits;
        public int gingerBossHits;
        public int miniRotationBossHits;
        /// <summary>
        /// Seconds that ClearCookies has accumulated since its last nine-second reset.
        /// </summary>
        private double totalElapsed;

        public FieldDetection(CleanUp cleanUpPara, Player playerPara, Animation animationPara)
       {
            cleanUp = cleanUpPara;
            player = playerPara;
            animation = animationPara;
            cupCakeList = new List<Enemy>();
            pieList = new List<Enemy>();
            cakeList = new List<Enemy>();
            enemyBullets = new List<Cookie>();
            bossBullets = new List<Cookie>();
            playerBullets = new List<Star>();
            bossList = new List<Enemy>();
            rotationList = new List<RotationBoss>();
            miniList = new List<RotationBoss>();
            starList = new List<Star>();

            // resetField repeats these starting values, so changing one place without the other
            // makes the first fight differ from later ones.
            cakeBossLeftEyeHits = 20;
            cakeBossRightEyeHits = 20;
            rotationBossHits = 20;
            miniRotationBossHits = 10;
            bossHits = 50;
            gingerBossHits = 100;
       }

        public void addCupCakeObject(Enemy cupCake)
        {
            cupCakeList.Add(cupCake);
        }

        public void addPieObject(Enemy pie)
        {
            pieList.Add(pie);
        }

        public void addCakeObject(Enemy cake)
        {
            cakeList.Add(cake);
        }

        public void addBulletObject(Star star)
        {
            playerBullets.Add(star);
        }

        public void addEBulletObject(Cookie eBullet)
        {
            enemyBullets.Add(eBullet);
        }

        public void addBBulletObject(Cookie bBullet)
        {
            bossBullets.Add(bBullet);
        }

        public void addBossObject(Enemy boss)
        {
            bossList.Add(boss);
        }

        public void addRotation(RotationBoss rotation)
        {
            rotationList.Add(rotation);
        }

        public void addMini(RotationBoss mini)
        {
            miniList.Add(mini);
        }

        //checks for which CupCakes collide with the stars in the star list that is passed
        //changes hits and then adds them for cleanUp
        public void checkHitsCupCakes(List<Star> starList)
        {
            // Every star is tested against every cupcake, and one hit destroys a cupcake. The
            // inner loop keeps going after a hit, so a star overlapping two cupcakes in one call
            // destroys both and is passed to addForCleanUp once for each.
            foreach (Star star in starList)
            {
                foreach (Enemy cup in cupCakeList)
                {
                    if (star.getStarHitBox().Intersects(cup.getCupcakeHitBox()))
                    {
                        animation.addCupCakeToAnimate(cup);
                        cupcakeHit = true;
                        cleanUp.addForCleanUp(cup);
                        cleanUp.addForCleanUp(star);
                    }
                }
            }
        }

        //checks for which Pies collide with the stars in the star list that is passed
        //changes hits and then adds them for cleanUp
        public void checkHitsPies(List<Star> starList)
        {
            foreach (Star star in starList)
            {
                foreach (Enemy pie in pieList)
                {
                    if (star.getStarHitBox().Intersects(pie.getPieHitBox()))
                    {
                        // The hit count lives on each pie object. A pie is destroyed only when its
                        // count reads exactly 2: the first star makes it 1, and the second makes
                        // it 2, so the pie is animated and queued. Every overlapping star is
                        // queued even when it does not finish the pie.
                        pie.setNumPieHits = pie.setNumPieHits + 1;
                        cleanUp.addForCleanUp(star);
                        if(pie.getPieHits() == 2)
                        {
                            animation.addPiesToAnimate(pie);
                            cleanUp.addForCleanUp(pie);
                            pieHit = true;
                        }
                    }
                }
            }
        }

        //checks for which Cakes collide with the stars in the star list that is passed
        //changes hits and then adds them for cleanUp
        public void checkHitsCakes(List<Star> starList)
        {
            foreach (Star star in starList)
            {
                foreach (Enemy cake in cakeList)
                {
                    if (star.getStarHitBox().Intersects(cake.getCakeHitBox()))
                        {
                        // Same scheme as pies but with a threshold of 3. A cake at 2 hits that
                        // takes one more star reaches 3 and is animated, queued and flagged.
                        cake.setNumOfCakeHits = cake.setNumOfCakeHits + 1;
                        cleanUp.addForCleanUp(star);
                        if(cake.getCakeHits() == 3)
                        {
                            animation.addCakesToAnimate(cake);
                            cleanUp.addForCleanUp(cake);
                            cakeHit = true;
                        }
                    }
                }
            }
        }

        //checks for if the player collides with enemy or boss bullets in their list
        //changes hits and adds to the cleanUp
        public void checkHitsPlayer()
        {
            // Immunity is checked for each bullet. While the player is immune, bullets pass
            // through and are neither flagged nor queued. playerHit becomes true once, however
            // many bullets overlap.
            foreach (Cookie eBullet in enemyBullets)
            {
                if (!(player.getImmunity()))
                {
                    if (eBullet.getCookieHitBox().Intersects(player.getPlayerHitBox()))
                    {
                        playerHit = true;
                        cleanUp.addForCleanUp(eBullet);
                    }
                }
            }
            // Boss bullets follow the same immunity and cleanup rule as ordinary enemy bullets.
            foreach (Cookie bBullet in bossBullets)
            {
                if (!(player.getImmunity()))
                {
                    if (bBullet.getCookieHitBox().Intersects(player.getPlayerHitBox()))
                    {
                        playerHit = true;
                        cleanUp.addForCleanUp(bBullet);
                    }
                }
            }
        }

        //checks for which cake boss collides with the stars in the star list that is passed
        //changes hits and then adds them for cleanUp
        public void checkHitsCakeBoss(List<Star> starList, int stageCount)
        {
            foreach (Star star in starList)
            {
                foreach (Enemy boss in bossList)
                {
                    // The stage test sits inside both loops, so on other stages the loops still
                    // run but do nothing. The else-if means a star overlapping both eyes damages
                    // only the left one.
                    if (stageCount == 5)
                    {
                        if (star.getStarHitBox().Intersects(boss.getCakeBossLeftEyeHitBox()))
                        {
                            cleanUp.addForCleanUp(star);
                            // Both eye counters are fields of this class, not of each boss, so
                            // every boss in bossList wears down the same counters. Reaching zero
                            // on either eye queues the whole boss. Example: after 20 left-eye hits
                            // the counter is 0, leftEyeHit is set and the boss is queued. A 21st
                            // hit makes it -1, which no longer matches the zero test.
                            cakeBossLeftEyeHits--;
                            if (cakeBossLeftEyeHits == 0)
                            {
                                leftEyeHit = true;
                                cleanUp.addForCleanUp(boss);
                            }
                        }
                        else if (star.getStarHitBox().Intersects(boss.getCakeBossRightEyeHitBox()))
                        {
                            cleanUp.addForCleanUp(star);
                            cakeBossRightEyeHits--;
                            if (cakeBossRightEyeHits == 0)
                            {
                                rightEyeHit = true;
                                cleanUp.addForCleanUp(boss);
                            }
                        }
                    }
                }
            }
        }

        //checks for if the pie boss collides with the stars in the star list that is passed
        //changes hits and then adds them for cleanUp
        public void checkHitsPieBoss(List<Star> starList, int stageCount)
        {
            foreach (Star star in starList)
            {
                foreach (Enemy boss in bossList)
                {
                    // The pie boss is checked only on stage 15 and takes 50 hits on the shared
                    // bossHits counter.
                    if (stageCount == 15)
                    {
                        if (star.getStarHitBox().Intersects(boss.getPieLadyHitBox()))
                        {
                            cleanUp.addForCleanUp(star);
                            // Each boss in bossList that a star overlaps takes one off the same
                            // counter, and once the counter passes zero the boss is not queued
                            // again.
                            bossHits--;
                            if (bossHits == 0)
                            {
                                pieBoss = true;
                                cleanUp.addForCleanUp(boss);
                            }
                        }
                    }
                }
            }
        }

        //checks for if the flan boss or his minis collides with the stars in the star list that is passed
        //changes hits and then adds them for cleanUp
        public void checkHitsFlanBoss(List<Star> starList, int stageCount)
        {
            // The whole flan fight runs only on stage 10. Minis are handled first, so a star that
            // kills the last mini is already queued before the flan loop runs.
            if (stageCount == 10)
            {
                foreach (Star star in starList)
                {
                    foreach (RotationBoss mini in miniList)
                    {
                        if (star.getStarHitBox().Intersects(mini.getMiniHitBox()))
                        {
                            cleanUp.addForCleanUp(star);
                            // Each mini keeps its own hit count on its object, unlike the bosses,
                            // whose counters are kept here. A mini is destroyed when its own count
                            // reads exactly 0.
                            mini.setNumOfMiniHits -= 1;
                            if (mini.getNumMiniHits() == 0)
                            {
                                miniRotationBossHits = 10;
                                miniHit = true;
                                animation.addMiniToAnimate(mini);
                                cleanUp.addForCleanUp(mini);
                            }
                        }
                    }
                }
                foreach (Star star in starList)
                {
                    foreach (RotationBoss rotation in rotationList)
                    {
                        // This class never removes anything from miniList, so the flan stays
                        // shielded until some caller empties that list, for example through
                        // getMiniList.
                        if (miniList.Count == 0)
                        {
                            if (star.getStarHitBox().Intersects(rotation.getRotationHitBox()))
                            {
                                cleanUp.addForCleanUp(star);
                                rotationBossHits--;
                                if (rotationBossHits == 0)
                                {
                                    rotationHit = true;
                                    // The counter goes back to 20 as soon as it reaches zero, so
                                    // getFlanHits never reports zero, and any later star counts
                                    // down a fresh 20.
                                    rotationBossHits = 20;
                                    cleanUp.addForCleanUp(rotation);
                                }
                            }
                        }
                    }
                }
            }
        }

        //checks for if the ginger bread collides with the stars in the star list that is passed
        //changes hits and then adds them for cleanUp
        public void checkHitsGingerBoss(List<Star> starList, int stageCount)
        {
            // The gingerbread boss is checked only on stage 20 and takes 100 hits on its shared
            // counter. Any boss in bossList that a star overlaps counts toward it.
            if (stageCount == 20)
            {
                foreach (Star star in starList)
                {
                    foreach (Enemy boss in bossList)
                    {
                        if (star.getStarHitBox().Intersects(boss.getGingerBreadHitBox()))
                        {
                            cleanUp.addForCleanUp(star);
                            gingerBossHits--;
                            if (gingerBossHits == 0)
                            {
                                gingerBoss = true;
                                cleanUp.addForCleanUp(boss);
                            }
                        }
                    }
                }
            }
        }

        public void ClearCookies(Boolean powerUp, GameTime gametime)
        {
            // Time accumulates whether or not powerUp is true, so the nine-second window runs on
            // its own and is not measured from when the power-up began. At 60 frames per second
            // the check fires after about 540 frames, and whatever power-up state is current at
            // that moment decides whether bullets are wiped.
            totalElapsed = totalElapsed + gametime.ElapsedGameTime.TotalSeconds;
            if (totalElapsed >= 9)
            {
                if (powerUp)
                {
                    // The lists are emptied directly, so these bullets are never passed to
                    // cleanUp.
                    enemyBullets.Clear();
                    bossBullets.Clear();
                    player.SetPowerUp = false;
                    player.PowerUpNo = 0;
                }
                totalElapsed = 0;
            }
        }

        public void ClearField()
        {
            // Only the flags are reset here. Counters need resetField and lists are left
            // untouched, so a full reset takes both calls.
            cupcakeHit = false;
            pieHit = false;
            cakeHit = false;
            playerHit = false;
            leftEyeHit = false;
            rightEyeHit = false;
            miniHit = false;
            rotationHit = false;
            pieBoss = false;
            gingerBoss = false;
        }

        public void resetField()
        {
            // Restores the constructor's starting values, including the flan counter that
            // checkHitsFlanBoss already resets on its own.
            cakeBossRightEyeHits = 20;
            cakeBossLeftEyeHits = 20;
            gingerBossHits = 100;
            bossHits = 50;
            miniRotationBossHits = 10;
            rotationBossHits = 20;
        }

        //getters for all the booleans for hits to check at what point the boss or enemy is hit
        public bool getCupCakeHit()
        {
            return cupcakeHit;
        }

        public bool getPieHit()
        {
            return pieHit;
        }

        public bool getCakeHit()
        {
            return cakeHit;
        }

        public bool getPlayerHit()
        {
            return playerHit;
        }

        public bool getRightEye()
        {
            return rightEyeHit;
        }

        public bool getLeftEye()
        {
            return leftEyeHit;
        }

        public bool getPieBoss()
        {
            return pieBoss;
        }

        public bool getMiniHit()
        {
            return miniHit;
        }

        public bool getRotationHit()
        {
            return rotationHit;
        }
        public bool getGingerBoss()
        {
            return gingerBoss;
        }

        //getters for all the lists
        public List<Enemy> getCupCakeList()
        {
            // These return the live lists, not copies. Victory decides a stage is won by checking
            // that the relevant counts are zero.
            return cupCakeList;
        }

        public List<Enemy> getPieList()
        {
            return pieList;
        }

        public List<Enemy> getCakeList()
        {
            return cakeList;
        }

        public List<Enemy> getBossList()
        {
            return bossList;
        }

        public List<RotationBoss> getMiniList()
        {
            return miniList;
        }
        public List<RotationBoss> getRotationList()
        {
            return rotationList;
        }

        public List<Cookie> getBBulletList()
        {
            return bossBullets;
        }

        public List<Cookie> getEnemyBullets()
        {
            return enemyBullets;
        }

        //getters for all the boss hits
        public int getLeftEyeHits()
        {
            // These counters can go negative after the kill, because further hits keep
            // decrementing them; only the flan counter is reset at zero.
            return cakeBossLeftEyeHits;
        }

        public int getRightEyeHits()
        {
            return cakeBossRightEyeHits;
        }

        public int getRotationMiniHits()
        {
            return miniRotationBossHits;
        }

        public int getFlanHits()
        {
            return rotationBossHits;
        }

        public int getBossHits()
        {
            return bossHits;
        }

        public int getGingerHits()
        {
            return gingerBossHits;
        }
    }
}
