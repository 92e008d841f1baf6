/*
 * Settings screen that lays out ten GUIText labels, reads four stored preferences through
 * SecurePlayerPrefs, and lets taps on the right-hand column cycle each one, writing the new value
 * at once. Start must run first: it caches the labels, builds the size tags from the screen width
 * and paints everything in the saved menu colour. Update hit-tests each mouse release against
 * fixed screen bands. Escape or the lower-left corner calls getBack, which hides the rows, shows a
 * loading title and saves. The loading flag then makes the next Update load GameScene.
 */
using UnityEngine;

public class Settings_GUI : MonoBehaviour {

	/// <summary>
	/// Indexed by the stored input value, which the input row cycles through 0 to 3 with modulo 4.
	/// </summary>
	private string[] input_string = {"NONE", "TOUCH", "TILT", "MIXED"};
	/// <summary>
	/// Index 3 is never stored; it is only shown when the chosen colour is not yet unlocked by the
	/// best score.
	/// </summary>
	private string[] color_string = {"GREEN", "YELLOW", "RED", "LOCKED"};
	
	private GUIText title;
	private GUIText option_1;
	private GUIText option_2;
	private GUIText option_3;
	private GUIText option_0;
	private GUIText toggle_1;
	private GUIText toggle_2;
	private GUIText toggle_3;
	private GUIText toggle_0;
	private GUIText back;
	
	/// <summary>
	/// Same order as color_string, so one index picks both the label text and its tint; the last
	/// entry greys everything for a locked choice.
	/// </summary>
	private Color[] colori = {new Color(0.5f,1,0.5f), new Color(1,1,0.5f), new Color(1,0.4f,0.4f), new Color(0.6f,0.6f,0.6f)};// verde, giallo, rosso, bloccato;
	
	private string small_string;
	private string large_string;
	private float font_ratio;
	private bool volume_status;
	/// <summary>
	/// Set by getBack; while true, Update ignores input and loads the game scene instead.
	/// </summary>
	private bool loading;
	/// <summary>
	/// True when the last colour click landed on a choice the best score does not unlock; getBack
	/// then stores colour 0 instead.
	/// </summary>
	private bool locked;
	
	private int best;
	private int colore;
	private int input;
	private int bar;
	
	// Use this for initialization
	void Start () {
		loading = false;
		locked = false;
		// Scales font sizes to a 500-pixel-wide reference and must be set before getString is
		// called below; on a 1000-pixel screen getString(20) gives "<size=40>".
		font_ratio = Screen.width/500f;
		small_string = getString(20);
		large_string = getString(40);
		
		// Any non-zero stored volume counts as on.
		if(SecurePlayerPrefs.GetInt(Keys.volume) == 0) {
			volume_status = false;
		}
		else {
			volume_status = true;
		}
		best = SecurePlayerPrefs.GetInt(Keys.best);
		colore = SecurePlayerPrefs.GetInt(Keys.colore);
		input = SecurePlayerPrefs.GetInt(Keys.input);
		bar = SecurePlayerPrefs.GetInt(Keys.bar);
		
		title = GameObject.Find("Title").guiText;
		// enabled is this component's own flag, which is true while Start runs, so rich text is
		// switched on and the size tags are parsed.
		title.richText = enabled;
		title.text = large_string+" SETTINGS</size>";
		title.gameObject.transform.position = new Vector2(0.5f,1);
		
		back = GameObject.Find ("Back").guiText;
		back.richText = enabled;
		back.text = large_string + " BACK </size>";
		back.gameObject.transform.position = new Vector2(0,0.12f);
		
		option_0 = GameObject.Find("Option_0").guiText;
		option_0.gameObject.transform.position = new Vector2(0,0.74f);
		option_0.richText = enabled;
		option_0.text = small_string+"  SCORE</size>";
		
		option_1 = GameObject.Find("Option_1").guiText;
		option_1.gameObject.transform.position = new Vector2(0,0.6f);
		option_1.richText = enabled;
		option_1.text = small_string+"  VOLUME</size>";
		
		option_2 = GameObject.Find("Option_2").guiText;
		option_2.gameObject.transform.position = new Vector2(0,0.46f);
		option_2.richText = enabled;
		option_2.text = small_string+"  MENU COLOR</size>";
		
		option_3 = GameObject.Find("Option_3").guiText;
		option_3.gameObject.transform.position = new Vector2(0,0.32f);
		option_3.richText = enabled;
		option_3.text = small_string+"  DEFAULT INPUT</size>";
		
		
		
		
		toggle_0 = GameObject.Find("Toggle_0").guiText;
		toggle_0.gameObject.transform.position = new Vector2(0.97f,0.74f);
		toggle_0.richText = enabled;
		if(bar==0)
			toggle_0.text = small_string+"< GRAPHIC >  </size>";
		else
			toggle_0.text = small_string+"< NUMERIC >  </size>";
			
		
		toggle_1 = GameObject.Find("Toggle_1").guiText;
		toggle_1.gameObject.transform.position = new Vector2(0.97f,0.6f);
		toggle_1.richText = enabled;
		if(volume_status)
			toggle_1.text = small_string+"< ON >  </size>";
		else
			toggle_1.text = small_string+"< OFF >  </size>";
		
		
		
		
		toggle_2 = GameObject.Find("Toggle_2").guiText;
		toggle_2.gameObject.transform.position = new Vector2(0.97f,0.46f);
		toggle_2.richText = enabled;
		toggle_2.text = small_string+"< "+color_string[colore]+" >  </size>";
		
		toggle_3 = GameObject.Find("Toggle_3").guiText;
		toggle_3.gameObject.transform.position = new Vector2(0.97f,0.32f);
		toggle_3.richText = enabled;
		toggle_3.text = small_string+"< "+input_string[input]+" ></size>";
		
		// Applies the saved colour index directly, without rechecking it against best.
		colora(colori[colore]);
	}
	
