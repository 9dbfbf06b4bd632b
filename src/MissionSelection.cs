/*
 * Runs the mission-select screen. Previous and next move Main_Menu.missionAlter within
 * 1..TOTALMISSIONS, and AlertMission maps that position to a mission number and loads scene "M"
 * plus that number. Start copies the position into the label index, so the description shown
 * matches the position at the time this object started. LockedAndUnlockedMissions then shows one
 * of two buttons: a play button that stores the mission in "SelectMission" and loads scene "L"
 * plus the number, or a locked button that flashes a two-second notice. Clicks play buttonSound
 * only while "FX" is 0.
 */
using UnityEngine;
using System.Collections;

public class MissionSelection : MonoBehaviour
{
	private Sound sound;
	private float originalWidth = 1024f; 
	private float originalHeight = 768f;
	private Vector3 scale;

	public Texture selectTexture;
	public GUIStyle textstyle;
	
	public GUIStyle lockedTexture ;
	public Texture bgLockedLabel;
	public GUIStyle lockedLabel;
	
	public GUIStyle backButton;
	public GUIStyle next;
	public GUIStyle previous;
	public GUIStyle playLevel;
	
	
	public AudioClip buttonSound;
	public bool isLableShown;
	 /// <summary>
	 /// Label index copied once at Start; the arrow buttons change the position but reach this
	 /// field only through the scene load they trigger.
	 /// </summary>
	 int missionLable;

	
	void Awake()
	{
		// Removes the object tagged "Sound" on entry; clicks here play buttonSound through this
		// object's own audio source.
		Destroy(GameObject.FindGameObjectWithTag("Sound"));
		
		
	}
	
	void Start()
	{
		missionLable = Main_Menu.missionAlter;
		
	}
	void Update()
	{
	}
	
	void OnGUI()
	{
		scale.x = Screen.width / originalWidth; // calculate hor scale
		scale.y = Screen.height / originalHeight ; // calculate vert scale
		scale.z = 1;
		var svMat = GUI.matrix; // save current matrix
		// substitute matrix - only scale is altered from standard
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		
		
		// Centre is worked from a 506-wide span: (1024-506)/2 = 259, while the texture is drawn
		// 526 wide from there.
		GUI.DrawTexture(new Rect((originalWidth-506)/2,75,526,75), selectTexture);

		
		
		if(GUI.Button(new Rect(10, 620, 124, 95), "",backButton))
		{
			if(PlayerPrefs.GetInt("FX")==0)
			audio.PlayOneShot(buttonSound);

			Application.LoadLevel("mainmenu");
		}
		
		if(Main_Menu.missionAlter>1)
		{
			if(GUI.Button(new Rect(50, 310, 84, 104 ),"", previous))
			{
				if(PlayerPrefs.GetInt("FX")==0)
				audio.PlayOneShot(buttonSound);


				Loader();
				// The button appears only above position 1, so after this step the position stays
				// at 1 or more.
				if(Main_Menu.missionAlter>0 )Main_Menu.missionAlter--;
				
				AlertMission();
				
			}
		}
		
		if(Main_Menu.missionAlter<Main_Menu.TOTALMISSIONS)
		{
			// Shown only below TOTALMISSIONS, so pressing at position 7 gives 8, and no next
			// button is drawn at 8.
			if(GUI.Button(new Rect(originalWidth-150, 310, 84, 104),"", next) && Main_Menu.missionAlter>0)
			{
				if(PlayerPrefs.GetInt("FX")==0)
				audio.PlayOneShot(buttonSound);


				Loader();
				if(Main_Menu.missionAlter>0 && Main_Menu.missionAlter<Main_Menu.TOTALMISSIONS )
					Main_Menu.missionAlter++;
				
				
				AlertMission();
				
				
			}
		}
		
		// Writes the current position under "Mission" on every GUI event, not only when it
		// changes.
		PlayerPrefs.SetInt("Mission",Main_Menu.missionAlter);
		
		
		// Positions 1 to 8 each pick one fixed description; any other value draws no label.
		if(missionLable==1)GUI.Label(new Rect(70, (originalHeight/2)+105, 800,100), "Dangers jungle enemies occupies\n", textstyle);
		else if(missionLable==2)GUI.Label(new Rect(70, (originalHeight/2)+105, 800,100), "Water boat Mission and boat Eneimes ", textstyle);
		else if(missionLable==3)GUI.Label(new Rect(70, (originalHeight/2)+105, 800,100), "Jungle enemy camp with storm defeat them all", textstyle);
		else if(missionLable==4)GUI.Label(new Rect(70, (originalHeight/2)+105, 800,100), "Dangers area enemy and You are lone shooter", textstyle);
		else if(missionLable==5)GUI.Label(new Rect(70, (originalHeight/2)+105, 800,100), "Camp mission and challanging Enemies", textstyle);
		else if(missionLable==6)GUI.Label(new Rect(70, (originalHeight/2)+105, 800,100), "Weather Environment and challanging Enemies", textstyle);
		else if(missionLable==7)GUI.Label(new Rect(70, (originalHeight/2)+105, 800,100), "Water war in lake hitting", textstyle);
		else if(missionLable==8)GUI.Label(new Rect(70, (originalHeight/2)+105, 800,100), "Enemy attack in boat defend it alone", textstyle);
		
		LockedAndUnlockedMissions();
		
		if(isLableShown)
		{
			// Centred in the reference space: (1024-550)/2 = 237 across and (768-150)/2 = 309
			// down.
			GUI.DrawTexture(new Rect((originalWidth-550)/2,(originalHeight-150)/2,550,150),bgLockedLabel);
			GUI.Label(new Rect((originalWidth-550)/2,(originalHeight-150)/2,550,150), "Clear Previous Mission!", lockedLabel);
		}
		GUI.matrix = svMat; 
		
		
	}
	
