/*
 * Shared enums for game state and difficulty, nested in Enums so they are referred to as
 * Enums.GAME_STATE and Enums.Dificulty.
 */
using UnityEngine;

public class Enums
{
	public enum GAME_STATE
	{
        MENU,
        WAITING_FOR_STARTING,
        STARTED,
        GAME_OVER
	}

    public enum Dificulty
    {
        EASY,
        NORMAL,
        HARD
    }
}
