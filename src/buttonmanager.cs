/*
 * Drives a menu of panels by switching which panel is active. Most buttons play a click sound.
 * Level buttons load scenes by name. Top Scores shows best times stored under the PlayerPrefs keys
 * Level1Time through Level4Time.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class buttonmanager : MonoBehaviour {

	public GameObject MainMenu;
	public GameObject Options;
	public GameObject Credits;
	public GameObject LevelSelect;
	public GameObject StartGame1;
	public GameObject TopScores;
	public GameObject ExplosionNoiseObj;
	public Text Lvl1;
	public Text Lvl2;
	public Text Lvl3;
	public Text Lvl4;
	public AudioClip Boop;
	
	// Use this for initialization
	void Start () {
		// Only MainMenu starts visible; the button methods switch the other panels on.
		MainMenu.SetActive (true);
		Options.SetActive (false);
		Credits.SetActive (false);
		LevelSelect.SetActive (false);
		StartGame1.SetActive (false);
		TopScores.SetActive (false);
		// Time.timeScale is global and carries over between scenes, so setting it here makes time
		// run at normal speed in the menu.
		Time.timeScale = 1;
	}
	
	/// <summary>
	/// Clears every PlayerPrefs key, including the stored best times, so Top Scores then shows zero
	/// for each level.
	/// </summary>
	public void DeleteStuff()
	{
		PlayerPrefs.DeleteAll();
	}
	
	public void StartGameBtn()
	{
		// The click sound uses the same pattern as the other buttons: spawn an emitter, play the
		// Boop clip once, and destroy the emitter after 2 seconds.
		GameObject ENO = Instantiate(ExplosionNoiseObj, transform.position, transform.rotation);
		ENO.GetComponent<AudioSource>().PlayOneShot(Boop);
		Destroy(ENO,2);
		MainMenu.SetActive (false);
		StartGame1.SetActive (true);
	}
	
	public void ExitGameBtn()
	{
		Application.Quit();
	}
	
	public void GoBackBtn1()
	{
		GameObject ENO = Instantiate(ExplosionNoiseObj, transform.position, transform.rotation);
		ENO.GetComponent<AudioSource>().PlayOneShot(Boop);
		Destroy(ENO,2);
		// Each panel is checked on its own; any panel that is active gets hidden and MainMenu is
		// shown, so several active panels would all close.
		if (Options.activeInHierarchy)
		{
			MainMenu.SetActive (true);
			Options.SetActive (false);
		}
		if (Credits.activeInHierarchy)
		{
			MainMenu.SetActive (true);
			Credits.SetActive (false);
		}
		if (StartGame1.activeInHierarchy)
		{
			MainMenu.SetActive (true);
			StartGame1.SetActive (false);
		}
		if (TopScores.activeInHierarchy)
		{
			MainMenu.SetActive(true);
			TopScores.SetActive(false);
		}

	}
	
	public void GoBackBtn2(string StartGame)
	{
		GameObject ENO = Instantiate(ExplosionNoiseObj, transform.position, transform.rotation);
		ENO.GetComponent<AudioSource>().PlayOneShot(Boop);
		Destroy(ENO,2);
		// Goes back from LevelSelect to StartGame1 only if LevelSelect is showing; otherwise only
		// the sound plays.
		if (LevelSelect.activeInHierarchy)
		{
			StartGame1.SetActive (true);
			LevelSelect.SetActive (false);
		}
	}
	
	public void OptionsBtn()
	{
		GameObject ENO = Instantiate(ExplosionNoiseObj, transform.position, transform.rotation);
		ENO.GetComponent<AudioSource>().PlayOneShot(Boop);
		Destroy(ENO,2);
		MainMenu.SetActive (false);
		Options.SetActive (true);
	}
	
	public void CreditsBtn()
	{
		GameObject ENO = Instantiate(ExplosionNoiseObj, transform.position, transform.rotation);
		ENO.GetComponent<AudioSource>().PlayOneShot(Boop);
		Destroy(ENO,2);
		MainMenu.SetActive (false);
		Credits.SetActive (true);
	}
	
	public void LevelSelectBtn()
	{
		GameObject ENO = Instantiate(ExplosionNoiseObj, transform.position, transform.rotation);
		ENO.GetComponent<AudioSource>().PlayOneShot(Boop);
		Destroy(ENO,2);
		StartGame1.SetActive (false);
		LevelSelect.SetActive (true);
	}
	
	public void Top_ScoresBtn()
	{
		GameObject ENO = Instantiate(ExplosionNoiseObj, transform.position, transform.rotation);
		ENO.GetComponent<AudioSource>().PlayOneShot(Boop);
		Destroy(ENO,2);
		MainMenu.SetActive (false);
		TopScores.SetActive (true);
		// GetFloat returns 0 for a missing key, so a level that was never finished shows
		// 00:00:000.
		float TL1 = PlayerPrefs.GetFloat("Level1Time");
		float TL2 = PlayerPrefs.GetFloat("Level2Time");
		float TL3 = PlayerPrefs.GetFloat("Level3Time");
		float TL4 = PlayerPrefs.GetFloat("Level4Time");
		
		// For example, TL1 = 75.5 gives minutes 1, seconds 15 and fraction floor(7550 % 100) = 50,
		// shown as 01:15:050. The fraction is hundredths of a second padded to three digits.
		float minutes1 = Mathf.Floor(TL1 / 60); //Divide the guiTime by sixty to get the minutes.
		float seconds1 = Mathf.Floor(TL1 % 60);//Use the euclidean division for the seconds.
		float fraction1 = Mathf.Floor((TL1 * 100) % 100);
		
		//update the label value
		Lvl1.text = string.Format("{0:00}:{1:00}:{2:000}", minutes1, seconds1, fraction1);
		
		float minutes2 = Mathf.Floor(TL2 / 60); //Divide the guiTime by sixty to get the minutes.
		float seconds2 = Mathf.Floor(TL2 % 60);//Use the euclidean division for the seconds.
		float fraction2 = Mathf.Floor((TL2 * 100) % 100);
		
		//update the label value
		Lvl2.text = string.Format("{0:00}:{1:00}:{2:000}", minutes2, seconds2, fraction2);
		
		float minutes3 = Mathf.Floor(TL3 / 60); //Divide the guiTime by sixty to get the minutes.
		float seconds3 = Mathf.Floor(TL3 % 60);//Use the euclidean division for the seconds.
		float fraction3 = Mathf.Floor((TL3 * 100) % 100);
		
		//update the label value
		Lvl3.text = string.Format("{0:00}:{1:00}:{2:000}", minutes3, seconds3, fraction3);
		
		// The same time breakdown is repeated for each of the four levels, each into its own
		// label.
		float minutes4 = Mathf.Floor(TL4 / 60); //Divide the guiTime by sixty to get the minutes.
		float seconds4 = Mathf.Floor(TL4 % 60);//Use the euclidean division for the seconds.
		float fraction4 = Mathf.Floor((TL4 * 100) % 100);
		
		//update the label value
		Lvl4.text = string.Format("{0:00}:{1:00}:{2:000}", minutes4, seconds4, fraction4);

	}
	
	/// <summary>
	/// The scene name is fixed inside each level button method; the string argument does not change
	/// which scene loads.
	/// </summary>
	public void FreeModeBtn(string FreeMode)
	{
		SceneManager.LoadScene("FreeMode");
	}
	
	public void Level1Btn(string Level1)
	{
		SceneManager.LoadScene("Level1");
	}
	
	public void Level2Btn(string Level2)
	{
		SceneManager.LoadScene("Level2");
	}
	
	public void Level3Btn(string Level3)
	{
		SceneManager.LoadScene("Level3");
	}
	
	public void Level4Btn(string Level4)
	{
		SceneManager.LoadScene("Level4");
	}
}
