/*
 * Drives the whole game through GameDriver, with one xUnit fact for each job a player meets:
 * start-up, the title menu, options, the help and credits screens, starting a run, play, pause,
 * the special attack, stage progress, game over, keeping the high score, and exit. Every test
 * builds its own GameDriver inside a using block so the game is torn down afterwards. Input goes
 * in through VirtualPad buttons and axes, and time moves on with Step, Seconds, Press and
 * StartRun. Results are read back through d.Get by field name, GameDriver.Private for private
 * members, and d.Cues, the list of sound cue names played. All tests share the save file at
 * GameDriver.SaveFile, and the tests that need a file to carry over into a new driver build it
 * with keepStorage: true.
 */
using System.IO;
using System.Collections.Generic;
using System.Xml.Serialization;
using Microsoft.Xna.Framework.Audio;
using Xunit;

namespace PastryWars.Tests
{
    /// <summary>
    /// One test a job of the game, each from the job's own start through the real Main.
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// Turns the title screen's five selection flags into one cursor index, so menu moves can
        /// be checked as numbers. Array.IndexOf returns the first flag that is true, or -1 when
        /// none is set.
        /// </summary>
        private static int Cursor(TitleScreen title)
        {
            // The order of this array sets what each index means: 0 start, 1 options, 2 how to
            // play, 3 credits, 4 exit. Every Cursor assertion depends on this order.
            bool[] entries = { title.getStartOption(), title.getOptionsOption(), title.getHowToPlay(), title.getCreditsOption(), title.getExitOption() };
            return System.Array.IndexOf(entries, true);
        }

        /// <summary>
        /// Writes a save file in the form the game reads: saveHighScore serialized with
        /// XmlSerializer. Assigning the field without new compiles because saveHighScore is a value
        /// type.
        /// </summary>
        private static void WriteHighScore(int score)
        {
            // File.Create fails when the folder is missing, so the folder is created first.
            // CreateDirectory does nothing if the folder already exists.
            Directory.CreateDirectory(Path.GetDirectoryName(GameDriver.SaveFile));
            saveHighScore save;
            save.highscore = score;
            // File.Create truncates any earlier save, so only this score is in the file.
            using (FileStream stream = File.Create(GameDriver.SaveFile))
                new XmlSerializer(typeof(saveHighScore)).Serialize(stream, save);
        }

        /// <summary>
        /// The score is written before the driver exists, so the game reads it during start-up.
        /// keepStorage: true stops that file being discarded. The test expects a 736 by 552 back
        /// buffer, the title state with the cursor on Start, and the background music cue playing.
        /// </summary>
        [Fact]
        public void Start_OpensTheTitleMenuPlaysTheMusicAndReadsTheHighScore()
        {
            WriteHighScore(4321);
            using (GameDriver d = new GameDriver(keepStorage: true))
            {
                Assert.Equal(736, d.Game.GraphicsDevice.PresentationParameters.BackBufferWidth);
                Assert.Equal(552, d.Game.GraphicsDevice.PresentationParameters.BackBufferHeight);
                Assert.Equal(GameState.aTitleState, d.Transitional.getTransState());
                Assert.Equal(0, Cursor(d.Get<TitleScreen>("titleScreen")));
                Cue music = GameDriver.Private<Cue>(d.Get<Audio>("audio"), "music");
                Assert.Equal("PastryWarsBGM", music.Name);
                Assert.True(music.IsPlaying);
                Assert.Equal(4321, d.Get<ScoreKeeper>("scoreKeeper").getHighScore());
            }
        }

        /// <summary>
        /// From Start, DPad up wraps to Exit (4) and down wraps back to Start (0). The stick is
        /// then pushed fully to short.MaxValue and released to 0 on alternate frames, and each push
        /// moves the cursor one entry forward, 1 through 4. Holding short.MinValue for three frames
        /// from Exit ends on Credits (3), so one held push gives a single step back.
        /// </summary>
        [Fact]
        public void TitleMenu_CursorWrapsBothWaysWithDPadAndStick()
        {
            using (GameDriver d = new GameDriver())
            {
                TitleScreen title = d.Get<TitleScreen>("titleScreen");
                d.Press(VirtualPad.DPadUp);
                Assert.Equal(4, Cursor(title));
                d.Press(VirtualPad.DPadDown);
                Assert.Equal(0, Cursor(title));
                for (int entry = 1; entry <= 4; entry++)
                {
                    VirtualPad.Axis(VirtualPad.LeftY, short.MaxValue);
                    d.Step();
                    VirtualPad.Axis(VirtualPad.LeftY, 0);
                    d.Step();
                    Assert.Equal(entry, Cursor(title));
                }
                VirtualPad.Axis(VirtualPad.LeftY, short.MinValue);
                d.Step(3);
                Assert.Equal(3, Cursor(title));
            }
        }

