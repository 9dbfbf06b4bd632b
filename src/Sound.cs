using UnityEngine;

public class Sound : MonoBehaviour
{
	public AudioClip backGround;
	public AudioClip buttonSound;
	
	void Start()
	{
		Set_BackGround();
	}
	
	// Music value 0 means music is on: the background then plays in a loop.
	void Set_BackGround()
	{
		if(PlayerPrefs.GetInt("Music")==0)
		{
			audio.clip = backGround;
			audio.loop = true;
			audio.Play();
		}
	}
	
	void Stop_Background()
	{
		audio.Stop();
	}
	
	// FX value 0 means effects are on.
	void Play_FxSound()
	{
		if(PlayerPrefs.GetInt("FX")==0)
			audio.PlayOneShot(buttonSound);
	}
}
