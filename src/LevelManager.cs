/*
 * Runs one scene of a shooting game in one of four modes picked by static flags that are already
 * set when the scene loads: a timed challenge with levels and target scores, arcade and
 * single-ball modes that end when the static ball count reaches zero, and a 60-second time attack.
 * Start hides every panel and then shows only the active mode's panels. Update shows the scores
 * kept in PlayerPrefs and the static shot and goal counts, runs the timers, and opens the end
 * panels once per game. The button handlers start the next challenge level or go back to the menu.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

/// <summary>
/// Makes sure an AudioSource is present, so the GetComponent call in Start finds one for the
/// whistle.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class LevelManager : MonoBehaviour {
	
	//Challange Mode
	public int level;
	public int levelstart;
	public int hedefskor;
	public int skorun;

	//Common
	public float time;
	public Text text;
	public Text sutsayisitext;
	public Text golsayisitext;
	public Text basarioranitext;

	//Challange Text
	public Text leveltext;
	public Text hedeftext;
	public Text skortext;

	//Other Mode Text
	public Text topsayisi;
	public Text arcadepuantext;
	public Text tameattacktext;
	public Text tektoptext;

	//Challange End Text
	public Text basarioranitext2;
	public Text golsayisitext2;
	public Text sutsayisitext2;
	public Text targetscore2text;
	public Text score2text;
	public Text leveltext2;
	public Text skortext2;

	//Other End Text
	public Text zaman;
	public Text tektoptopsaytext;
	public Text tektoppuantext;
	public Text yeniscoretext;

	//Bool
	public bool oyunbitti = false;
	public bool kazandin = false;
	/// <summary>
	/// Start never sets this, and only nextlevelbutton turns it on, so the challenge timer waits
	/// until that button is pressed.
	/// </summary>
	public bool oyunaktif = false;
	/// <summary>
	/// Static mode flags outlive scene loads, and in this class only menubuton clears them. Start
	/// tests each flag on its own, so if several were set, several modes' panels would show.
	/// </summary>
	public static bool challenge = false;
	public static bool arcade = false;
	public static bool timeattack = false;
	public static bool tektop = false;

	public int genelPuan;
	public int genelPuan2;

	/// <summary>
	/// Static, so other scripts can change these counts without a reference to this component.
	/// Start sets both back to zero.
	/// </summary>
	public static int sutSayisi;
	public static int golSayisi;
	public static int basariorani;

	//GameObject
	public GameObject sutsayisiObj;
	public GameObject golsayisiObj;
	public GameObject basarioraniObj;
	public GameObject kaleciLevelObj;
	public GameObject zamanObj;
	public GameObject leveltextObj;
	public GameObject hedeftextObj;
	public GameObject skortextObj;
	public GameObject canvaschallange;
	public GameObject canvasarcade;
	public GameObject canvaszaman;
	public GameObject canvastektop;
	public GameObject canvastopsayisi;
	public GameObject canvasarcadepuan;
	public GameObject canvastimeattackpuan;
	public GameObject canvastektoppuan;
	public GameObject challangegenelgorunum;
	public GameObject menu2;
	public GameObject failbildir;
	/// <summary>
	/// Ball count. Start sets it to 10 for arcade and 1 for single-ball mode, and nothing in this
	/// class lowers it.
	/// </summary>
	public static int top;

	//Audio
	public AudioClip duduk;
	/// <summary>
	/// Set in Start and used for every end-of-game whistle.
	/// </summary>
	private AudioSource audio;

	// Use this for initialization
	void Start () {

		audio = GetComponent<AudioSource>();

		//Puanlar
		PlayerPrefs.SetInt("TimePuan", 0);
		PlayerPrefs.SetInt("ArcadePuan", 0);
		PlayerPrefs.SetInt("TekTopPuan", 0);

		//Base Scene
		sutsayisiObj.SetActive(false);
		golsayisiObj.SetActive(false);
		basarioraniObj.SetActive(false);
		kaleciLevelObj.SetActive(false);
		zamanObj.SetActive(false);
		leveltextObj.SetActive(false);
		hedeftextObj.SetActive(false);
		skortextObj.SetActive(false);
		canvaschallange.SetActive(false);
		canvasarcade.SetActive(false);
		canvaszaman.SetActive(false);
		canvastektop.SetActive(false);
		canvastopsayisi.SetActive(false);
		canvasarcadepuan.SetActive(false);
		canvastektoppuan.SetActive(false);
		challangegenelgorunum.SetActive(false);
		menu2.SetActive(false);
		failbildir.SetActive(false);
		canvastimeattackpuan.SetActive(false);

		//Base Sut and Goal
		sutSayisi = 0;
		golSayisi = 0;

		//Mode detect
		if(challenge){
			challangegenelgorunum.SetActive(true);
			zamanObj.SetActive(true);
			kazandin = false;
			oyunbitti = false;
			//Challange Load
			level = PlayerPrefs.GetInt("Level");
			levelstart = PlayerPrefs.GetInt("Level");
			hedefskor = PlayerPrefs.GetInt("HedefSkor");
			skorun = PlayerPrefs.GetInt("Skorun");
			genelPuan = PlayerPrefs.GetInt("GenelPuan");
			time = 60;
			//Genel ekran misi
			leveltextObj.SetActive(true);
			hedeftextObj.SetActive(true);
			skortextObj.SetActive(true);
			canvaschallange.SetActive(true);
			canvasarcade.SetActive(false);
			canvaszaman.SetActive(false);
			canvastektop.SetActive(false);
			// On a first run the target is stored as 100, but the hedefskor field stays at 0 until
			// Update reads it back.
			if(hedefskor == 0){
				PlayerPrefs.SetInt("HedefSkor", 100);
			}
		}

		if(arcade){
			top = 10;
			oyunbitti = false;
			canvaschallange.SetActive(false);
			canvasarcade.SetActive(true);
			canvaszaman.SetActive(false);
			canvastektop.SetActive(false);
			canvastopsayisi.SetActive(true);
			canvasarcadepuan.SetActive(true);
		}

		if(timeattack){
			time = 60;
			zamanObj.SetActive(true);
			oyunbitti = false;
			canvaschallange.SetActive(false);
			canvasarcade.SetActive(false);
			canvaszaman.SetActive(true);
			canvastektop.SetActive(false);
			canvastimeattackpuan.SetActive(true);
		}

		if(tektop){
			top = 1;
			oyunbitti = false;
			canvaschallange.SetActive(false);
			canvasarcade.SetActive(false);
			canvaszaman.SetActive(false);
			canvastektop.SetActive(true);
			canvastektoppuan.SetActive(true);
		}
	}
	
	// Update is called once per frame
	void Update () {

		//Genel tüm modlarda	
		genelPuan2 = PlayerPrefs.GetInt("GenelPuan");
		int arcadepuan = PlayerPrefs.GetInt("ArcadePuan");
		int timepuan = PlayerPrefs.GetInt("TimePuan");
		int tektoppuan = PlayerPrefs.GetInt("TekTopPuan");
		arcadepuantext.text = string.Empty+arcadepuan;
		tameattacktext.text = string.Empty+timepuan;
		tektoptext.text = string.Empty+tektoppuan;
		tektoppuantext.text = string.Empty+tektoppuan;
		sutsayisitext.text = string.Empty+sutSayisi;
		sutsayisitext2.text = string.Empty+sutSayisi;
		golsayisitext.text = string.Empty+golSayisi;
		golsayisitext2.text = string.Empty+golSayisi;
		tektoptopsaytext.text = string.Empty+top;
		yeniscoretext.text = string.Empty + genelPuan2;
		//Oranı bulma
		if(sutSayisi > 0){
			// The division is done in integers before the value becomes decimal. For example, 3
			// goals from 7 shots gives 300/7 = 42, not 42.86. With no shots, the texts keep their
			// previous value.
			decimal basarioran = (golSayisi*100/sutSayisi);
			basarioranitext.text = string.Empty+basarioran;
			basarioranitext2.text = string.Empty+basarioran;
		}
		//Challange Mode
		if(challenge){
			if(!oyunbitti && oyunaktif){
				time -= Time.deltaTime;
			}
		
			text.text = string.Empty+(int)time;
			// Resetting time to 60 right away means this branch runs once per expiry, and
			// oyunbitti then stops the countdown.
			if(time <= 0){
				audio.PlayOneShot(duduk, 0.7f);
				oyunbitti = true;
				canvaschallange.SetActive(false);
				challangegenelgorunum.SetActive(true);
				time = 60;
				// Winning moves the stored level and target on, but Skorun carries over. For
				// example, level 3 with target 300 and score 320 becomes level 4 with target 400.
				if(skorun >= hedefskor){
					PlayerPrefs.SetInt("Level", level+1);
					PlayerPrefs.SetInt("HedefSkor", hedefskor+100);
					leveltextObj.SetActive(true);
					hedeftextObj.SetActive(true);
					skortextObj.SetActive(true);
					kazandin = true;
				}else if(!kazandin){
					if(level>5 && level <10){
						PlayerPrefs.SetInt("Level",5);
						PlayerPrefs.SetInt("HedefSkor", 500);
						PlayerPrefs.SetInt("Skorun", 300);
					}
					if(level>10 && level <15){
						PlayerPrefs.SetInt("Level",10);
						PlayerPrefs.SetInt("HedefSkor", 1000);
						PlayerPrefs.SetInt("Skorun", 800);
					}
					if(level>15 && level <20){
						PlayerPrefs.SetInt("Level",15);
						PlayerPrefs.SetInt("HedefSkor", 1500);
						PlayerPrefs.SetInt("Skorun", 1300);
					}
					if(level>20 && level <25){
						PlayerPrefs.SetInt("Level",20);
						PlayerPrefs.SetInt("HedefSkor", 2000);
						PlayerPrefs.SetInt("Skorun", 1800);
					}
					if(level>25 && level <30){
						PlayerPrefs.SetInt("Level",25);
						PlayerPrefs.SetInt("HedefSkor", 2500);
						PlayerPrefs.SetInt("Skorun", 2300);
					}
					if(level>30 && level <35){
						PlayerPrefs.SetInt("Level",30);
						PlayerPrefs.SetInt("HedefSkor", 3000);
						PlayerPrefs.SetInt("Skorun", 2800);
					}
					failbildir.SetActive(true);
				}
			}
			// These are read back every frame, so the writes above reach the fields and texts at
			// once. This is also how a target of 100 stored on a first run shows up.
			skorun = PlayerPrefs.GetInt("Skorun");
			level = PlayerPrefs.GetInt("Level");
			hedefskor = PlayerPrefs.GetInt("HedefSkor");
			leveltext.text = string.Empty+level;
			leveltext2.text = string.Empty+level;
			hedeftext.text = string.Empty+hedefskor;
			skortext.text = string.Empty+skorun;
			skortext2.text = string.Empty+skorun;
			score2text.text = string.Empty+skorun;
			targetscore2text.text = string.Empty+hedefskor;
		}
		//Arcade Mode
		if(arcade){
			topsayisi.text = string.Empty+top;
			// Ends when the 10 balls set in Start run out at zero, as single-ball mode does.
			if(top <= 0 && !oyunbitti){
				audio.PlayOneShot(duduk, 0.7f);
				oyunbitti = true;
				sutsayisiObj.SetActive(true);
				golsayisiObj.SetActive(true);
				basarioraniObj.SetActive(true);
				kaleciLevelObj.SetActive(true);
				menu2.SetActive(true);
			}
		}

		//Time Attack Mode
		if(timeattack){
			// Unlike the challenge timer, this one runs without oyunaktif.
			if(!oyunbitti){
				time -= Time.deltaTime;
			}
			text.text = string.Empty+(int)time;
			zaman.text = string.Empty+(int)time;
			// After expiry, time goes back to 60 while oyunbitti stays true, so the countdown
			// stops and this branch does not fire again. The inner test is always true here.
			if(time <= 0){
				oyunbitti = true;
				audio.PlayOneShot(duduk, 0.7f);
				if(time <= 0 && oyunbitti){
					sutsayisiObj.SetActive(true);
					golsayisiObj.SetActive(true);
					basarioraniObj.SetActive(true);
					kaleciLevelObj.SetActive(true);
					time = 60;
					menu2.SetActive(true);
				}
			}
			// skortext2 is also written by the challenge block. In this mode it shows TimePuan.
			skortext2.text = string.Empty+PlayerPrefs.GetInt("TimePuan");
		}
		//Tek Top Mode
		if(tektop){
			// The remaining-ball text for this mode is updated with the other shared texts at the
			// top of Update.
			if(top <= 0 && !oyunbitti){
				audio.PlayOneShot(duduk, 0.7f);
				sutsayisiObj.SetActive(true);
				golsayisiObj.SetActive(true);
				basarioraniObj.SetActive(true);
				kaleciLevelObj.SetActive(true);
				oyunbitti = true;
				menu2.SetActive(true);
			}
		}
	}
	//Challange Mode Buttons
	public void chalanngekapamabutonu(){
		challangegenelgorunum.SetActive(false);
	}
	/// <summary>
	/// Reloads level, target and score from PlayerPrefs, which the expiry branch in Update has
	/// already moved forward or rolled back. The same values then drive the next 60-second round.
	/// </summary>
	public void nextlevelbutton(){
		challangegenelgorunum.SetActive(false);
		oyunaktif = true;
		zamanObj.SetActive(true);
		kazandin = false;
		oyunbitti = false;
		//Challange Load
		level = PlayerPrefs.GetInt("Level");
		levelstart = PlayerPrefs.GetInt("Level");
		hedefskor = PlayerPrefs.GetInt("HedefSkor");
		skorun = PlayerPrefs.GetInt("Skorun");
		genelPuan = PlayerPrefs.GetInt("GenelPuan");
		time = 60;
		//Genel ekran misi
		leveltextObj.SetActive(true);
		hedeftextObj.SetActive(true);
		skortextObj.SetActive(true);
		canvaschallange.SetActive(true);
		canvasarcade.SetActive(false);
		canvaszaman.SetActive(false);
		canvastektop.SetActive(false);
		failbildir.SetActive(false);
		// Both counts are reset, as in Start, so the success rate is this level's.
		sutSayisi = 0;
		golSayisi = 0;
	}

	/// <summary>
	/// Clears the static mode flags because they outlive this scene. The next scene's Start
	/// therefore starts no mode unless a flag is set again.
	/// </summary>
	public void menubuton(){
		Application.LoadLevel("Menu");
		PlayerPrefs.SetInt("TimePuan", 0);
		PlayerPrefs.SetInt("ArcadePuan", 0);
		PlayerPrefs.SetInt("TekTopPuan", 0);
		//Base Scene
		sutsayisiObj.SetActive(false);
		golsayisiObj.SetActive(false);
		basarioraniObj.SetActive(false);
		kaleciLevelObj.SetActive(false);
		zamanObj.SetActive(false);
		leveltextObj.SetActive(false);
		hedeftextObj.SetActive(false);
		skortextObj.SetActive(false);
		canvaschallange.SetActive(false);
		canvasarcade.SetActive(false);
		canvaszaman.SetActive(false);
		canvastektop.SetActive(false);
		canvastopsayisi.SetActive(false);
		canvasarcadepuan.SetActive(false);
		canvastektoppuan.SetActive(false);
		challangegenelgorunum.SetActive(false);
		menu2.SetActive(false);
		failbildir.SetActive(false);
		challenge = false;
		arcade = false;
		tektop = false;
		timeattack = false;
	}

}