        /// <summary>
        /// Down then A opens options from index 1. Left on the music row switches music off and
        /// pauses the cue, and Right switches it back on.
        /// </summary>
        [Fact]
        public void Options_SwitchMusicAndSoundThenBackToTitle()
        {
            using (GameDriver d = new GameDriver())
            {
                TitleScreen title = d.Get<TitleScreen>("titleScreen");
                d.Press(VirtualPad.DPadDown);
                d.Press(VirtualPad.A);
                Assert.Equal(GameState.aOptions, d.Transitional.getTransState());

                d.Press(VirtualPad.DPadLeft);
                Assert.False(title.getMusic());
                Assert.True(GameDriver.Private<Cue>(d.Get<Audio>("audio"), "music").IsPaused);
                d.Press(VirtualPad.DPadRight);
                // One extra frame lets the music resume before its state is read.
                d.Step();
                // The cue is read again rather than reusing an earlier reference, so the check
                // sees whatever Cue the field holds after the switch.
                Cue music = GameDriver.Private<Cue>(d.Get<Audio>("audio"), "music");
                Assert.True(music.IsPlaying && !music.IsPaused);
                // Two entries are expected, one from start-up and one from switching the music
                // back on.
                Assert.Equal(2, d.Cues.FindAll(cue => cue == "PastryWarsBGM").Count);

                d.Press(VirtualPad.DPadDown);
                Assert.True(title.getSoundOption());
                d.Press(VirtualPad.DPadRight);
                Assert.False(title.getSound());
                d.Press(VirtualPad.DPadDown);
                Assert.True(title.getBackOption());
                d.Press(VirtualPad.A);
                Assert.Equal(GameState.aTitleState, d.Transitional.getTransState());

                // With sound off, firing still adds a star but logs no "Pew" cue.
                d.StartRun();
                d.Press(VirtualPad.A);
                Assert.Single(d.Get<List<Star>>("starList"));
                Assert.DoesNotContain("Pew", d.Cues);
            }
        }

        /// <summary>
        /// Two downs reach How to play (index 2), and A opens it and closes it again. After
        /// returning, the cursor is still on index 2, so a single down reaches Credits (3).
        /// </summary>
        [Fact]
        public void HowToPlayAndCredits_OpenWithAAndReturnWithA()
        {
            using (GameDriver d = new GameDriver())
            {
                d.Press(VirtualPad.DPadDown);
                d.Press(VirtualPad.DPadDown);
                d.Press(VirtualPad.A);
                Assert.Equal(GameState.aHowToPlay, d.Transitional.getTransState());
                d.Press(VirtualPad.A);
                Assert.Equal(GameState.aTitleState, d.Transitional.getTransState());
                d.Press(VirtualPad.DPadDown);
                d.Press(VirtualPad.A);
                Assert.Equal(GameState.aCredits, d.Transitional.getTransState());
                d.Press(VirtualPad.A);
                Assert.Equal(GameState.aTitleState, d.Transitional.getTransState());
            }
        }

        /// <summary>
        /// A on Start begins a run in the transition state with 5 lives and the stage-1 enemies: 5
        /// cupcakes, 3 pies and 1 cake. After 2.9 s the run is still in transition, and after 3.1 s
        /// in total it is in play.
        /// </summary>
        [Fact]
        public void StartARun_FiveLivesAndTheTransitionForThreeSecondsThenPlay()
        {
            using (GameDriver d = new GameDriver())
            {
                d.Press(VirtualPad.A);
                Assert.Equal(GameState.aTransition, d.Transitional.getTransState());
                Assert.Equal(5, d.Get<Hearts>("hearts").getLives());
                Assert.Equal(5, d.Field.getCupCakeList().Count);
                Assert.Equal(3, d.Field.getPieList().Count);
                Assert.Single(d.Field.getCakeList());
                d.Seconds(2.9);
                Assert.Equal(GameState.aTransition, d.Transitional.getTransState());
                d.Seconds(0.2);
                Assert.Equal(GameState.aPlayState, d.Transitional.getTransState());
            }
        }