	void LockedAndUnlockedMissions()
	{
		
		// Each mission's gate key is built from the mission number at the previous carousel
		// position plus TOTAL_LEVELS. Example with TOTAL_LEVELS 5: position 3 holds mission 2,
		// whose gate reads "Level_5_5" because position 2 holds mission 5. Position 2 (mission 5)
		// reads "Level_1_5". Mission 1 has no gate. A stored 0 or an absent key keeps the mission
		// locked.
		int sceneNumber=Main_Menu.missionNumber;
		
		if(sceneNumber==1)
		{
			if(GUI.Button(new Rect(originalWidth-610, 610, 215, 100), "", playLevel))
			{
				 if(PlayerPrefs.GetInt("FX")==0)
					audio.PlayOneShot(buttonSound);
				 LevelLoadOfSelectedMission();
			}
			
		}
		else if(sceneNumber==2)
		{
			if(PlayerPrefs.GetInt("Level_5_"+Main_Menu.TOTAL_LEVELS)==0)
			{
				// The locked button sits at a different rect from the play button; a click only
				// shows the notice and loads nothing.
				if(GUI.Button(new Rect(originalWidth-210, 590, 135, 140), "", lockedTexture))
					StartCoroutine(Wait());
			}
			else 
			{
				if(GUI.Button(new Rect(originalWidth-610, 610, 215, 100), "", playLevel))
				{
					 if(PlayerPrefs.GetInt("FX")==0)
						audio.PlayOneShot(buttonSound);
					 LevelLoadOfSelectedMission();
				}
			}
			
		}
		else if(sceneNumber==3)
		{
			if(PlayerPrefs.GetInt("Level_6_"+Main_Menu.TOTAL_LEVELS)==0)
			{
				if(GUI.Button(new Rect(originalWidth-210, 590, 135, 140), "", lockedTexture))
				StartCoroutine(Wait());
			}
			else 
			{
				if(GUI.Button(new Rect(originalWidth-610, 610, 215, 100), "", playLevel))
				{
					 if(PlayerPrefs.GetInt("FX")==0)
					audio.PlayOneShot(buttonSound);
					 LevelLoadOfSelectedMission();
				}
			}
		}
		else if(sceneNumber==4)
		{
			if(PlayerPrefs.GetInt("Level_7_"+Main_Menu.TOTAL_LEVELS)==0)
			{
				if(GUI.Button(new Rect(originalWidth-210, 590, 135, 140), "", lockedTexture))
				StartCoroutine(Wait());
			}
			else 
			{
				if(GUI.Button(new Rect(originalWidth-610, 610, 215, 100), "", playLevel))
				{
					 if(PlayerPrefs.GetInt("FX")==0)
					audio.PlayOneShot(buttonSound);
					LevelLoadOfSelectedMission();
				}
			}
		}
		else if(sceneNumber==5)
		{
			if(PlayerPrefs.GetInt("Level_1_"+Main_Menu.TOTAL_LEVELS)==0)
			{
				if(GUI.Button(new Rect(originalWidth-210, 590, 135, 140), "", lockedTexture))
				StartCoroutine(Wait());
			}
			else 
			{
				if(GUI.Button(new Rect(originalWidth-610, 610, 215, 100), "", playLevel))
				{
					 if(PlayerPrefs.GetInt("FX")==0)
					audio.PlayOneShot(buttonSound);
					 LevelLoadOfSelectedMission();
				}
			}
			
		}
		else if(sceneNumber==6)
		{
			if(PlayerPrefs.GetInt("Level_2_"+Main_Menu.TOTAL_LEVELS)==0)
			{
				if(GUI.Button(new Rect(originalWidth-210, 590, 135, 140), "", lockedTexture))
				StartCoroutine(Wait());
			}
			else 
			{
				if(GUI.Button(new Rect(originalWidth-610, 610, 215, 100), "", playLevel))
				{
					 if(PlayerPrefs.GetInt("FX")==0)
					audio.PlayOneShot(buttonSound);
					LevelLoadOfSelectedMission();
				}
			}
		}
		else if(sceneNumber==7)
		{
			if(PlayerPrefs.GetInt("Level_3_"+Main_Menu.TOTAL_LEVELS)==0)
			{
				if(GUI.Button(new Rect(originalWidth-210, 590, 135, 140), "", lockedTexture))
				StartCoroutine(Wait());
			}
			else 
			{
				if(GUI.Button(new Rect(originalWidth-610, 610, 215, 100), "", playLevel))
				{
					 if(PlayerPrefs.GetInt("FX")==0)
					audio.PlayOneShot(buttonSound);
					 LevelLoadOfSelectedMission();
				}
			}
		}
		else if(sceneNumber==8)
		{
			if(PlayerPrefs.GetInt("Level_4_"+Main_Menu.TOTAL_LEVELS)==0)
			{
				if(GUI.Button(new Rect(originalWidth-210, 590, 135, 140), "", lockedTexture))
				StartCoroutine(Wait());
			}

			else 
			{
				if(GUI.Button(new Rect(originalWidth-610, 610, 215, 100), "", playLevel))
				{
					 if(PlayerPrefs.GetInt("FX")==0)
					audio.PlayOneShot(buttonSound);
					LevelLoadOfSelectedMission();
				}
			}
		}

	}

