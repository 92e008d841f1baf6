/*
 * Shows a credits screen scaled to the screen width, and returns to the game scene when Escape is
 * pressed or the bottom-left corner is tapped. Start builds rich-text size tags from a width ratio
 * and fills two GUIText objects found by name. It colours them from a saved colour index. Update
 * waits for input; getBack swaps in a loading message and sets a flag, so the next Update loads
 * the scene.
 */
using UnityEngine;

public class About_GUI : MonoBehaviour {

	string size_small,size_medium,size_large;
	private float font_ratio;
	private string small_string, medium_string, large_string, mini_string, huge_string;
	GUIText main_text,back;
	bool loading=false;

	Color[] colori= new Color[3] { new Color(0.5f, 1, 0.5f),new Color(1, 1, 0.5f) , new Color(1, 0.4f, 0.4f)};
	
	void Start () {
		// Sizes are relative to a 500-pixel-wide screen: at 1000 pixels the ratio is 2, so the
		// medium tag becomes size 40.
		font_ratio = Screen.width/500f;
		mini_string="<size="+(int)(font_ratio*10)+">";
		small_string="<size="+(int)(font_ratio*15)+">";
		medium_string="<size="+(int)(font_ratio*20)+">";
		large_string="<size="+(int)(font_ratio*30)+">";
		huge_string="<size="+(int)(font_ratio*40)+">";
		main_text = GameObject.Find("Testo").guiText;
		back = GameObject.Find("Back").guiText;
		back.richText=enabled;
		back.text=huge_string+" BACK "+"</size>";
		back.gameObject.transform.position = new Vector2(0, 0.12f);

		main_text.gameObject.transform.localScale = new Vector2(font_ratio, font_ratio);
		main_text.richText=enabled;
		main_text.text=medium_string+"MADE BY\n"+"</size>"+
			small_string+"ALEX MORGAN\n\n"+"</size>"+
			medium_string+"MUSIC CREDITS"+"</size>"+
			small_string+"\nRPM by enV\nUPRISE BY ENV"+"</size>"+
			mini_string+"\n\n\nthis game may cause problems\n"+
			"if you suffer from photosensitive epilepsy.\n\n"+
			"if you find a bug, or if you have any problem,\n"+
			"contact me at support@mail.example"+"</size>";
		// The saved colour index must be 0, 1 or 2, since colori has three entries.
		main_text.color=colori[SecurePlayerPrefs.GetInt(Keys.colore)];
		back.color=main_text.color;
	}
	
	void Update () {
		if (!loading) {
						if (Input.GetKeyDown (KeyCode.Escape)) {
								getBack ();
								return;
						}

						if (Input.GetMouseButtonUp (0)) {
								if (Input.mousePosition.x < Screen.width * 0.3f) {
										if (Input.mousePosition.y < Screen.height * 0.2f) {
												AudioManager.PlayEffect (Effects.click);
												getBack ();
												return;
										}
								}
						}
				} else {
						// The scene loads on the frame after getBack, so the loading text is shown
						// for at least that frame.
						Application.LoadLevel ("GameScene");
				}
	}

	void getBack(){
		loading=true;
		back.gameObject.SetActive(false);
		main_text.text=large_string+"LOADING..."+"</size>";
		main_text.gameObject.transform.position=new Vector2(0.5f, 0.57f);
	}
}
