/*
 * Shared state enums that the player, tunnel, sphere and score scripts compare against the game
 * manager's values each frame.
 */
using UnityEngine;

public enum PlayerState 
{
	Ordinary, 
	Invincible, 
	Magnetron
}

public enum GameState
{
	GameReady, 
	GameRunning, 
	GamePaused, 
	GameOver,
	GameTutorial,
	GameSateHeyZap,
	GameHelpScreen,
	GameLoaedOnce,
	GameLoaedTwice,
	GameHomeButton
}

public enum TutorialState
{
	Left,
	Right,
	Jump,
	Collect,
	HealthReduce,
	None
}

public enum JumpState
{
	Stationary,
	Started,
	InAir
}
