/*
 * A serializable struct carrying a single integer high score value.
 */
using System;

[Serializable]
public struct saveHighScore
{
    public int highscore;
}