        [Fact]
        public void Play_LoseALifeMoveShootAndKill()
        {
            using (GameDriver d = new GameDriver())
            {
                // A cookie placed on the player's hitbox as an enemy bullet costs one life after a
                // single frame (5 to 4), starts immunity and logs "PlayerOw".
                d.StartRun();
                Cookie cookie = new Cookie();
                cookie.cookieX = d.Player.getPlayerHitBox().X;
                cookie.cookieY = d.Player.getPlayerHitBox().Y;
                d.Field.addEBulletObject(cookie);
                d.Step();
                Assert.Equal(4, d.Get<Hearts>("hearts").getLives());
                Assert.True(d.Player.getImmunity());
                Assert.Contains("PlayerOw", d.Cues);

                // The button stays held across the Seconds call and is released only afterwards,
                // so the movement covers the whole second.
                VirtualPad.Button(VirtualPad.DPadLeft, true);
                d.Seconds(1);
                VirtualPad.Button(VirtualPad.DPadLeft, false);
                Assert.Equal(149, d.Player.playerX);

                Enemy cupcake = d.Field.getCupCakeList()[0];
                d.Press(VirtualPad.A);
                List<Star> stars = d.Get<List<Star>>("starList");
                Assert.Single(stars);
                Assert.Contains("Pew", d.Cues);
                // Moving the fired star onto the cupcake, 4 pixels below its corner, makes the
                // next frame count the hit. The cupcake then leaves the live list for the
                // death-animation list, scores 100 and logs "CupCakeOw".
                stars[0].X = cupcake.cupcakeX;
                stars[0].Y = cupcake.cupcakeY + 4;
                d.Step();
                Assert.DoesNotContain(cupcake, d.Field.getCupCakeList());
                Assert.Contains(cupcake, d.Get<Animation>("animation").getCupCakesToAnimate());
                Assert.Equal(100, d.Get<ScoreKeeper>("scoreKeeper").getScore());
                Assert.Contains("CupCakeOw", d.Cues);
            }
        }

        /// <summary>
        /// While paused, ten held frames of right must leave the cupcake's x unchanged. After Start
        /// is pressed again, ten more frames of right must bring the player to 320.
        /// </summary>
        [Fact]
        public void Pause_StartFreezesPlayUntilPressedAgain()
        {
            using (GameDriver d = new GameDriver())
            {
                d.StartRun();
                d.Press(VirtualPad.Start);
                Assert.True(d.Get<Input>("input").getPauseState());
                int cupcakeX = d.Field.getCupCakeList()[0].cupcakeX;
                VirtualPad.Button(VirtualPad.DPadRight, true);
                d.Step(10);
                Assert.Equal(290, d.Player.playerX);
                Assert.Equal(cupcakeX, d.Field.getCupCakeList()[0].cupcakeX);
                VirtualPad.Button(VirtualPad.DPadRight, false);
                d.Press(VirtualPad.Start);
                Assert.False(d.Get<Input>("input").getPauseState());
                VirtualPad.Button(VirtualPad.DPadRight, true);
                d.Step(10);
                Assert.Equal(320, d.Player.playerX);
            }
        }

