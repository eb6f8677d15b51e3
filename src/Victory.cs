using System;
using System.Linq;

namespace PastryWars
{
    /// <summary>
    /// Decides whether the current stage is won from the object lists that FieldDetection keeps.
    /// </summary>
    class Victory
    {
        //victory flag
        private bool victory;

        //instantiates FieldDetection instance
        private FieldDetection field;

        //constructor for the field object being used
        public Victory(FieldDetection fieldPara)
        {
            field = fieldPara;
        }

        //method to check victory
        public void checkWin(GameState currentState, int stageCount, int speedUpCount)
        {
            // The flag is recomputed on every call. A stage number over 20 that is a multiple of 5
            // falls through every branch and is never won.
            victory = false;

            //if stageCount is not mod 5 it is not a boss stage, so all enemies must be gone
            if (stageCount%5 != 0)
            {
                // Normal stages are won only when cupcakes, cakes and pies are all gone. Bosses
                // and bullets are ignored.
                if ((field.getCupCakeList().Count == 0 && field.getCakeList().Count == 0) && field.getPieList().Count == 0) 
                    victory = true;
            }
            //if it is boos stage one then the boss count must be 0
            else if (stageCount == 5)
            {
                if ((field.getBossList().Count) == 0) 
                    victory = true;
            }
            //if it is boss stage two then the count of the mini flans and the flan must be 0 
            else if(stageCount == 10)
            {
                if(field.getMiniList().Count == 0 && field.getRotationList().Count == 0)
                    victory = true;
            }
            //if it is boss stage three then the boss and pie count must be 0
            else if (stageCount == 15)
            {
                // Stage 15 also needs the pie list to be empty, because pies can be on the field
                // alongside the pie boss.
                if ((field.getBossList().Count) == 0 && field.getPieList().Count == 0) 
                    victory = true;
            }
            //if it is boss stage four then the boss count must be 0
            else if (stageCount == 20)
            {
                if ((field.getBossList().Count) == 0) 
                    victory = true;
            }
        }

        //getter for victory
        public bool getVictory()
        {
            return victory;
        }
    }
}
