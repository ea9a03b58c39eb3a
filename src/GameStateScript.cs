using UnityEngine;

public class GameStateScript : MonoBehaviour {

	// Holds the current state of the game
	public GameState gameState;
	public TutorialState tutorialState;
	
	// Use this for initialization
	void Start () {
		//Setting the game state to game ready and the tutorial state to left
		gameState = GameState.GameReady;
		// Every run starts in GameReady, with the tutorial state at Left.
		tutorialState = TutorialState.Left;
	}
}