        /// <summary>
        /// The right trigger is pushed for one frame and then set back to short.MinValue, which
        /// releases it. The attack starts and uses up the single charge (0 left).
        /// </summary>
        [Fact]
        public void SpecialAttack_OncePerRunClearsEveryBulletAfterNineSeconds()
        {
            using (GameDriver d = new GameDriver())
            {
                d.StartRun();
                d.Field.addBBulletObject(new Cookie());
                VirtualPad.Axis(VirtualPad.RightTrigger, short.MaxValue);
                d.Step();
                VirtualPad.Axis(VirtualPad.RightTrigger, short.MinValue);
                Assert.True(d.Player.GetPowerUp());
                Assert.Equal(0, d.Player.GetPowerUpNo());
                int cupcakeX = d.Field.getCupCakeList()[0].cupcakeX;
                // After 5.5 s the "Special" cue and then the "Fireball" cue have been logged in
                // that order. Enemies are still frozen, and the boss bullet placed earlier is
                // still there.
                d.Seconds(5.5);
                Assert.Equal(new[] { "Special", "Fireball" }, d.Cues.FindAll(cue => cue == "Special" || cue == "Fireball"));
                Assert.True(GameDriver.Private<int>(d.Get<Animation>("animation"), "moveFireball") < 400);
                Assert.Equal(cupcakeX, d.Field.getCupCakeList()[0].cupcakeX);
                Assert.Single(d.Field.getBBulletList());
                // At 8.9 s the attack is still running. The loop allows up to ten more frames for
                // it to end, then checks that both bullet lists are empty.
                d.Seconds(3.4);
                Assert.True(d.Player.GetPowerUp());
                for (int frame = 0; frame < 10 && d.Player.GetPowerUp(); frame++)
                    d.Step();
                Assert.False(d.Player.GetPowerUp());
                Assert.Empty(d.Field.getBBulletList());
                Assert.Empty(d.Field.getEnemyBullets());

                // With no charge left, a second trigger push does not start the attack.
                VirtualPad.Axis(VirtualPad.RightTrigger, short.MaxValue);
                d.Step();
                Assert.False(d.Player.GetPowerUp());
            }
        }

        /// <summary>
        /// Clearing all three stage-1 lists and running one frame wins the stage. The game goes to
        /// the transition state with stage 2 and speed count 2.
        /// </summary>
        [Fact]
        public void Stages_ClearedStageLeadsOnAndTheCakeBossToItsVictoryScreen()
        {
            using (GameDriver d = new GameDriver())
            {
                d.StartRun();
                d.Field.getCupCakeList().Clear();
                d.Field.getPieList().Clear();
                d.Field.getCakeList().Clear();
                d.Step();
                Assert.Equal(GameState.aTransition, d.Transitional.getTransState());
                Assert.Equal(2, d.Transitional.getStageCount());
                Assert.Equal(2, d.Transitional.getSpeedUpCount());

                // stageCount is set to 5 during the transition, so play resumes on the cake-boss
                // stage, whose boss list holds two entries.
                GameDriver.SetPrivate(d.Transitional, "stageCount", 5);
                d.Field.getCupCakeList().Clear();
                d.Field.getPieList().Clear();
                d.Field.getCakeList().Clear();
                d.Seconds(3.1);
                Assert.Equal(GameState.aPlayState, d.Transitional.getTransState());
                Assert.Equal(2, d.Field.getBossList().Count);
                List<Star> stars = d.Get<List<Star>>("starList");
                // Twenty stars are placed for each boss entry, and one frame is expected to empty
                // the boss list. It also moves the game to the title state with stage 6.
                foreach (Enemy eye in d.Field.getBossList())
                    for (int i = 0; i < 20; i++)
                        stars.Add(new Star { X = eye.getCakeBossLeftEyeHitBox().X + eye.getCakeBossRightEyeHitBox().X, Y = 109 });
                d.Step();
                Assert.Empty(d.Field.getBossList());
                Assert.Equal(GameState.aTitleState, d.Transitional.getTransState());
                Assert.Equal(6, d.Transitional.getStageCount());

                // A pressed right away is ignored. After 1.5 s, A starts the next transition with
                // the stage still 6.
                d.Press(VirtualPad.A);
                Assert.Equal(GameState.aTitleState, d.Transitional.getTransState());
                d.Seconds(1.5);
                d.Press(VirtualPad.A);
                Assert.Equal(GameState.aTransition, d.Transitional.getTransState());
                Assert.Equal(6, d.Transitional.getStageCount());
            }
        }

