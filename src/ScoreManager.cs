/*
 * Keeps the coin count, health, distance and scroll speed. Each frame it sends health to a
 * progress bar and the scores to the main panel, and it raises the speed as distance grows. When
 * health reaches zero it switches to GameOver, computes the final score, marks achievements and
 * stores the best score in PlayerPrefs. Other scripts add coins through IncreaseScore and read
 * speed.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour {
	
	int mainScore;
	public int playerHealth;
	int DISTANCE;
	public float speed;
	
	/// <summary>
	/// This is set after a speed step and cleared by Reset, so one multiple of 40 gives only one
	/// step.
	/// </summary>
	bool ResetSpeed;
	
	/// <summary>
	/// Panel object
	/// </summary>
	public GameObject _panel;	
	public GameObject _mainPanel;
	
	public int lastScore;
 
	/// <summary>
	/// There is one slot for each achievement, and a slot is filled only when its threshold is
	/// passed at game over.
	/// </summary>
	string[] achievementsUnlock = new string[14];


	// Use this for initialization
	void Start () {
	
		mainScore = 0;
		playerHealth = 100;
		DISTANCE = 0;
		// Distance rises by one every 0.2 seconds, or five a second, from start in every game
		// state.
		InvokeRepeating("CalculateDistance", 0.0f, 0.2f);
		speed = 0.55f;
		
		ResetSpeed = false;
		
		// This keeps the screen awake during play.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		lastScore = 0;

	}
	
	// Update is called once per frame
	void Update () {
	
		if (gameObject.GetComponent<GameStateScript>().gameState == GameState.GameRunning) 	
		{
				
			ManageHealthAndSpeed();
			
			// Health is sent as a fraction, so 75 becomes 0.75.
			_panel.GetComponent<ProgressBarScript>().SliderUpdate(playerHealth/100.0f);
			
			_mainPanel.GetComponent<Click_manager>().coinScore(mainScore);
			_mainPanel.GetComponent<Click_manager>().distanceScore(DISTANCE);
					
			// The cap is checked before the step below, so speed can reach 2.35 for one frame
			// before it is clamped again.
			if (speed >= 2.3f)
			{
				speed = 2.3f;
			}
				
			// every 40 meter, increase the speed		
				
			if (((DISTANCE % 40) == 0) && (ResetSpeed == false))
			{
				ResetSpeed = true;
				
				speed = speed + 0.05f;
				
				Invoke("Reset",1.0f);
			}		
		}
		
		if (gameObject.GetComponent<GameStateScript>().gameState == GameState.GameTutorial) 	
		{
				
			ManageHealthAndSpeed();
			
			_panel.GetComponent<ProgressBarScript>().SliderUpdate(playerHealth/100.0f);
			
						
		}
	}
	
	public void ManageHealthAndSpeed()
	{
				
			// Once the state is GameOver, Update stops calling this, so the game-over work runs
			// once for each death. This also happens during the tutorial.
			if (playerHealth <= 0)
			{
				playerHealth = 0;
				
				gameObject.GetComponent<GameStateScript>().gameState = GameState.GameOver;	
				_mainPanel.GetComponent<Click_manager>().GameOver();
				
				_mainPanel.GetComponent<Click_manager>().coinScoreGameOver(mainScore);
				_mainPanel.GetComponent<Click_manager>().distanceScoreGameOver(DISTANCE);
				
				// Distance counts double. For example, 30 coins and 100 distance give 230.
				lastScore = mainScore + (2*DISTANCE);
				_mainPanel.GetComponent<Click_manager>().scoreMultipyier(lastScore);
				
				#region Achievement
				
				if(DISTANCE > 20)
				{
					achievementsUnlock[0]="hjR";
				}
				
				
				if(mainScore > 20)
				{
					achievementsUnlock[1]="hjf";
				}
				
				if(lastScore > 1000)
				{
					achievementsUnlock[2]="hjN";
				}
				
				if(lastScore > 2000)
				{
					achievementsUnlock[3]="hji";
				}
				
				if(mainScore > 200)
				{
					achievementsUnlock[4]="hjg";
				}
				
				if(lastScore > 5000)
				{
					achievementsUnlock[5]="hjS";
				}
				
				if(lastScore > 10000)
				{
					achievementsUnlock[6]="hjd";
				}
				
				if((mainScore > 100) && DISTANCE > 250)
				{
					achievementsUnlock[7]="hjz";
				}
				
				if((mainScore > 300) && DISTANCE > 750)
				{
					achievementsUnlock[8]="hjU";
				}
				
				if((mainScore > 500) && DISTANCE > 1200)
				{
					achievementsUnlock[9]="hj9";
				}
				
				if((mainScore > 1000) && DISTANCE > 2500)
				{
					achievementsUnlock[10]="hjQ";
				}
				
				if(lastScore > 25000)
				{
					achievementsUnlock[11]="hjp";
				}
				
				if(lastScore > 100000)
				{
					achievementsUnlock[12]="hjr";
				}
				
				if(lastScore > 500000)
				{
					achievementsUnlock[13]="hju";
				}
	           
					
				#endregion
				
				
				SaveScores(lastScore);
				
			}

			// Extra healing is clamped to 100.
			if (playerHealth > 100)
			{
				playerHealth = 100;
			}
			
	}
	
	public void IncreaseScore(int values)
	{
		mainScore = mainScore + values;	
	}
	
	public void DecreaseHealth(int values)
	{
		playerHealth = playerHealth - values;
	}
	
	void CalculateDistance()
	{
		DISTANCE++;
		
	}
	
	void Reset()
	{
		ResetSpeed = false;	
	}
	
	public void ResetHealth()
	{
		playerHealth = 100;	
	}
	
	  #region PlayerPrefs
	
	
	public void SetScore(int _score)
	{
		PlayerPrefs.SetInt("SCORE",_score);
	}
	
	public int GetScore()
	{
		return PlayerPrefs.GetInt("SCORE");
	}
	
	public void SaveScores(int _score)
	{
		// PlayerPrefs.GetInt returns 0 for a missing key, so the first positive score is saved.
		if(_score > GetScore())
		{
			SetScore(_score);
		}
	}
	
	#endregion
}
