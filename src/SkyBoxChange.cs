/*
 * Chooses the scene's skybox material and fog at Start from the "SelectMission" PlayerPrefs value.
 */
using UnityEngine;

public class SkyBoxChange : MonoBehaviour {
	
	public Material defaultSkybox;
	public Material withoutFog_Skybox;
	public Material weatherSkybox;
	public Material nightSkybox;
	public Material sunnySkybox;
	public Material eveningSkybox;
	
	
	
	
	void Start ()
	{
		if(PlayerPrefs.GetInt("SelectMission")==1 || PlayerPrefs.GetInt("SelectMission")==2)
			RenderSettings.skybox = sunnySkybox;
		else if(PlayerPrefs.GetInt("SelectMission")==3)
			RenderSettings.skybox = weatherSkybox;
		else if(PlayerPrefs.GetInt("SelectMission")==4)
			RenderSettings.skybox = nightSkybox;
		else if(PlayerPrefs.GetInt("SelectMission")==5)
			RenderSettings.skybox = eveningSkybox;
		else if(PlayerPrefs.GetInt("SelectMission")==8)
			RenderSettings.skybox = withoutFog_Skybox;
		else 
			RenderSettings.skybox = defaultSkybox;


		// Fog is on only for missions 6 and 7, which use the default skybox above; mission 8 and
		// unset values get no fog.
		if(PlayerPrefs.GetInt("SelectMission")>5 && PlayerPrefs.GetInt("SelectMission")<8)
			RenderSettings.fog = true;
		else 
			RenderSettings.fog = false;
		
	}
	
	void Update ()
	{
	}

}
