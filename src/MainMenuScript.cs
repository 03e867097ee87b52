/*
 * Runs the main menu. Start shows the main buttons with the sound-on icon, hides the exit panel
 * and plays this object's AudioSource. Update swaps between the main buttons and the exit panel,
 * stopping or restarting the main music. Each button has an "in" method that enlarges its image on
 * press and an "out" method that restores the size and then acts.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Menu screen. Each Escape press flips isquit, which swaps the main buttons for the exit panel or
/// back.
/// </summary>
public class MainMenuScript : MonoBehaviour {
	public Image playimg;
	public Image yesimg;
	public Image noimg;
	public Image rateus;
	public Image more;
	public Image soundon;
	public Image soundoff;
	public GameObject exitpanel;
	/// <summary>
	/// True while the exit panel is shown; noout also clears it, so the next Escape reopens the
	/// panel.
	/// </summary>
	bool isquit;
	bool ismute;
	public AudioSource main;
	
	// Use this for initialization
	void Start () {
		yesimg.gameObject.SetActive(false);
		noimg.gameObject.SetActive(false);
		soundon.gameObject.SetActive (true);
		soundoff.gameObject.SetActive (false);
		exitpanel.SetActive (false);
		// GetComponent returns the first AudioSource on this GameObject, not the main field.
		AudioSource sndIntro = GetComponent <AudioSource> ();
		sndIntro.Play ();
	}
	
	// Update is called once per frame
	void Update () {
		// The else-if keeps one press from flipping twice: a separate if would see isquit now true
		// and undo it.
		if (Input.GetKeyDown (KeyCode.Escape) && isquit == false) {
			isquit = true;

			playimg.gameObject.SetActive (false);
			rateus.gameObject.SetActive (false);
			more.gameObject.SetActive (false);
			// Both sound icons stay hidden while the exit panel is up.
			soundon.gameObject.SetActive (false);
			soundoff.gameObject.SetActive (false);

			exitpanel.SetActive (true);
			yesimg.gameObject.SetActive(true);
			noimg.gameObject.SetActive(true);

			main.Stop ();
		}
		else if (Input.GetKeyDown (KeyCode.Escape) && isquit == true) {
			isquit = false;
			
			playimg.gameObject.SetActive (true);
			rateus.gameObject.SetActive (true);
			more.gameObject.SetActive (true);
			soundon.gameObject.SetActive (true);
			soundoff.gameObject.SetActive (false);

			exitpanel.SetActive (false);
			yesimg.gameObject.SetActive(false);
			noimg.gameObject.SetActive(false);
			main.Play ();
		}
		if (Input.GetKeyDown (KeyCode.S) && ismute == false) {
			ismute = true;

		}
		else if (Input.GetKeyDown (KeyCode.S) && ismute == true) {
			ismute = false;

		}
	}
	/// <summary>
	/// Pressed size is 280x280; playout restores 230x230 and loads build index 2.
	/// </summary>
	public void playin()
	{
		playimg.rectTransform.sizeDelta = new Vector2 (280, 280);
	}
	public void playout()
	{
		playimg.rectTransform.sizeDelta = new Vector2 (230, 230);
		Application.LoadLevel (2);
	}
	public void yesin()
	{
		yesimg.rectTransform.sizeDelta = new Vector2 (280, 280);
	}
	public void yesout()
	{
		yesimg.rectTransform.sizeDelta = new Vector2 (230, 230);
		Application.Quit ();
	}
	public void noin()
	{
		noimg.rectTransform.sizeDelta = new Vector2 (280, 280);
	}
	/// <summary>
	/// Repeats the restore branch of Update's Escape handling; the two must stay in step.
	/// </summary>
	public void noout()
	{
		noimg.rectTransform.sizeDelta = new Vector2 (230, 230);
		isquit = false;
		
		exitpanel.SetActive (false);
		yesimg.gameObject.SetActive(false);
		noimg.gameObject.SetActive(false);
		playimg.gameObject.SetActive (true);
		rateus.gameObject.SetActive (true);
		more.gameObject.SetActive (true);
		soundon.gameObject.SetActive (true);
		soundoff.gameObject.SetActive (false);
		main.Play ();
	}
	/// <summary>
	/// Wide buttons grow from 267x75 to 280x88 while pressed.
	/// </summary>
	public void morein()
	{
		more.rectTransform.sizeDelta = new Vector2 (280, 88);
	}
	public void moreout()
	{
		more.rectTransform.sizeDelta = new Vector2 (267, 75);
		// OpenURL hands the link to the system, and the menu stays open.
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Sample%20Developer&hl=en");
	}
	public void ratein()
	{
		rateus.rectTransform.sizeDelta = new Vector2 (280, 88);
	}
	public void rateout()
	{
		rateus.rectTransform.sizeDelta = new Vector2 (267, 75);
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.frontline.gunship.attack");
	}
}
