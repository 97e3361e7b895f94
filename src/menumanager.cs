/*
 * Main menu that, every frame, shows the saved "GenelPuan" integer as text and, per button, sets
 * one static LevelManager mode flag before loading the "2.ShootWall" scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class menumanager : MonoBehaviour {

	private int para;
	public Text paratext;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		para = PlayerPrefs.GetInt ("GenelPuan");
		paratext.text = "" + para;

}
	
	public void challange ()
	{
	
		// The static flag survives the scene load; no handler here clears flags.
		LevelManager.challenge = true;
		Application.LoadLevel("2.ShootWall");
		
	}
	public void arcade ()
	{
	
		LevelManager.arcade = true;
		Application.LoadLevel("2.ShootWall");
		
	}
	
	public void zaman ()
	{
	
		LevelManager.timeattack = true;
		Application.LoadLevel("2.ShootWall");
		
	}
	
	public void tektop()
	{
		LevelManager.tektop = true;
		Application.LoadLevel("2.ShootWall");
	}
}
