/*
 * Tracks the running score and the best score. It adds fixed points for each hit flag that
 * FieldDetection reports and loads the stored best score once. addBonus counts only once until
 * resetScore clears its guard, and setHighScore stops reading storage after its first completed
 * call.
 */
using PastryWars;
using Microsoft.Xna.Framework.GamerServices;

namespace PastryWars
{
    class ScoreKeeper
    {
        
        private Storage storage;
        private FieldDetection field;
        public int score;
        public int highScore;
        private int runOnce;
        private int runOnce2;
        public ScoreKeeper(FieldDetection fieldPara, Storage storagePara)
        {
            storage = storagePara;
            field = fieldPara;
            score = 0;
        }

        public void addScore()
        {
            // The best score is raised before this call's points are added, so it trails the score
            // by one call. For example, with best 0 and score 0, a cake hit makes the score 500
            // while the best stays 0 until the next call.
            if (score >= highScore)
                highScore = score;

            if (field.getCupCakeHit())
                score += 100;
            if (field.getCakeHit())
                score += 500;
            if (field.getPieHit())
                score += 300;
            if (field.getLeftEye())
                score += 1000;
            if (field.getRightEye())
                score += 1000;
            if (field.getPieBoss())
                score += 1000;
            if (field.getMiniHit())
                score += 500;
            if (field.getRotationHit())
                score += 1000;
            if (field.getGingerBoss())
                score += 5000;
        }

        public void addBonus(int aScore)
        {
            // runOnce2 starts at 0, so the first bonus is added and later ones are ignored until
            // resetScore sets it back to 0.
            if (runOnce2 == 0)
            {
                score += aScore;
                runOnce2++;
                if (highScore <= score)
                    highScore = score;
            }
        }

        public int getScore()
        {
            return score;
        }

        public int getHighScore()
        {
            return highScore;
        }

        public int resetScore()
        {
            runOnce2 = 0;
            score = 0;
            return score;
        }

        public int setHighScore()
        {
            
            // runOnce is never reset, so once a call gets past the try block, the stored score is
            // not read again by this instance.
            if (runOnce == 0)
            {
                 try
                {
                    // Reading needs a saved state and a connected device, which a cancelled
                    // selector leaves null; otherwise the best score stays at its current value.
                    if( storage.Saved)
                        if (storage.Device != null && storage.Device.IsConnected)
                            highScore = storage.readHighScore();
                }
                catch (Microsoft.Xna.Framework.GamerServices.GamerPrivilegeException)
                {
                    // On a privilege failure, a sign-in prompt for one pane, not limited to online
                    // profiles, is shown unless the guide is already on screen.
                    if (!Microsoft.Xna.Framework.GamerServices.Guide.IsVisible)
                    {
                        Microsoft.Xna.Framework.GamerServices.Guide.ShowSignIn(1, false);
                    }
                }

                runOnce++;
            }

            return highScore;
        }
    }
}
