/*
 * Plays XACT sound cues in response to flags read from the player, field detection, victory,
 * transitional and title screen objects. initializeAudio must run before any other method, because
 * it loads the engine, the banks and the music cue that the others use. Each call to playAudio
 * fires one cue per raised event flag. A playOnce counter orders the four stage intro cues.
 * playSpecial plays Special once, then Fireball after 4.6 accumulated seconds. playMusic starts,
 * pauses or resumes the background track to match the music setting.
 */
#region

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;

#endregion
namespace PastryWars
{
   class Audio
    {
        AudioEngine audioEngine;
        WaveBank waveBank;
        SoundBank soundBank;
        Player player;
        FieldDetection field;
        Victory victory;
        Transitional transitional;
        TitleScreen titleScreen;
        /// <summary>
        /// playOnce steps from 0 to 4 as each intro cue plays; special and fireball are 1 while
        /// their cue is still pending and 0 once it has played.
        /// </summary>
        int playOnce, special, fireball;
        /// <summary>
        /// Seconds accumulated by playSpecial toward the 4.6-second Fireball delay.
        /// </summary>
        double totalElapse;
        Cue music;

        public Audio(Player playerPara, FieldDetection fieldPara, Victory victoryPara, Transitional transitionalPara, TitleScreen titleScreenPara)
        {
            // Both start at 1, so the first playSpecial call plays Special and starts the Fireball
            // timer.
            fireball = 1;
            special = 1;
            player = playerPara;
            field = fieldPara;
            victory = victoryPara;
            transitional = transitionalPara;
            titleScreen = titleScreenPara;
        }

        public void initializeAudio()
        {
            // These load the sound bank and the music cue that every play method uses.
            audioEngine = new AudioEngine(@"Content/Sounds/PastryWars.xgs");
            waveBank = new WaveBank(audioEngine, @"Content/Sounds/Wave Bank.xwb");
            soundBank = new SoundBank(audioEngine, @"Content/Sounds/Sound Bank.xsb");
            music = soundBank.GetCue("PastryWarsBGM");
        }

        public void playAudio()
        {
            // With the sound option off, no event cue plays.
            if (titleScreen.getSound())
            {
                if (player.getStarCreation())
                    Play("Pew");
                if (field.getCupCakeHit())
                    Play("CupCakeOw");
                // The eye cue plays only while the boss list holds exactly one entry.
                if (field.getLeftEye() && field.getBossList().Count == 1)
                    Play("MyEye");
                if (field.getRightEye() && field.getBossList().Count == 1)
                    Play("MyEye");
                if (field.getCakeHit())
                    Play("CakeOw");
                if (field.getPieHit())
                    Play("PieOw");
                if (field.getPieBoss())
                    Play("PieOw");
                if (field.getMiniHit())
                    Play("CakeOw");
                if (field.getMiniHit())
                    Play("CakeOw");
                if (field.getCupCakeHit())
                    Play("CupCakeOw");
                if (field.getPlayerHit())
                    Play("PlayerOw");
                // Victory plays when victory is set at stage 6, 11, 16 or 21, each one past an
                // intro stage.
                if (victory.getVictory() && transitional.getStageCount() == 6 || victory.getVictory() && transitional.getStageCount() == 11 || victory.getVictory() && transitional.getStageCount() == 16 || (victory.getVictory() && transitional.getStageCount() == 21))
                    Play("Victory");
                // Each intro needs playOnce to hold the previous step's value, so the intros play
                // once and in order. For example, FlanIntro at stage 10 fires only after CakeQuote
                // has set playOnce to 1.
                if (transitional.getStageCount() == 5 && transitional.getTransState() == GameState.aPlayState && playOnce == 0)
                {
                    playOnce = 1;
                    Play("CakeQuote");
                }
                if (transitional.getStageCount() == 10 && transitional.getTransState() == GameState.aPlayState && playOnce == 1)
                {
                    playOnce = 2;
                    Play("FlanIntro");
                }
                if (transitional.getStageCount() == 15 && transitional.getTransState() == GameState.aPlayState && playOnce == 2)
                {
                    playOnce = 3;
                    Play("PieLadyIntro");
                }
                if (transitional.getStageCount() == 20 && transitional.getTransState() == GameState.aPlayState && playOnce == 3)
                {
                    playOnce = 4;
                    Play("GingerBossIntro");
                }
            }
        }

        public void playSpecial(GameTime gameTime)
        {
            // The timer advances even with sound off while fireball is pending. Once fireball is
            // 0, the timer freezes until setFireball changes it.
            if (fireball != 0)
                totalElapse += gameTime.ElapsedGameTime.TotalSeconds;

            if (titleScreen.getSound())
            {
                // special is cleared only inside the sound check, so with sound off Special stays
                // pending until sound is enabled.
                if (special == 1)
                    Play("Special");
                // At 60 frames per second each call adds about 0.0167 s, so Fireball plays after
                // roughly 276 calls. Both values are then reset to 0.
                if (totalElapse >= 4.6)
                {
                    if (fireball == 1)
                        Play("Fireball");

                    totalElapse = 0;
                    fireball = 0;
                }
                special = 0;
            }
        }

        public void playMusic()
        {
            // Play when the cue is stopped and music is on; otherwise pause when music is off, or
            // fetch a fresh cue and resume when paused and on.
            if (!music.IsPlaying && titleScreen.getMusic())
                music.Play();
            else
            {
                if (!titleScreen.getMusic())
                    music.Pause();
                else if(music.IsPaused && titleScreen.getMusic())
                {
                    music = soundBank.GetCue("PastryWarsBGM");
                    music.Resume();
                }
            }
        }
        /// <summary>
        /// Each call gets a new Cue instance, so repeated calls can overlap; the returned cue lets
        /// a caller control it.
        /// </summary>
        public Cue Play(string cueName)
        {
            Cue sound = soundBank.GetCue(cueName);
            sound.Play();
            return sound;
        }

        /// <summary>
        /// These properties let callers reset the counters; for example, setting setPlayOnce back
        /// to 0 allows the intros to play again.
        /// </summary>
        public int setPlayOnce
        {
            get
            {
                return playOnce;
            }
            set
            {
                playOnce = value;
            }
        }
        public int setSpecial
        {
            get
            {
                return special;
            }
            set
            {
                special = value;
            }
        }
        public int setFireball
        {
            get
            {
                return fireball;
            }
            set
            {
                fireball = value;
            }
        }
        public double TotalElapsed
        {
            get
            {
                return totalElapse;
            }
            set
            {
                totalElapse = value;
            }
        }
    }
}
