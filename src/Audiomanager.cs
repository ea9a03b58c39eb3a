using UnityEngine;

/// <summary>
/// Each method plays a fixed slot of _audio, so the inspector order must be: 0 hit, 1 click, 2
/// coin, 3 game over, 4 invisible, 5 jump, 6 magnet, 7 main menu, 8 aid box.
/// </summary>
public class Audiomanager : MonoBehaviour {

	//Array to hold the Audio files
	public AudioClip[] _audio = new AudioClip[9];

	public void HitObstacleSound(){
		
		//Playing sound when the player hits an obstacle
		audio.PlayOneShot(_audio[0]);
	}
	public void ClickSound()
	{
		//Playing sound when user clicks on Menu Button in music
		audio.PlayOneShot(_audio[1]);
	}
	
	public void CollectCoinSound()
	{
		//Playing sound when the player collects coin
		audio.PlayOneShot(_audio[2]);
	}
	
	public void GameOverSound()
	{
		//Playing sound when the player is destroyed due to collisions or crash
		audio.PlayOneShot(_audio[3]);
	}
	
	public void InvisiblePowerSound()
	{
		//Playing sound when the player gets the invisible power
		audio.PlayOneShot(_audio[4]);
	}
	public void JumpSound()
	{
		//Playing sound when the player performs a jump
		audio.PlayOneShot(_audio[5]);
	}
	
	public void MagnetPowerSound()
	{
		//Playing sound when the player collects the magnet power
		audio.PlayOneShot(_audio[6]);
	}
	
	public void MainMenuSound()
	{
		//Playing sound when the user selects the main menu 
		audio.PlayOneShot(_audio[7]);
	}
	
	public void AidBoxCollectSound()
	{
		//playing sound when the player collects the aid box
		audio.PlayOneShot(_audio[8]);
	}
}