        /// <summary>
        /// Score 700 and one life, then a cookie on the player, gives game over after one frame,
        /// and the save is written on the next frame. cakeBossLeftEyeHits is set to 3 so that the
        /// reset back to 20 can be seen.
        /// </summary>
        [Fact]
        public void GameOver_SavesOnceAndAResetsToTheTitleAfterADelay()
        {
            using (GameDriver d = new GameDriver())
            {
                d.StartRun();
                ScoreKeeper scoreKeeper = d.Get<ScoreKeeper>("scoreKeeper");
                scoreKeeper.score = 700;
                d.Get<Hearts>("hearts").lives = 1;
                d.Field.cakeBossLeftEyeHits = 3;
                d.Field.getEnemyBullets().Clear();
                d.Field.addEBulletObject(new Cookie { cookieX = d.Player.getPlayerHitBox().X, cookieY = d.Player.getPlayerHitBox().Y });
                d.Step();
                Assert.Equal(GameState.aGameOver, d.Transitional.getTransState());
                d.Step();
                Assert.Contains("<highscore>700</highscore>", File.ReadAllText(GameDriver.SaveFile));
                // The save is deleted so the later check can show that the reset to the title does
                // not save a second time.
                File.Delete(GameDriver.SaveFile);

                // A is ignored until 1.5 s have passed. After that it resets the run: stage 1,
                // score 0, one special-attack charge, no cupcakes, left eye back to 20 and the
                // cursor on Start, with the 700 high score kept.
                d.Press(VirtualPad.A);
                Assert.Equal(GameState.aGameOver, d.Transitional.getTransState());
                d.Seconds(1.5);
                d.Press(VirtualPad.A);
                Assert.Equal(GameState.aTitleState, d.Transitional.getTransState());
                Assert.False(File.Exists(GameDriver.SaveFile));
                Assert.Equal(1, d.Transitional.getStageCount());
                Assert.Equal(0, scoreKeeper.getScore());
                Assert.Equal(700, scoreKeeper.getHighScore());
                Assert.Equal(1, d.Player.GetPowerUpNo());
                Assert.Empty(d.Field.getCupCakeList());
                Assert.Equal(20, d.Field.getLeftEyeHits());
                Assert.Equal(0, Cursor(d.Get<TitleScreen>("titleScreen")));
            }
        }

        /// <summary>
        /// A fresh driver starts with high score 0. Setting the lives to 0 reaches game over and
        /// the save within two frames. A second driver built with keepStorage: true then reads 1200
        /// back.
        /// </summary>
        [Fact]
        public void HighScore_KeptFromOneRunToTheNext()
        {
            using (GameDriver d = new GameDriver())
            {
                Assert.Equal(0, d.Get<ScoreKeeper>("scoreKeeper").getHighScore());
                d.StartRun();
                d.Get<ScoreKeeper>("scoreKeeper").score = 1200;
                d.Get<Hearts>("hearts").lives = 0;
                d.Step(2);
                Assert.Equal(GameState.aGameOver, d.Transitional.getTransState());
            }
            using (GameDriver d = new GameDriver(keepStorage: true))
                Assert.Equal(1200, d.Get<ScoreKeeper>("scoreKeeper").getHighScore());
        }

        /// <summary>
        /// Back raises the exit prompt ("exiting" true), and B cancels it without quitting. Back
        /// followed by A quits.
        /// </summary>
        [Fact]
        public void Exit_FromTheMenuSavesAndQuitsAndBackAsksFirst()
        {
            using (GameDriver d = new GameDriver())
            {
                d.Press(VirtualPad.Back);
                Assert.True(d.Get<bool>("exiting"));
                d.Press(VirtualPad.B);
                Assert.False(d.Get<bool>("exiting"));
                Assert.False(d.Exited);
                d.Press(VirtualPad.Back);
                d.Press(VirtualPad.A);
                Assert.True(d.Exited);
            }
            // Up from Start wraps to Exit, and A there quits the game and writes the high score.
            // The file is deleted first, so its contents can only come from this exit.
            using (GameDriver d = new GameDriver())
            {
                File.Delete(GameDriver.SaveFile);
                d.Get<ScoreKeeper>("scoreKeeper").highScore = 900;
                d.Press(VirtualPad.DPadUp);
                d.Press(VirtualPad.A);
                Assert.True(d.Exited);
                Assert.Contains("<highscore>900</highscore>", File.ReadAllText(GameDriver.SaveFile));
            }
        }
    }
}