	// Update is called once per frame
	void Update () {
		if(!loading) {
			if(Input.GetKeyDown(KeyCode.Escape)) {
				getBack();
				return;
			}
			if(Input.GetMouseButtonUp(0)) {
				// The lower-left 30% by 20% of the screen is the back button; returning at once
				// keeps the same release from also hitting a toggle.
				if(Input.mousePosition.x < Screen.width * 0.30f && Input.mousePosition.y < Screen.height * 0.20f) {
					AudioManager.PlayEffect(Effects.click);
					getBack();
					return;
				}
				// Each toggle row is a band on the right 30% of the screen that ends where the
				// one above begins.
				if(Input.mousePosition.x > Screen.width * 0.7f && Input.mousePosition.y < Screen.height * 0.8f && Input.mousePosition.y > Screen.height * 0.65f) {
					AudioManager.PlayEffect(Effects.click);
					if(bar == 0) {
						SecurePlayerPrefs.SetInt(Keys.bar, 1);
						bar = 1;
						toggle_0.text = small_string+"< NUMERIC >  </size>";
					}
					else {
						SecurePlayerPrefs.SetInt(Keys.bar, 0);
						bar = 0;
						toggle_0.text = small_string+"< GRAPHIC >  </size>";
					}	
				}
				if(Input.mousePosition.x > Screen.width * 0.7f && Input.mousePosition.y < Screen.height * 0.65f && Input.mousePosition.y > Screen.height * 0.51f) {
					AudioManager.PlayEffect(Effects.click);
					
					// Turning sound on also starts the menu song; turning it off stops the song
					// before the zero is saved.
					if(!volume_status) {
						SecurePlayerPrefs.SetInt(Keys.volume, 1);
						volume_status = true;
						toggle_1.text = small_string+"< ON >  </size>";
						AudioManager.PlaySong(Songs.menu);
					}
					else {
						AudioManager.StopSong();
						SecurePlayerPrefs.SetInt(Keys.volume, 0);
						volume_status = false;
						toggle_1.text = small_string+"< OFF >  </size>";
					}
				}
				// Colour cycles GREEN, YELLOW, RED, GREEN and is stored even when locked, while i
				// picks what is displayed. With best at 500, clicks show YELLOW, then LOCKED in
				// grey for red, then GREEN again.
				if(Input.mousePosition.x > Screen.width * 0.7f && Input.mousePosition.y < Screen.height * 0.51f && Input.mousePosition.y > Screen.height * 0.37) {
					AudioManager.PlayEffect(Effects.click);
					int i = 0;
					// Cleared on every colour click, so only the most recent choice decides
					// whether getBack resets the colour.
					locked = false;
					if(colore == 0) {
						SecurePlayerPrefs.SetInt(Keys.colore, 1);
						colore = 1;
						if(best >= 400)
							i = colore;
						else {
							i = 3;
							locked = true;
						}
					}
					else if(colore == 1){
						SecurePlayerPrefs.SetInt(Keys.colore, 2);
						colore = 2;
						if(best >= 800)
							i = colore;
						else {
							i = 3;
							locked = true;
						}
					}
					else {
						// Green needs no score, so i stays 0 and locked stays false.
						SecurePlayerPrefs.SetInt(Keys.colore, 0);
						colore = 0;
					}
					toggle_2.text = small_string+"< "+color_string[i]+" >  </size>";
					colora(colori[i]);
				}
				if(Input.mousePosition.x > Screen.width * 0.7f && Input.mousePosition.y < Screen.height * 0.37f && Input.mousePosition.y > Screen.height * 0.23f) {
					AudioManager.PlayEffect(Effects.click);
					
					input = (input + 1) % 4;
					SecurePlayerPrefs.SetInt(Keys.input, input);
					toggle_3.text = small_string+"< "+input_string[input]+" ></size>";
				}
			}
		}
		else {
			// Runs on the frame after getBack, so the LOADING title is drawn before the scene
			// changes.
			Application.LoadLevel("GameScene");
		}
	}
	
	private void colora(Color c) {
		option_1.color = c;
		option_2.color = c;
		option_3.color = c;
		option_0.color = c;
		toggle_1.color = c;
		toggle_2.color = c;
		toggle_3.color = c;
		toggle_0.color = c;
		title.color = c;
		back.color = c;
	}
	
	private void getBack() {
		loading = true;
		toggle_0.gameObject.SetActive(false);
		option_0.gameObject.SetActive(false);
		toggle_1.gameObject.SetActive(false);
		toggle_2.gameObject.SetActive(false);
		toggle_3.gameObject.SetActive(false);
		option_1.gameObject.SetActive(false);
		option_2.gameObject.SetActive(false);
		option_3.gameObject.SetActive(false);
		back.gameObject.SetActive(false);
		title.text = large_string+"LOADING...</size>";
		title.gameObject.transform.position = new Vector2(0.5f,0.57f);
		title.anchor = TextAnchor.MiddleCenter;
		title.alignment = TextAlignment.Center;
		
		// A locked colour was only previewed, so the stored value falls back to green before
		// saving.
		if(locked) {
			SecurePlayerPrefs.SetInt(Keys.colore, 0);
		}
		
		// Flushes every SetInt made on this screen, including the toggles written earlier in
		// Update.
		SecurePlayerPrefs.Save();
	}
	
	
	private string getString(int i) {
		// Produces only the opening tag; callers append the text and a closing </size>.
		return "<size=" + (int)(font_ratio * i) + ">";
	}
}
