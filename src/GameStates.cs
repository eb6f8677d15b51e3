/*
 * Enumerations for the game's screen modes and the player's movement states.
 */
namespace PastryWars
{
    public enum GameState { aTitleState, aPlayState, aTransition, aGameOver, aOptions, aCredits, aHowToPlay };

    public enum playerState { playerAlive, playerMoveLeft, playerMoveRight, playerStill, playerAttack };
}
