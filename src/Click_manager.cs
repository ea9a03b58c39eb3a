/*
 * Switches the game's UI panels in response to button handlers and writes numbers into HUD and
 * game over labels. Most handlers hide one panel, show another, and some also set the game state
 * on a GameStateScript. Some handlers use the _gameState field for this, while others look it up
 * on the GameManager object that Start caches. Several handlers return to the menu by reloading
 * the scene at build index 0. Start has to run before playBtn, tutorialBtn and heyZapBtnClicks,
 * because they read _gameManager.
 */
using UnityEngine;

public class Click_manager : MonoBehaviour {

		public GameObject _menuObj;
		public GameObject _hudObj;
		public GameObject _pauseObj;
		public GameObject _optionObj;
		public GameObject _gameOverObj;
		public GameObject _magnetHudObj;
		public GameObject _shieldHudObj;
		public GameObject _heyZapObj;
		public GameObject _highScoreScreen;
		public GameObject _helpScreenOne;
		public GameObject _helpScreenTwo;
		public GameObject _helpScreenThree;
		public GameObject grid;
		public UILabel _coinText;
		public UILabel _distanceText;
		public UILabel _coinTextGameOver;
		public UILabel _distanceTextGameOver;
		public UILabel _scoreMultiplier;
		public UILabel _highScoreLable;
		/// <summary>
		/// Set only in Start, by looking up the scene object named GameManager. If no such object
		/// exists, the handlers that read it fail.
		/// </summary>
		GameObject _gameManager;
		public NerdFlurry mNerdFlurry;
		/// <summary>
		/// Assigned from outside this class. helpBtn, pauseBtn and resumeBtn set the state through
		/// this reference rather than through _gameManager.
		/// </summary>
		public GameStateScript _gameState;

		string FLURRY_API_KEY = "YOUR_FLURRY_API_KEY";

		void Awake()
		{
		}
		/// <summary>
		/// Starts the analytics session before logging the event, then caches GameManager for the
		/// later state changes.
		/// </summary>
		void Start ()
		{
				mNerdFlurry = new NerdFlurry();
				mNerdFlurry.StartSession (FLURRY_API_KEY);
				mNerdFlurry.LogEvent("Cave Runner Event",true);
				_gameManager = GameObject.Find("GameManager");
		}
		

		/// <summary>
		/// The help screens form a chain: helpBtn shows screen one, helpBtnFirst moves to two,
		/// helpBtnSecond moves to three, and helpBtnThired hides three and reloads scene 0.
		/// </summary>
		void helpBtn()
		{
				_helpScreenOne.SetActiveRecursively(true);
				_menuObj.SetActiveRecursively(false);
				_gameState.gameState = GameState.GameHelpScreen;
		}
		void helpBtnFirst()
		{
				_helpScreenTwo.SetActiveRecursively(true);
				_helpScreenOne.SetActiveRecursively(false);
		}	
		void helpBtnSecond()
		{
				_helpScreenThree.SetActiveRecursively(true);
				_helpScreenTwo.SetActiveRecursively(false);
		}
		void helpBtnThired()
		{
				_helpScreenThree.SetActiveRecursively(false);
				Application.LoadLevel(0);
		}

		void playBtn()
		{
				_menuObj.SetActiveRecursively(false);
				_hudObj.SetActiveRecursively(true);
				_gameManager.GetComponent<GameStateScript>().gameState = GameState.GameRunning;
		}

		void tutorialBtn()
		{
				_menuObj.SetActiveRecursively(false);
				_hudObj.SetActiveRecursively(true);
				_gameManager.GetComponent<GameStateScript>().gameState = GameState.GameTutorial;
		}

		void highScoreBtn()
		{
				_menuObj.SetActiveRecursively(false);
				_highScoreScreen.SetActiveRecursively(true);
				// Always shows a fixed message; no stored score is read here.
				_highScoreLable.text = "No Data Found";
		}
	
