using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Same flow as level 1. The win target is objects tagged "Barrel", and the best time goes to the
/// "Level2Time" key.
/// </summary>
public class Level2Script : MonoBehaviour {
	public Text Objective1;
	public Text Objective2;
	public Text Objective3;
	public Text LvlC;
	public Canvas YouWin;
	private int am;
	private int bo;
	private GameObject ship;
	private fire FR;
	private movment mov;
	private int lok;
	private GameObject bombcheck;
	private GameObject CannonCheck;
	private float startTime;
	public Text timer;
	public float guiTime;
	// Use this for initialization
	void Start () {
		startTime = Time.time;
		Objective1.text = "Destroy All Cannons";
		Objective2.text = string.Empty;
		Objective3.text = string.Empty;
		ship = GameObject.FindGameObjectWithTag("ship");
		FR = ship.GetComponent<fire>();
		mov = ship.GetComponent<movment>();
		lok = 0;
	}
	void Update(){
		// Once lok is 1, the clock stops and the last ammo, bomb and object readings are kept.
		if(lok == 0){
			guiTime = Time.time - startTime;
			
			float minutes = Mathf.Floor(guiTime / 60); //Divide the guiTime by sixty to get the minutes.
			float seconds = Mathf.Floor(guiTime % 60);//Use the euclidean division for the seconds.
			float fraction = Mathf.Floor((guiTime * 100) % 100);
			//update the label value
			timer.text = string.Format("{0:00}:{1:00}:{2:000}", minutes, seconds, fraction);
			am = FR.Ammo;
			bo = FR.NumBombs;
			bombcheck = GameObject.FindGameObjectWithTag("BOMB");
			CannonCheck = GameObject.FindGameObjectWithTag("Barrel");
		}
		
		// This is checked before the out-of-ammo loss, so destroying the last cannon in the same
		// frame still wins.
		if(CannonCheck == null && lok == 0){
			Cursor.lockState = CursorLockMode.None;
			Cursor.visible = true;
			YouWin.gameObject.SetActive(true);
			lok = 1;
			
			
			float minutes = Mathf.Floor(guiTime / 60); //Divide the guiTime by sixty to get the minutes.
			float seconds = Mathf.Floor(guiTime % 60);//Use the euclidean division for the seconds.
			float fraction = Mathf.Floor((guiTime * 100) % 100);
			
			// A missing key reads as 0, meaning no record yet. A lower time overwrites the stored
			// one.
			if(PlayerPrefs.GetFloat("Level2Time") == 0)
			{
				PlayerPrefs.SetFloat("Level2Time",guiTime);
			}
			else if(PlayerPrefs.GetFloat("Level2Time") > guiTime)
			{
				PlayerPrefs.SetFloat("Level2Time",guiTime);
			}
			
			//update the label value
			LvlC.text = string.Format("{0:00}:{1:00}:{2:000}", minutes, seconds, fraction);
		}
		
		// The loss waits until no live "BOMB" object remains.
		if (am == 0 && bo == 0 && bombcheck == null && lok == 0)
		{
			mov.lives = 0;
			lok = 1;
		}
	}
}
