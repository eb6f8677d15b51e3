/*
 * Checks the rules of single game parts on the instances one GameDriver wires up, calling their
 * methods directly instead of playing frames. xUnit creates a new RuleTests for every test, so
 * each test gets a fresh driver, and Dispose tears it down. The constructor takes each part out of
 * the driver by its field name. Shots go into a list the test owns and are passed to the hit
 * checks. RemoveHit then runs the cleanup pair, removeItems followed by clearAll, so that hits
 * marked by those checks are actually removed before the assertions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;
using Xunit;

namespace PastryWars.Tests
{
    /// <summary>
    /// The rules the jobs rest on, on the game's parts joined as Main joins them.
    /// </summary>
    public class RuleTests : IDisposable
    {
        private readonly GameDriver driver = new GameDriver();
        private readonly CleanUp cleanUp;
        private readonly Input input;
        private readonly Player player;
        private readonly Animation animation;
        private readonly FieldDetection field;
        private readonly Victory victory;
        private readonly Storage storage;
        private readonly ScoreKeeper scoreKeeper;
        private readonly Hearts hearts;
        private readonly Transitional transitional;
        private readonly EnemyInitializer enemyInitializer;
        /// <summary>
        /// This is separate from the game's own starList, so only checks called with this list see
        /// these shots.
        /// </summary>
        private readonly List<Star> stars = new List<Star>();

        public RuleTests()
        {
            cleanUp = driver.Get<CleanUp>("cleanUp");
            input = driver.Get<Input>("input");
            player = driver.Player;
            animation = driver.Get<Animation>("animation");
            field = driver.Field;
            victory = driver.Get<Victory>("victory");
            storage = driver.Get<Storage>("storage");
            scoreKeeper = driver.Get<ScoreKeeper>("scoreKeeper");
            hearts = driver.Get<Hearts>("hearts");
            transitional = driver.Transitional;
            enemyInitializer = driver.Get<EnemyInitializer>("enemyInitializer");
        }

        public void Dispose()
        {
            driver.Dispose();
        }

        /// <summary>
        /// Adds count stars at the target's top-left corner, which the tests treat as a hit. Every
        /// star counts as one hit, which the boss hit counts below depend on.
        /// </summary>
        private void Shoot(Rectangle target, int count = 1)
        {
            for (int i = 0; i < count; i++)
                stars.Add(new Star { X = target.X, Y = target.Y });
        }

        /// <summary>
        /// Every list that removeItems works on is passed, so anything the checks marked is
        /// dropped, then clearAll runs. Without this call, enemies that were hit would still be in
        /// their lists.
        /// </summary>
        private void RemoveHit()
        {
            cleanUp.removeItems(stars, field.getEnemyBullets(), field.getBBulletList(), field.getCakeList(), field.getCupCakeList(), field.getPieList(), field.getBossList(), field.getMiniList(), field.getRotationList(), animation.getCakesToAnimate(), animation.getCupCakesToAnimate(), animation.getPiesToAnimate(), animation.getMiniToAnimate());
            cleanUp.clearAll();
        }

        /// <summary>
        /// Stage 1 with one star on the cupcake, one on the pie and two on the cake: only the
        /// cupcake falls, and every star is used up.
        /// </summary>
        [Fact]
        public void Hits_CupcakeFallsToOneStarPieToTwoCakeToThree()
        {
            enemyInitializer.initializeEnemies(1);
            Enemy cupcake = field.getCupCakeList()[0], pie = field.getPieList()[0], cake = field.getCakeList()[0];

            Shoot(cupcake.getCupcakeHitBox());
            Shoot(pie.getPieHitBox());
            Shoot(cake.getCakeHitBox(), 2);
            field.checkHitsCupCakes(stars);
            field.checkHitsPies(stars);
            field.checkHitsCakes(stars);
            RemoveHit();
            Assert.Empty(stars);
            Assert.True(field.getCupCakeHit());
            Assert.False(field.getPieHit() || field.getCakeHit());
            Assert.DoesNotContain(cupcake, field.getCupCakeList());
            Assert.Contains(pie, field.getPieList());
            Assert.Contains(cake, field.getCakeList());

            // ClearField resets the per-frame hit flags, but hits already taken stay counted. One
            // more star kills the pie (2 in all) and one more kills the cake (3 in all), and both
            // move to the death-animation lists.
            field.ClearField();
            Shoot(pie.getPieHitBox());
            Shoot(cake.getCakeHitBox());
            field.checkHitsPies(stars);
            field.checkHitsCakes(stars);
            RemoveHit();
            Assert.True(field.getPieHit() && field.getCakeHit());
            Assert.DoesNotContain(pie, field.getPieList());
            Assert.DoesNotContain(cake, field.getCakeList());
            Assert.Contains(pie, animation.getPiesToAnimate());
            Assert.Contains(cake, animation.getCakesToAnimate());
        }

        /// <summary>
        /// Checking the stage-5 boss as stage 4 counts nothing, and the unused star stays in the
        /// list. With 19 more, the stage-5 check counts 20: the left eye falls and its count drops
        /// from 20 to 0, while the right eye stays at 20.
        /// </summary>
        [Fact]
        public void Hits_EachBossCountsOnlyOnItsOwnStage()
        {
            enemyInitializer.initializeEnemies(5);
            Enemy leftEye = field.getBossList()[0];
            Shoot(leftEye.getCakeBossLeftEyeHitBox());
            field.checkHitsCakeBoss(stars, 4);
            Assert.Equal(20, field.getLeftEyeHits());
            Shoot(leftEye.getCakeBossLeftEyeHitBox(), 19);
            field.checkHitsCakeBoss(stars, 5);
            RemoveHit();
            Assert.True(field.getLeftEye());
            Assert.Equal(0, field.getLeftEyeHits());
            Assert.Equal(20, field.getRightEyeHits());
            Assert.DoesNotContain(leftEye, field.getBossList());
            field.getBossList().Clear();

            // On stage 15 the ginger check finds nothing to hit, and the pie check with 50 stars
            // kills the pie boss. On stage 20, 99 stars leave the ginger boss at 1 hit left, and
            // the 100th kills it.
            enemyInitializer.initializeEnemies(15);
            Enemy pieLady = field.getBossList()[0];
            Shoot(pieLady.getPieLadyHitBox(), 50);
            field.checkHitsGingerBoss(stars, 20);
            field.checkHitsPieBoss(stars, 15);
            RemoveHit();
            Assert.True(field.getPieBoss());
            Assert.Empty(field.getBossList());

            enemyInitializer.initializeEnemies(20);
            Enemy ginger = field.getBossList()[0];
            Shoot(ginger.getGingerBreadHitBox(), 99);
            field.checkHitsGingerBoss(stars, 20);
            RemoveHit();
            Assert.Equal(1, field.getGingerHits());
            Shoot(ginger.getGingerBreadHitBox());
            field.checkHitsGingerBoss(stars, 20);
            RemoveHit();
            Assert.True(field.getGingerBoss());
            Assert.Empty(field.getBossList());
        }

        /// <summary>
        /// On stage 10, the star on the flan does not count while the minis are alive, so its count
        /// stays 20. Ten stars on each mini kill all four, and they move to the death-animation
        /// list. Twenty stars then kill the flan.
        /// </summary>
        [Fact]
        public void Hits_FlanTakesNoHitsUntilItsFourMinisHaveFallen()
        {
            enemyInitializer.initializeEnemies(10);
            RotationBoss flan = field.getRotationList()[0];
            Shoot(flan.getRotationHitBox());
            foreach (RotationBoss mini in field.getMiniList())
                Shoot(mini.getMiniHitBox(), 10);
            field.checkHitsFlanBoss(stars, 10);
            RemoveHit();
            Assert.True(field.getMiniHit());
            Assert.Empty(field.getMiniList());
            Assert.Equal(4, animation.getMiniToAnimate().Count);
            Assert.Equal(20, field.getFlanHits());

            Shoot(flan.getRotationHitBox(), 20);
            field.checkHitsFlanBoss(stars, 10);
            RemoveHit();
            Assert.True(field.getRotationHit());
            Assert.Empty(field.getRotationList());
        }

        /// <summary>
        /// The same cookie is added as an enemy bullet and as a boss bullet. One hit takes the
        /// single life (1 to 0) and removes both bullets. Frames are 1/60 s long.
        /// </summary>
        [Fact]
        public void Hits_PlayerIsHitOnceAndNotWhileImmune()
        {
            GameTime frame = new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(1.0 / 60));
            Cookie cookie = new Cookie { cookieX = player.getPlayerHitBox().X, cookieY = player.getPlayerHitBox().Y };
            field.addEBulletObject(cookie);
            field.addBBulletObject(new Cookie { cookieX = cookie.cookieX, cookieY = cookie.cookieY });
            field.checkHitsPlayer();
            player.playerImmunity(field.getPlayerHit(), frame);
            hearts.lives = 1;
            hearts.takeAwayHearts(GameState.aPlayState);
            RemoveHit();
            field.ClearField();
            Assert.Equal(0, hearts.getLives());
            Assert.Empty(field.getEnemyBullets());
            Assert.Empty(field.getBBulletList());

            // While immune, the cookie registers no hit.
            field.addEBulletObject(cookie);
            field.checkHitsPlayer();
            hearts.takeAwayHearts(GameState.aPlayState);
            Assert.False(field.getPlayerHit());
            Assert.Equal(0, hearts.getLives());
            // 121 frames of 1/60 s, just over 2 s, end the immunity. The next check registers the
            // hit, but the lives stay at 0.
            for (int i = 0; i < 121; i++)
                player.playerImmunity(field.getPlayerHit(), frame);
            Assert.False(player.getImmunity());
            field.checkHitsPlayer();
            hearts.takeAwayHearts(GameState.aPlayState);
            Assert.True(field.getPlayerHit());
            Assert.Equal(0, hearts.getLives());
        }

        /// <summary>
        /// Each stage wins only when its own lists are empty. Stage 1 checks cupcakes, cakes and
        /// pies, and ignores a boss entry. Stages 5 and 20 check the boss list, stage 10 the mini
        /// list and stage 15 the pie list. Stage 25 is expected never to win, even with every list
        /// empty.
        /// </summary>
        [Fact]
        public void Victory_NeedsTheStagesOwnListsEmpty()
        {
            // The victory flag is read right after each checkWin call, so each assertion reflects
            // only the stage just checked.
            bool Won(int stage)
            {
                victory.checkWin(GameState.aPlayState, stage, 1);
                return victory.getVictory();
            }
            enemyInitializer.initializeEnemies(1);
            field.getCupCakeList().Clear();
            field.getCakeList().Clear();
            Assert.False(Won(1));
            field.getPieList().Clear();
            field.addBossObject(new Enemy());
            Assert.True(Won(1));
            Assert.False(Won(5));
            Assert.False(Won(20));
            field.getBossList().Clear();
            Assert.True(Won(20));

            field.addMini(new RotationBoss());
            Assert.False(Won(10));
            field.getMiniList().Clear();
            Assert.True(Won(10));

            field.addPieObject(new Enemy());
            Assert.False(Won(15));
            field.getPieList().Clear();
            Assert.True(Won(15));
            Assert.False(Won(25));
        }

        /// <summary>
        /// Stage and speed are set first, to the given stage and 3. Without a win,
        /// victoryTransition leaves the title state unchanged. After a win, stage 3 goes to the
        /// transition with stage 4 and speed 4. The boss stages 5, 10 and 15 go to the title state
        /// with the stage raised by one and speed reset to 1. Stage 20 goes to game over, with
        /// stage 21 and speed kept at 3.
        /// </summary>
        [Theory]
        [InlineData(3, GameState.aTransition, 4, 4)]
        [InlineData(5, GameState.aTitleState, 6, 1)]
        [InlineData(10, GameState.aTitleState, 11, 1)]
        [InlineData(15, GameState.aTitleState, 16, 1)]
        [InlineData(20, GameState.aGameOver, 21, 3)]
        public void Transitional_WonStageLeadsOn(int stage, GameState next, int nextStage, int nextSpeed)
        {
            GameDriver.SetPrivate(transitional, "stageCount", stage);
            GameDriver.SetPrivate(transitional, "speedUpCount", 3);
            transitional.victoryTransition();
            Assert.Equal(GameState.aTitleState, transitional.getTransState());
            victory.checkWin(GameState.aPlayState, stage, 3);
            transitional.victoryTransition();
            Assert.Equal(next, transitional.getTransState());
            Assert.Equal(nextStage, transitional.getStageCount());
            Assert.Equal(nextSpeed, transitional.getSpeedUpCount());
        }

        [Fact]
        public void Transitional_TransitionLastsThreeSecondsAndGameOverComesAtZeroLives()
        {
            // Six 0.5 s frames make exactly 3.0 s and leave the transition running. The next 0.01
            // s frame switches to play.
            GameTime frame = new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(0.5));
            for (int i = 0; i < 6; i++)
                transitional.transitionalTimer(frame);
            Assert.Equal(GameState.aTransition, transitional.getTransState());
            transitional.transitionalTimer(new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(0.01)));
            Assert.Equal(GameState.aPlayState, transitional.getTransState());

            // gameOver reads the lives from hearts: 1 life leaves play unchanged, and 0 lives
            // gives game over.
            hearts.lives = 1;
            transitional.gameOver();
            Assert.Equal(GameState.aPlayState, transitional.getTransState());
            hearts.lives = 0;
            transitional.gameOver();
            Assert.Equal(GameState.aGameOver, transitional.getTransState());
        }

        [Fact]
        public void ScoreKeeper_PointsPerKindAndTheBonusPaidOnce()
        {
            // The hit flags are set directly, as the hit checks would set them. The points are 100
            // cupcake, 300 pie, 500 cake, 1000 per eye, 1000 pie boss, 500 mini, 1000 flan and
            // 5000 ginger, for 10400. The high score is not updated in the call that adds the
            // points, only on the next addScore.
            field.cupcakeHit = field.pieHit = field.cakeHit = true;
            field.leftEyeHit = field.rightEyeHit = field.pieBoss = true;
            field.miniHit = field.rotationHit = field.gingerBoss = true;
            scoreKeeper.addScore();
            Assert.Equal(100 + 300 + 500 + 1000 + 1000 + 1000 + 500 + 1000 + 5000, scoreKeeper.getScore());
            Assert.Equal(0, scoreKeeper.getHighScore());
            field.ClearField();
            scoreKeeper.addScore();
            Assert.Equal(10400, scoreKeeper.getHighScore());

            // Calling the 3000 bonus twice pays it only once (13400). resetScore clears the score
            // and allows a bonus again (2000), while the high score stays 13400.
            scoreKeeper.addBonus(3000);
            scoreKeeper.addBonus(3000);
            Assert.Equal(13400, scoreKeeper.getScore());
            Assert.Equal(13400, scoreKeeper.getHighScore());
            scoreKeeper.resetScore();
            scoreKeeper.addBonus(2000);
            Assert.Equal(2000, scoreKeeper.getScore());
            Assert.Equal(13400, scoreKeeper.getHighScore());
        }

        /// <summary>
        /// The test expects initializeHearts(1, title state) to give 5 lives, and a later call with
        /// 6 to keep 6. The score reaching 5000 gives one extra life (5 to 6), and 12000 gives none
        /// more. Eight hits from 6 lives stop at 0.
        /// </summary>
        [Fact]
        public void Hearts_OneExtraLifeAtFiveThousandAndNeverBelowZero()
        {
            hearts.initializeHearts(1, GameState.aTitleState);
            scoreKeeper.score = 4900;
            hearts.checkExtraLife();
            Assert.Equal(5, hearts.getLives());
            scoreKeeper.score = 5000;
            hearts.checkExtraLife();
            scoreKeeper.score = 12000;
            hearts.checkExtraLife();
            Assert.Equal(6, hearts.getLives());
            hearts.initializeHearts(6, GameState.aTitleState);
            Assert.Equal(6, hearts.getLives());

            field.playerHit = true;
            for (int i = 0; i < 8; i++)
                hearts.takeAwayHearts(GameState.aPlayState);
            Assert.Equal(0, hearts.getLives());
        }

        /// <summary>
        /// A missing file reads as 0 and is created. saveGame overwrites the file even with a lower
        /// score (2500, then 10). Text that cannot be read gives 0 and is replaced by a file
        /// holding 0.
        /// </summary>
        [Fact]
        public void Storage_MissingFileIsZeroUnreadableIsReplacedAndSavedIsReadBack()
        {
            string file = GameDriver.SaveFile;
            File.Delete(file);
            Assert.Equal(0, storage.readHighScore());
            Assert.True(File.Exists(file));
            storage.saveGame(2500);
            Assert.Equal(2500, storage.readHighScore());
            storage.saveGame(10);
            Assert.Equal(10, storage.readHighScore());
            File.WriteAllText(file, "not a score");
            Assert.Equal(0, storage.readHighScore());
            Assert.Contains("<highscore>0</highscore>", File.ReadAllText(file));

            // A cancelled storage selector hands back no device: nothing is read or saved.
            GameDriver.SetPrivate(storage, "saved", false);
            GameDriver.SetPrivate(storage, "userResult", Task.FromResult<StorageDevice>(null));
            GameDriver.SetPrivate(scoreKeeper, "runOnce", 0);
            // One frame lets the driver act on the preset selector result. After that there is no
            // device, and saveGame(700) leaves the 0 in the file.
            driver.Step();
            Assert.Null(storage.Device);
            storage.saveGame(700);
            Assert.Contains("<highscore>0</highscore>", File.ReadAllText(file));
        }

        [Fact]
        public void EnemyInitializer_FillsEachListOnlyWhenEmptyAndByStageRange()
        {
            // Each row gives a stage followed by the expected cupcake, pie and cake counts: 5/3/1
            // for stages 1 and 4, 10/4/2 for stage 6, 10/4/4 for stage 11, and 10/8/4 for stages
            // 16 and 19.
            int[][] expected =
            {
                new[] { 1, 5, 3, 1 }, new[] { 4, 5, 3, 1 }, new[] { 6, 10, 4, 2 }, new[] { 11, 10, 4, 4 }, new[] { 16, 10, 8, 4 }, new[] { 19, 10, 8, 4 },
            };
            foreach (int[] row in expected)
            {
                // The second call must not add to lists that are already full, so the counts stay
                // those of a single call.
                enemyInitializer.initializeEnemies(row[0]);
                enemyInitializer.initializeEnemies(row[0]);
                Assert.Equal(new[] { row[1], row[2], row[3] }, new[] { field.getCupCakeList().Count, field.getPieList().Count, field.getCakeList().Count });
                field.getCupCakeList().Clear();
                field.getPieList().Clear();
                field.getCakeList().Clear();
            }
            // Stage 5 fills two boss entries, and stages 15 and 20 one each. Stage 10 fills four
            // minis and one flan with no cupcakes, and the first mini's hitbox starts at (483,
            // 220).
            foreach (int stage in new[] { 5, 15, 20 })
            {
                enemyInitializer.initializeEnemies(stage);
                Assert.Equal(stage == 5 ? 2 : 1, field.getBossList().Count);
                field.getBossList().Clear();
            }
            enemyInitializer.initializeEnemies(10);
            Assert.Equal(4, field.getMiniList().Count);
            Assert.Single(field.getRotationList());
            Assert.Equal(new Point(483, 220), new Point(field.getMiniList()[0].miniHitBoxX, field.getMiniList()[0].miniHitBoxY));
            Assert.Empty(field.getCupCakeList());
        }

        [Fact]
        public void Input_AFiresOnceAPressAndStartTogglesPauseOnlyInPlay()
        {
            // With A held, the first PressA sets the start flag and the second clears it, so one
            // press fires once.
            VirtualPad.Button(VirtualPad.A, true);
            input.PressA(GameState.aPlayState, 2);
            Assert.True(input.getPressStart());
            input.PressA(GameState.aPlayState, 2);
            Assert.False(input.getPressStart());

            // Start is ignored during the transition. In play, two calls with Start held toggle
            // the pause only once, on. After Start is released and pressed again, the pause turns
            // off.
            VirtualPad.Button(VirtualPad.Start, true);
            input.pressPause(GameState.aTransition, 2);
            Assert.False(input.getPauseState());
            input.pressPause(GameState.aPlayState, 2);
            input.pressPause(GameState.aPlayState, 2);
            Assert.True(input.getPauseState());
            VirtualPad.Button(VirtualPad.Start, false);
            input.pressPause(GameState.aPlayState, 2);
            VirtualPad.Button(VirtualPad.Start, true);
            input.pressPause(GameState.aPlayState, 2);
            Assert.False(input.getPauseState());
        }

        [Fact]
        public void Audio_EveryCueTheGamePlaysIsInTheSoundBank()
        {
            // Each cue name the game uses is looked up in the private sound bank, and the cue
            // returned must carry the same name.
            SoundBank bank = GameDriver.Private<SoundBank>(driver.Get<Audio>("audio"), "soundBank");
            foreach (string cue in new[] { "PastryWarsBGM", "Pew", "CupCakeOw", "MyEye", "CakeOw", "PieOw", "PlayerOw", "Victory", "CakeQuote", "FlanIntro", "PieLadyIntro", "GingerBossIntro", "Special", "Fireball" })
                Assert.Equal(cue, bank.GetCue(cue).Name);
        }

        [Fact]
        public void Animation_DeathAnimationsEndAfterTheirLastFrame()
        {
            // Sixteen draw calls per kind, on a 1-by-1 texture, let each death animation pass its
            // last frame. The following cleanup must then leave all four animation lists empty.
            // The using blocks dispose the batch and the texture.
            using (SpriteBatch batch = new SpriteBatch(driver.Game.GraphicsDevice))
            using (Texture2D sheet = new Texture2D(driver.Game.GraphicsDevice, 1, 1))
            {
                Enemy cupcake = new Enemy(), pie = new Enemy(), cake = new Enemy();
                RotationBoss mini = new RotationBoss();
                animation.addCupCakeToAnimate(cupcake);
                animation.addPiesToAnimate(pie);
                animation.addCakesToAnimate(cake);
                animation.addMiniToAnimate(mini);
                batch.Begin();
                for (int frame = 0; frame < 16; frame++)
                {
                    animation.drawCupCakes(sheet, batch, 0, 0, Color.White, cupcake);
                    animation.drawPies(sheet, batch, 0, 0, Color.White, pie);
                    animation.drawCakes(sheet, batch, 0, 0, Color.White, cake);
                    animation.drawMini(sheet, batch, 0, 0, Color.White, mini);
                }
                batch.End();
                RemoveHit();
                Assert.Empty(animation.getCupCakesToAnimate());
                Assert.Empty(animation.getPiesToAnimate());
                Assert.Empty(animation.getCakesToAnimate());
                Assert.Empty(animation.getMiniToAnimate());
            }
        }
    }
}
