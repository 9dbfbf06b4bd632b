/*
 * Drives the title screen: OnGUI draws a logo and image buttons in a 1024x768 reference space
 * scaled to the screen, and Update advances slide-in offsets and quits on Escape. Start sets the
 * static mission position and number back to 1 and sets the mission and level totals that the
 * mission-select screen reads later. Static fields keep their values across scene loads, so those
 * totals stay set. The "Music" and "FX" PlayerPrefs use 0 for on and 1 for off. An absent key
 * reads as 0, so both start on.
 */
using UnityEngine;

public class Main_Menu : MonoBehaviour
{
	private float originalWidth = 1024f;
	private float originalHeight = 768f;
	private Vector3 scale;
	public GUIStyle playStyle;
	public GUIStyle musicOnStyle;
	public GUIStyle musicOffStyle;
	public GUIStyle soundOnStyle;
	public GUIStyle soundOffStyle;
	public GUIStyle rateStyle;
	public GUIStyle moreStyle ;
	
	public Texture2D logo;
	
	
	static public int missionNumber;
	public static int  TOTALMISSIONS;
	public static int  TOTAL_LEVELS;
	public int setPref;
	/// <summary>
	/// Carousel position on the mission-select screen, held between 1 and TOTALMISSIONS by its
	/// previous and next buttons.
	/// </summary>
	public static int  missionAlter=1;
	Sound sound;
	int playAnim;
	int soundAnim;
	int musicAnim;
	int rateAnim;
	int moreAnim;
	public AudioClip heliCoper;
	
	void Awake()
	{
		
		if(PlayerPrefs.GetInt("Music")==0)
		audio.PlayOneShot(heliCoper);
		
		
	}
	
	void Start()
	{
		missionAlter = 1;
		missionNumber = 1;
		// Stores mission 1 as the choice, so a later skybox lookup sees mission 1 unless the
		// mission-select screen overwrites it.
		PlayerPrefs.SetInt("SelectMission",missionNumber);
		TOTALMISSIONS = 8;
		TOTAL_LEVELS = 5;
		sound = (Sound)FindObjectOfType(typeof(Sound));
		PlayerPrefs.SetInt("SelectLevel",0);
	
		
	}

	void Update()
	{

		ButtonsAnimation();
		if(Input.GetKeyDown(KeyCode.Escape))
			Application.Quit();
		


	}
	
	void OnGUI()
	{
		// Example: at 2048x1536 both factors are 2, so the play rect (45,275,215,100) covers
		// (90,550,430,200). Other aspect ratios scale the two axes unequally and stretch the
		// buttons.
		scale.x = Screen.width / originalWidth; // calculate hor scale
		scale.y = Screen.height / originalHeight ; // calculate vert scale
		scale.z = 1;
		var svMat = GUI.matrix; // save current matrix
		// substitute matrix - only scale is altered from standard
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		
		GUI.DrawTexture(new Rect( 40, 70, 480, 190), logo);
		
		if(GUI.Button(new Rect( 45, 275,215,100), "",playStyle))
		{
			
			sound.SendMessage("Play_FxSound");
	
			Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Small);
			Handheld.StartActivityIndicator();
			
			Application.LoadLevel("M1");
		}
		if(PlayerPrefs.GetInt("Music")==1)
		{
			// musicAnim grows from 0 to 350, so this button slides up from y 935, below the
			// 768-high reference area, and rests at y 585.
			if(GUI.Button(new Rect(270,935-musicAnim,137,142), "",musicOffStyle))
			{
				PlayerPrefs.SetInt("Music", 0);
				sound.SendMessage("Set_BackGround");
				sound.SendMessage("Play_FxSound");
			}
		}
		if(PlayerPrefs.GetInt("Music")==0)
		{
			if(GUI.Button(new Rect(270,935-musicAnim,137,142), "",musicOnStyle))
			{
				audio.Stop();
				PlayerPrefs.SetInt("Music", 1);
				sound.SendMessage("Stop_Background");
				sound.SendMessage("Play_FxSound");
				
			}
		}
		if(PlayerPrefs.GetInt("FX")==1)
		{
			if(GUI.Button(new Rect(400, 570 ,142, 144), "", soundOffStyle))
			{
				PlayerPrefs.SetInt("FX",0);

				sound.SendMessage("Play_FxSound");
			}
		}
		if(PlayerPrefs.GetInt("FX")==0)
			if(GUI.Button(new Rect(400, 570 ,142, 144), "", soundOnStyle))
				PlayerPrefs.SetInt("FX",1);
		
		
		if(GUI.Button(new Rect(45, 375,215,100), "",moreStyle))
		{
			
			sound.SendMessage("Play_FxSound");
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
		}
		if(GUI.Button(new Rect(45, 475,215,100), "",rateStyle))
		{
			
			sound.SendMessage("Play_FxSound");
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.game");
		}

		GUI.matrix = svMat; 
		
		
	}
	void SetPreferences(int setPref )
	{
		for(int x=1;x<=8;x++)
		{
			PlayerPrefs.SetInt("Level_"+x+"_2",setPref);
			PlayerPrefs.SetInt("Level_"+x+"_3",setPref);
			PlayerPrefs.SetInt("Level_"+x+"_4",setPref);
			PlayerPrefs.SetInt("Level_"+x+"_5",setPref);
			PlayerPrefs.SetInt("Level_"+x+"_6",setPref);
			PlayerPrefs.SetInt("Level_"+x+"_7",setPref);
			PlayerPrefs.SetInt("Level_"+x+"_8",setPref);
		}
		
	}

	void ButtonsAnimation()
	{
		// Each offset moves only after the one before it is exactly 350: play at 800 units per
		// second, then the others in turn at 1400. Each else binds to the nearer inner if. So a
		// step that overshoots, such as 345 plus 12 from a 0.015 s frame giving 357, is snapped
		// back to 350 on the next frame.
		if(playAnim<350)playAnim =(int)(playAnim+800*Time.deltaTime);
		else playAnim =350;
		
		if(playAnim==350)
			if(musicAnim<350)musicAnim =(int)(musicAnim+1400*Time.deltaTime);
		else musicAnim =350;
			
		if(musicAnim==350)
			if(soundAnim<350)soundAnim =(int)(soundAnim+1400*Time.deltaTime);
		else soundAnim =350;
		
		if(soundAnim==350)
			if(moreAnim<350)moreAnim =(int)(moreAnim+1400*Time.deltaTime);
		else moreAnim =350;

		if(moreAnim==350)
			if(rateAnim<350)rateAnim =(int)(rateAnim+1400*Time.deltaTime);
		else rateAnim =350;

	}
}
