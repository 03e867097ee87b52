/*
 * A level-selection screen built from three mode images (ship, train, jeep) and three panels that
 * each hold ten level buttons. Start shows the mode images, hides the panels, and deactivates
 * objects according to saved progress counts. Pressing a mode image opens its panel and sets
 * checkback, and releasing a level button stores the level number in levelselected and loads that
 * mode's scene. Escape and the back buttons use checkback to decide between closing the open panel
 * and loading scene 1. Each button is handled by a down/up pair: down enlarges the image, and up
 * restores its size and then acts.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour {
	public Image shipimg;
	public Image trainimg;
	public Image jeepimg;
	public Image bcks;
	public Image bckt;
	public Image bckv;
	public GameObject shippanel;
	public GameObject trainpanel;
	public GameObject jeeppanel;
	public Image shiplevel1;
	public Image shiplevel2;
	public Image shiplevel3;
	public Image shiplevel4;
	public Image shiplevel5;
	public Image shiplevel6;
	public Image shiplevel7;
	public Image shiplevel8;
	public Image shiplevel9;
	public Image shiplevel10;
	public Image trainlevel1;
	public Image trainlevel2;
	public Image trainlevel3;
	public Image trainlevel4;
	public Image trainlevel5;
	public Image trainlevel6;
	public Image trainlevel7;
	public Image trainlevel8;
	public Image trainlevel9;
	public Image trainlevel10;
	public Image vehiclelevel1;
	public Image vehiclelevel2;
	public Image vehiclelevel3;
	public Image vehiclelevel4;
	public Image vehiclelevel5;
	public Image vehiclelevel6;
	public Image vehiclelevel7;
	public Image vehiclelevel8;
	public Image vehiclelevel9;
	public Image vehiclelevel10;
	/// <summary>
	/// Static, so the value assigned just before Application.LoadLevel is still there after the
	/// scene change. It takes values 1 to 10 from the level handlers, and trainup also sets it to
	/// 1.
	/// </summary>
	public static int levelselected;
	/// <summary>
	/// s2 to s10 are checked against the saved "navy" count in Start. sN is deactivated when that
	/// count is at least N-1.
	/// </summary>
	public GameObject s2;
	public GameObject s3;
	public GameObject s4;
	public GameObject s5; 
	public GameObject s6;
	public GameObject s7;
	public GameObject s8;
	public GameObject s9; 
	public GameObject s10;
	/// <summary>
	/// n2 to n10 are checked in the same way against the saved "train" count.
	/// </summary>
	public GameObject n2;
	public GameObject n3;
	public GameObject n4;
	public GameObject n5;
	public GameObject n6;
	public GameObject n7;
	public GameObject n8;
	public GameObject n9;
	public GameObject n10;
	/// <summary>
	/// j2 to j10 are checked in the same way against the saved "jeep" count.
	/// </summary>
	public GameObject j2;
	public GameObject j3;
	public GameObject j4;
	public GameObject j5;
	public GameObject j6;
	public GameObject j7;
	public GameObject j8;
	public GameObject j9;
	public GameObject j10;
	/// <summary>
	/// Set to 0 while the three mode images are shown and to 1 while a mode panel is open. Only
	/// shipup, trainup and jeepup set it to 1. backup and the first Escape branch set it back to 0.
	/// </summary>
	int checkback;
		
		void Start(){
		// This overwrites whatever EnviName a previous visit stored, so the value becomes a mode
		// name only after one of the mode down handlers runs again.
		PlayerPrefs.SetString ("EnviName","DEFAULT");
		print (PlayerPrefs.GetString("EnviName"));
		shipimg.gameObject.SetActive (true);
		trainimg.gameObject.SetActive (true);
		jeepimg.gameObject.SetActive (true);
		shippanel.SetActive (false);
		trainpanel.SetActive (false);
		jeeppanel.SetActive (false);
				
		// PlayerPrefs.GetInt returns 0 for a missing key, so a fresh save deactivates nothing. A
		// count of k deactivates j2 up to j(k+1). For example, jeep = 3 deactivates j2, j3 and j4
		// and leaves j5 to j10 as they are in the scene, and any count of 9 or more deactivates
		// all nine.
		if(PlayerPrefs.GetInt("jeep")>=1){
			j2.SetActive (false);
		}
		if(PlayerPrefs.GetInt("jeep")>=2){
			j3.SetActive (false);
		}
		if(PlayerPrefs.GetInt("jeep")>=3){
			j4.SetActive (false); 
		}
		if(PlayerPrefs.GetInt("jeep")>=4){
			j5.SetActive (false);
		}
		if(PlayerPrefs.GetInt("jeep")>=5){
			j6.SetActive (false);
		}
		if(PlayerPrefs.GetInt("jeep")>=6){
			j7.SetActive (false); 
		}
		if(PlayerPrefs.GetInt("jeep")>=7){
			j8.SetActive (false);
		}
		if(PlayerPrefs.GetInt("jeep")>=8){
			j9.SetActive (false);
		}
		if(PlayerPrefs.GetInt("jeep")>=9){
			j10.SetActive (false);
		}
			
		// Same threshold chain as above, applied to the "navy" count and the s objects.
		if(PlayerPrefs.GetInt("navy")>=1){
			s2.SetActive (false);
		}
		if(PlayerPrefs.GetInt("navy")>=2){
			s3.SetActive (false);
		}
		if(PlayerPrefs.GetInt("navy")>=3){
			s4.SetActive (false);
		}
		if(PlayerPrefs.GetInt("navy")>=4){
			s5.SetActive (false);
		}
		if(PlayerPrefs.GetInt("navy")>=5){
			s6.SetActive (false);
		}
		if(PlayerPrefs.GetInt("navy")>=6){
			s7.SetActive (false);
		}
		if(PlayerPrefs.GetInt("navy")>=7){
			s8.SetActive (false);
		}
		if(PlayerPrefs.GetInt("navy")>=8){
			s9.SetActive (false);
		}
		if(PlayerPrefs.GetInt("navy")>=9){
			s10.SetActive (false);
		}
			
		// Same threshold chain again, applied to the "train" count and the n objects.
		if(PlayerPrefs.GetInt("train")>=1){
			n2.SetActive (false);
		}
		if(PlayerPrefs.GetInt("train")>=2){
			n3.SetActive (false);
		}
		if(PlayerPrefs.GetInt("train")>=3){
			n4.SetActive (false);
		}
		if(PlayerPrefs.GetInt("train")>=4){
			n5.SetActive (false);
		}
		if(PlayerPrefs.GetInt("train")>=5){
			n6.SetActive (false);
		}
		if(PlayerPrefs.GetInt("train")>=6){
			n7.SetActive (false);
		}
		if(PlayerPrefs.GetInt("train")>=7){
			n8.SetActive (false);
		}
		if(PlayerPrefs.GetInt("train")>=8){
			n9.SetActive (false);
		}
		if(PlayerPrefs.GetInt("train")>=9){
			n10.SetActive (false);
		}
	}
		/// <summary>
		/// The two branches are exclusive within one frame. An Escape press that closes a panel
		/// resets checkback but does not also trigger the scene load; a second press is needed for
		/// that.
		/// </summary>
		void Update(){
		if(Input.GetKeyDown(KeyCode.Escape) && checkback>0){
			Debug.Log("checkback = "+checkback);
			// This reset mirrors the one in backup, so both must be changed together to keep
			// Escape and the back buttons consistent.
			shipimg.gameObject.SetActive (true);
			trainimg.gameObject.SetActive (true);
			jeepimg.gameObject.SetActive (true);
			shippanel.SetActive (false);
			trainpanel.SetActive (false);
			jeeppanel.SetActive (false);
			checkback=0;
		}
		else if(Input.GetKeyDown(KeyCode.Escape) && checkback==0){
			
			Debug.Log("backing to level1");
			// Loads build index 1, leaving this screen entirely.
			Application.LoadLevel(1);
		}
		}
	/// <summary>
	/// All three back images are resized together, so whichever one is visible shows the pressed
	/// state.
	/// </summary>
	public void backdown(){
		// Pressed size is 275x83. backup restores all three to 267x75.
		bcks.rectTransform.sizeDelta = new Vector2 (275,83);
		bckt.rectTransform.sizeDelta = new Vector2 (275,83);
		bckv.rectTransform.sizeDelta = new Vector2 (275,83);
	}
	/// <summary>
	/// Undoes backdown and returns to the mode images with every panel hidden, the same state Start
	/// sets up.
	/// </summary>
	public void backup(){
		bcks.rectTransform.sizeDelta = new Vector2 (267,75);
		bckt.rectTransform.sizeDelta = new Vector2 (267,75);
		bckv.rectTransform.sizeDelta = new Vector2 (267,75);
		shipimg.gameObject.SetActive (true);
		trainimg.gameObject.SetActive (true);
		jeepimg.gameObject.SetActive (true);
		shippanel.SetActive (false);
		trainpanel.SetActive (false);
		jeeppanel.SetActive (false);
		checkback=0;
	}
	/// <summary>
	/// Writes EnviName on press rather than on release. Mode images grow to 400x500 while held.
	/// </summary>
	public void shipdown(){
		shipimg.rectTransform.sizeDelta = new Vector2 (400,500);
		PlayerPrefs.SetString("EnviName","SHIP");
		}
	/// <summary>
	/// Restores the 371x482 size before hiding the image, so the image is back at normal size when
	/// backup or Escape shows it again. It then switches to the ship panel and hides the banner
	/// through the static GoogleMobileAdsDemoScript.HideBanner.
	/// </summary>
	public void shipup(){
		checkback=1;
		shipimg.rectTransform.sizeDelta = new Vector2 (371,482);
		shipimg.gameObject.SetActive (false);
		trainimg.gameObject.SetActive (false);
		jeepimg.gameObject.SetActive (false);
		shippanel.SetActive (true);
		trainpanel.SetActive (false);
		jeeppanel.SetActive (false);
		GoogleMobileAdsDemoScript.HideBanner ();
	}
	/// <summary>
	/// Level buttons grow to 200x200 while held. The matching up handler restores the non-square
	/// 192x185.
	/// </summary>
	public void ship1down(){
		shiplevel1.rectTransform.sizeDelta = new Vector2 (200,200);
	}
	/// <summary>
	/// levelselected is assigned before the load so the scene at build index 5 starts with it set.
	/// Every ship level loads that same index and differs only in this number.
	/// </summary>
	public void ship1up(){
		shiplevel1.rectTransform.sizeDelta = new Vector2 (192,185);
		levelselected = 1;
		Application.LoadLevel (5);
	}
	public void ship2down(){
		shiplevel2.rectTransform.sizeDelta = new Vector2 (200,200);
	}
	/// <summary>
	/// Same pattern as ship1up, with level 2.
	/// </summary>
	public void ship2up(){
		shiplevel2.rectTransform.sizeDelta = new Vector2 (192,185);
		levelselected = 2;
		Application.LoadLevel (5);
	}
	public void ship3down(){
		shiplevel3.rectTransform.sizeDelta = new Vector2 (200,200);
	}
	public void ship3up(){
		shiplevel3.rectTransform.sizeDelta = new Vector2 (192,185);
		levelselected = 3;
		Application.LoadLevel (5);
	}
	public void ship4down(){
		shiplevel4.rectTransform.sizeDelta = new Vector2 (200,200);
	}
	public void ship4up(){
		shiplevel4.rectTransform.sizeDelta = new Vector2 (192,185);
		levelselected = 4;
		Application.LoadLevel (5);
	}
	public void ship5down(){
		shiplevel5.rectTransform.sizeDelta = new Vector2 (200,200);
	}
	public void ship5up(){
		shiplevel5.rectTransform.sizeDelta = new Vector2 (192,185);
		levelselected = 5;
		Application.LoadLevel (5);
	}
	public void ship6down(){
		shiplevel6.rectTransform.sizeDelta = new Vector2 (200,200);
	}
	public void ship6up(){
		shiplevel6.rectTransform.sizeDelta = new Vector2 (192,185);
		levelselected = 6;
		Application.LoadLevel (5);
	}
	public void ship7down(){
		shiplevel7.rectTransform.sizeDelta = new Vector2 (200,200);
	}
	public void ship7up(){
		shiplevel7.rectTransform.sizeDelta = new Vector2 (192,185);
		levelselected = 7;
		Application.LoadLevel (5);
	}
	public void ship8down(){
		shiplevel8.rectTransform.sizeDelta = new Vector2 (200,200);
	}
	public void ship8up(){
		shiplevel8.rectTransform.sizeDelta = new Vector2 (192,185);
		levelselected = 8;
		Application.LoadLevel (5);
	}
	public void ship9down(){
		shiplevel9.rectTransform.sizeDelta = new Vector2 (200,200);
	}
	public void ship9up(){
		shiplevel9.rectTransform.sizeDelta = new Vector2 (192,185);
		levelselected = 9;
		Application.LoadLevel (5);
	}
	public void ship10down(){
		shiplevel10.rectTransform.sizeDelta = new Vector2 (200,200);
	}
	/// <summary>
	/// Last ship level; levelselected 10 is the upper end of the range the handlers set.
	/// </summary>
	public void ship10up(){
		shiplevel10.rectTransform.sizeDelta = new Vector2 (192,185);
		levelselected = 10;
		Application.LoadLevel (5);
	}


	/// <summary>
	/// Records TRAIN as EnviName while the train image is held.
	/// </summary>
	public void traindown(){
		trainimg.rectTransform.sizeDelta = new Vector2 (400,500);
		PlayerPrefs.SetString("EnviName","TRAIN");
	}
	/// <summary>
	/// Unlike shipup and jeepup, this also sets levelselected to 1. Any train level handler then
	/// overwrites it before loading.
	/// </summary>
	public void trainup(){
		levelselected = 1;
		checkback=1;
		trainimg.rectTransform.sizeDelta = new Vector2 (371,482);
		shipimg.gameObject.SetActive (false);
		trainimg.gameObject.SetActive (false);
		jeepimg.gameObject.SetActive (false);
		shippanel.SetActive (false);
		trainpanel.SetActive (true);
		jeeppanel.SetActive (false);
		GoogleMobileAdsDemoScript.HideBanner ();
	}
	/// <summary>
	/// Same 200x200 pressed size as the ship level buttons.
	/// </summary>
	public void train1down(){
		trainlevel1.rectTransform.sizeDelta = new Vector2 (200,200);
	}
	/// <summary>
	/// Every train level loads build index 3 with its own levelselected value.
	/// </summary>
	public void train1up(){
		trainlevel1.rectTransform.sizeDelta = new Vector2 (192,185);
		levelselected = 1;
		Application.LoadLevel (3);
	}
	public void train2down(){
		trainlevel2.rectTransform.sizeDelta = new Vector2 (200,200);
	}
	/// <summary>
	/// Same pattern as train1up, with level 2.
	/// </summary>
	public void train2up(){
		trainlevel2.rectTransform.sizeDelta = new Vector2 (192,185);
		levelselected = 2;
		Application.LoadLevel (3);
	}
	public void train3down(){
		trainlevel3.rectTransform.sizeDelta = new Vector2 (200,200);
	}
	public void train3up(){
		trainlevel3.rectTransform.sizeDelta = new Vector2 (192,185);
		levelselected = 3;
		Application.LoadLevel (3);
	}
	public void train4down(){
		trainlevel4.rectTransform.sizeDelta = new Vector2 (200,200);
	}
	public void train4up(){
		trainlevel4.rectTransform.sizeDelta = new Vector2 (192,185);
		levelselected = 4;
		Application.LoadLevel (3);
	}
	public void train5down(){
		trainlevel5.rectTransform.sizeDelta = new Vector2 (200,200);
	}
	public void train5up(){
		trainlevel5.rectTransform.sizeDelta = new Vector2 (192,185);
		levelselected = 5;
		Application.LoadLevel (3);
	}
	public void train6down(){
		trainlevel6.rectTransform.sizeDelta = new Vector2 (200,200);
	}
	public void train6up(){
		trainlevel6.rectTransform.sizeDelta = new Vector2 (192,185);
		levelselected = 6;
		Application.LoadLevel (3);
	}
	public void train7down(){
		trainlevel7.rectTransform.sizeDelta = new Vector2 (200,200);
	}
	public void train7up(){
		trainlevel7.rectTransform.sizeDelta = new Vector2 (192,185);
		levelselected = 7;
		Application.LoadLevel (3);
	}
	public void train8down(){
		trainlevel8.rectTransform.sizeDelta = new Vector2 (200,200);
	}
	public void train8up(){
		trainlevel8.rectTransform.sizeDelta = new Vector2 (192,185);
		levelselected = 8;
		Application.LoadLevel (3);
	}
	public void train9down(){
		trainlevel9.rectTransform.sizeDelta = new Vector2 (200,200);
	}
	public void train9up(){
		trainlevel9.rectTransform.sizeDelta = new Vector2 (192,185);
		levelselected = 9;
		Application.LoadLevel (3);
	}
	public void train10down(){
		trainlevel10.rectTransform.sizeDelta = new Vector2 (200,200);
	}
	/// <summary>
	/// Last train level; it sets 10 and loads index 3.
	/// </summary>
	public void train10up(){
		trainlevel10.rectTransform.sizeDelta = new Vector2 (192,185);
		levelselected = 10;
		Application.LoadLevel (3);
	}


	/// <summary>
	/// The jeep mode stores HIGHWAY, not JEEP, as its EnviName.
	/// </summary>
	public void jeepdown(){
		jeepimg.rectTransform.sizeDelta = new Vector2 (400,500);
		PlayerPrefs.SetString("EnviName","HIGHWAY");
	}
	/// <summary>
	/// Opens the jeep panel, which holds the vehiclelevel buttons below, and sets checkback so
	/// Escape closes the panel before leaving the screen.
	/// </summary>
	public void jeepup(){
		checkback=1;
		jeepimg.rectTransform.sizeDelta = new Vector2 (371,482);
		shipimg.gameObject.SetActive (false);
		trainimg.gameObject.SetActive (false);
		jeepimg.gameObject.SetActive (false);
		shippanel.SetActive (false);
		trainpanel.SetActive (false);
		jeeppanel.SetActive (true);
		GoogleMobileAdsDemoScript.HideBanner ();
	}
	/// <summary>
	/// The vehiclelevel images are the level buttons of the jeep mode and use the same pressed and
	/// released sizes.
	/// </summary>
	public void vehicle1down(){
		vehiclelevel1.rectTransform.sizeDelta = new Vector2 (200,200);
	}
	/// <summary>
	/// Every vehicle level loads build index 4. For example, vehicle1up leaves levelselected at 1
	/// for that scene.
	/// </summary>
	public void vehicle1up(){
		vehiclelevel1.rectTransform.sizeDelta = new Vector2 (192,185);
		levelselected = 1;
		Application.LoadLevel (4);
	}
	public void vehicle2down(){
		vehiclelevel2.rectTransform.sizeDelta = new Vector2 (200,200);
	}
	/// <summary>
	/// Same pattern as vehicle1up, with level 2.
	/// </summary>
	public void vehicle2up(){
		vehiclelevel2.rectTransform.sizeDelta = new Vector2 (192,185);
		levelselected = 2;
		Application.LoadLevel (4);
	}
	public void vehicle3down(){
		vehiclelevel3.rectTransform.sizeDelta = new Vector2 (200,200);
	}
	public void vehicle3up(){
		vehiclelevel3.rectTransform.sizeDelta = new Vector2 (192,185);
		levelselected = 3;
		Application.LoadLevel (4);
	}
	public void vehicle4down(){
		vehiclelevel4.rectTransform.sizeDelta = new Vector2 (200,200);
	}
	public void vehicle4up(){
		vehiclelevel4.rectTransform.sizeDelta = new Vector2 (192,185);
		levelselected = 4;
		Application.LoadLevel (4);
	}
	public void vehicle5down(){
		vehiclelevel5.rectTransform.sizeDelta = new Vector2 (200,200);
	}
	public void vehicle5up(){
		vehiclelevel5.rectTransform.sizeDelta = new Vector2 (192,185);
		levelselected = 5;
		Application.LoadLevel (4);
	}
	public void vehicle6down(){
		vehiclelevel6.rectTransform.sizeDelta = new Vector2 (200,200);
	}
	/// <summary>
	/// Same pattern, with level 6 and index 4.
	/// </summary>
	public void vehicle6up(){
		vehiclelevel6.rectTransform.sizeDelta = new Vector2 (192,185);
		levelselected = 6;
		Application.LoadLevel (4);
	}
	public void vehicle7down(){
		vehiclelevel7.rectTransform.sizeDelta = new Vector2 (200,200);
	}
	public void vehicle7up(){
		vehiclelevel7.rectTransform.sizeDelta = new Vector2 (192,185);
		levelselected = 7;
		Application.LoadLevel (4);
	}
	public void vehicle8down(){
		vehiclelevel8.rectTransform.sizeDelta = new Vector2 (200,200);
	}
	public void vehicle8up(){
		vehiclelevel8.rectTransform.sizeDelta = new Vector2 (192,185);
		levelselected = 8;
		Application.LoadLevel (4);
	}
	public void vehicle9down(){
		vehiclelevel9.rectTransform.sizeDelta = new Vector2 (200,200);
	}
	public void vehicle9up(){
		vehiclelevel9.rectTransform.sizeDelta = new Vector2 (192,185);
		levelselected = 9;
		Application.LoadLevel (4);
	}
	public void vehicle10down(){
		vehiclelevel10.rectTransform.sizeDelta = new Vector2 (200,200);
	}
	/// <summary>
	/// Last vehicle level; it sets 10 and loads index 4. With index 3 for train and index 5 for
	/// ship, these three scene indices must match the build order alongside index 1, which Escape
	/// loads.
	/// </summary>
	public void vehicle10up(){
		vehiclelevel10.rectTransform.sizeDelta = new Vector2 (192,185);
		levelselected = 10;
		Application.LoadLevel (4);
	}
}