	void LevelLoadOfSelectedMission()
	{
		
		// SkyBoxChange reads this key at Start to pick its sky and fog.
		PlayerPrefs.SetInt("SelectMission", Main_Menu.missionNumber);
		Loader();
		Application.LoadLevel("L"+Main_Menu.missionNumber);
	}
	
	
	/// <summary>
	/// Shows the small handheld activity indicator before a scene load.
	/// </summary>
	void Loader()
	{
		
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Small);
		Handheld.StartActivityIndicator();
	}
	
	/// <summary>
	/// Maps carousel position to mission number (1 to 1, 2 to 5, 3 to 2, 4 to 6, 5 to 3, 6 to 7, 7
	/// to 4, 8 to 8), then loads that mission's "M" scene. Any other position changes nothing and
	/// loads nothing.
	/// </summary>
	void AlertMission()
	{
		if(Main_Menu.missionAlter==1)
		{
			Main_Menu.missionNumber = 1;
			Application.LoadLevel("M"+Main_Menu.missionNumber);
		}
		else if(Main_Menu.missionAlter==2)
		{
			Main_Menu.missionNumber = 5;
			Application.LoadLevel("M"+Main_Menu.missionNumber);
		}
		else if(Main_Menu.missionAlter==3)
		{
			Main_Menu.missionNumber = 2;
			Application.LoadLevel("M"+Main_Menu.missionNumber);
		}
		else if(Main_Menu.missionAlter==4)
		{
			Main_Menu.missionNumber = 6;
			Application.LoadLevel("M"+Main_Menu.missionNumber);
		}
		else if(Main_Menu.missionAlter==5)
		{
			Main_Menu.missionNumber = 3;
			Application.LoadLevel("M"+Main_Menu.missionNumber);
		}
		else if(Main_Menu.missionAlter==6)
		{
			Main_Menu.missionNumber = 7;
			Application.LoadLevel("M"+Main_Menu.missionNumber);
		}
		else if(Main_Menu.missionAlter==7)
		{
			Main_Menu.missionNumber = 4;
			Application.LoadLevel("M"+Main_Menu.missionNumber);
		}
		else if(Main_Menu.missionAlter==8)
		{
			Main_Menu.missionNumber = 8;
			Application.LoadLevel("M"+Main_Menu.missionNumber);
		}
		
		
	}
	
	
	/// <summary>
	/// Sets the notice flag, waits two seconds of scaled game time, then clears it; OnGUI draws the
	/// notice while the flag is set.
	/// </summary>
	IEnumerator Wait()
	{
		isLableShown=true;
		yield return new WaitForSeconds(2f);
		isLableShown=false;
	}
	
	
	
}