		void optionBtn()
		{
				_menuObj.SetActiveRecursively(false);
				_optionObj.SetActiveRecursively(true);
		}
		
		void shareBtn()
		{
		}

		void globalHighScoreBtn()
		{
		}
		void localHighScoreBtn()
		{
		}

		/// <summary>
		/// Hides the HUD, shows the pause panel and marks the game paused; resumeBtn reverses all
		/// three steps.
		/// </summary>
		public void pauseBtn()
		{
			_hudObj.SetActiveRecursively(false);
			_pauseObj.SetActiveRecursively(true);
			_gameState.gameState = GameState.GamePaused;
		}	
	
		void homeBtnHighScore()
		{
			_highScoreScreen.SetActiveRecursively(false);
			_menuObj.SetActiveRecursively(true);
		}		
		void homeBtn()
		{
				Application.LoadLevel(0);
				_pauseObj.SetActiveRecursively(false);
				_menuObj.SetActiveRecursively(true);
		}
		void homeBtnOption()
		{
				Application.LoadLevel(0);
				_optionObj.SetActiveRecursively(false);
				_menuObj.SetActiveRecursively(true);
		}

		void homeBtnGameOver()
		{
				Application.LoadLevel(0);
				_gameOverObj.SetActiveRecursively(false);
				_menuObj.SetActiveRecursively(true);
		}

		/// <summary>
		/// Swaps the HUD for the game over panel without touching the game state.
		/// </summary>
		public void GameOver()
		{
			_gameOverObj.SetActiveRecursively(true);
			_hudObj.SetActiveRecursively(false);
		}

		public void HighScore()
		{
			_menuObj.SetActiveRecursively(false);
		}
		
		void resumeBtn()
		{
			_gameState.gameState = GameState.GameRunning;
			_pauseObj.SetActiveRecursively(false);
			_hudObj.SetActiveRecursively(true);
		}

		void restartBtn()
		{
				Application.LoadLevel(0);
		}
		
		void retryBtn()
		{
				Application.LoadLevel(0);
		}

		public void coinsData(int countCoins)
		{
		}

		public void distance(int countDistance)
		{
		}

		/// <summary>
		/// The magnet and shield indicators are switched on and off only through these four
		/// methods.
		/// </summary>
		public void magnetHud()
		{
				_magnetHudObj.SetActiveRecursively(true);
		}
		public void magnetHudDisable()
		{
			_magnetHudObj.SetActiveRecursively(false);
		}
		public void shieldHud()
		{
				_shieldHudObj.SetActiveRecursively(true);
		}
		public void shieldHudDisable()
		{
				_shieldHudObj.SetActiveRecursively(false);
		}

		/// <summary>
		/// Each setter writes the int's default ToString text, so 1500 shows as 1500. The first
		/// three feed the HUD, and the GameOver pair feed the game over panel.
		/// </summary>
		public void coinScore(int values)
		{
				_coinText.text = values.ToString();
		}

		public void distanceScore(int values)
		{
				_distanceText.text = values.ToString();
		}

		public void scoreMultipyier(int values)
		{
				_scoreMultiplier.text = values.ToString();
		}

		public void coinScoreGameOver(int values)
		{
				_coinTextGameOver.text = values.ToString();
		}
		
		public void distanceScoreGameOver(int values)
		{
				_distanceTextGameOver.text = values.ToString();
		}


		/// <summary>
		/// Like playBtn, this sets the state through the cached GameManager. homeBtnHeyZap restores
		/// the menu but leaves this state unchanged.
		/// </summary>
		public void heyZapBtnClicks()
		{
				_heyZapObj.SetActiveRecursively(true);
				_menuObj.SetActiveRecursively(false);
				_gameManager.GetComponent<GameStateScript>().gameState = GameState.GameSateHeyZap;

		}
		
		public void homeBtnHeyZap()
		{
				_heyZapObj.SetActiveRecursively(false);
				_menuObj.SetActiveRecursively(true);
		}
		
		}
