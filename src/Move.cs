using UnityEngine;
using System.Collections;

/// <summary>
/// The player, on the Main Camera. It flies forward at speed; each ring it passes is ended and set
/// 10 ahead of the last one, which is one tick. While playing it steers by the chosen input and
/// dies when it meets a piece or a cube.
/// </summary>
public class Move : MonoBehaviour {

	public Material im;
	public Material im2;

	public static bool morte;
	public static bool play;
	public static float speed;
	public static Material m,m2;
	public static Vector2 accelerometer_origin;

	private const float DISTANZA_ANELLI=10;
	// The tunnel's inside goes from -10 to 10 about its centre line; pieces and cubes are 10 wide.
	private const float MEZZO_TUNNEL=10;
	private const float MEZZO_CUBO=5;
	private const float MEZZO_PLAYER=1;
	private const float VELOCITA_DITO=30;
	private const float SENSIBILITA_TILT=60;

	private Vector2 scostamento;
	private Vector2 centro_passato;
	private Transform tunnel;

	void Awake(){
		m=im;
		m2=im2;
	}

	void Start(){
		speed=5;
		// A new scene starts with no waiting animations.
		BaseAnimation.first_of_pool=null;
		tunnel=GameObject.Find("Tunnel").transform;
	}

	void Update(){
		Vector3 pos=transform.position;
		pos.z+=speed*Time.deltaTime;
		GameObject anello=Global.rings[Global.array_index];
		if (pos.z>anello.transform.position.z){
			fine_anello(anello);
			anello=Global.rings[Global.array_index];
		}
		if (play && !morte)
			guida();
		// The centre line runs straight from the ring passed last to the next one, so bends carry
		// the player.
		Vector3 prossimo=anello.transform.position;
		float t=1-(prossimo.z-pos.z)/DISTANZA_ANELLI;
		transform.position=new Vector3(Mathf.Lerp(centro_passato.x,prossimo.x,t)+scostamento.x,Mathf.Lerp(centro_passato.y,prossimo.y,t)+scostamento.y,pos.z);
		if (play && !morte && colpito(tunnel))
			muori();
	}

	/// <summary>
	/// Undoes the ring's obstacles, sets it 10 ahead of the last ring where that one stands, and
	/// counts a tick.
	/// </summary>
	private void fine_anello(GameObject anello){
		Vector3 pos=anello.transform.position;
		centro_passato=new Vector2(pos.x,pos.y);
		anello.BroadcastMessage("reset_cube",SendMessageOptions.DontRequireReceiver);
		anello.GetComponent<Ring>().reset_children_positions();
		anello.transform.position=Global.rings[(Global.array_index+Global.RING_NUMBER-1)%Global.RING_NUMBER].transform.position+Vector3.forward*DISTANZA_ANELLI;
		Global.array_index=(Global.array_index+1)%Global.RING_NUMBER;
		tick();
	}

	private void tick(){
		Global.after_delay--;
		if (Global.lunghezza_curva>0)
			Global.lunghezza_curva--;
		BaseAnimation animazione=BaseAnimation.first_of_pool;
		while (animazione!=null){
			// activate_animation may unlink the entry, so the next one is read first.
			BaseAnimation prossima=animazione.next_animation_pointer;
			animazione.activate_animation();
			animazione=prossima;
		}
		if (play && !morte)
			Menu_GUI.AddScore();
	}

	/// <summary>
	/// TOUCH moves towards the finger, the screen laid over the tunnel's cross-section; TILT moves
	/// by the tilt away from accelerometer_origin; MIXED takes left and right from the finger and
	/// up and down from the tilt.
	/// </summary>
	private void guida(){
		Vector2 dito=new Vector2((Input.mousePosition.x/Screen.width-0.5f)*2*MEZZO_TUNNEL,(Input.mousePosition.y/Screen.height-0.5f)*2*MEZZO_TUNNEL);
		Vector2 tilt=new Vector2(Input.acceleration.x-accelerometer_origin.x,Input.acceleration.y-accelerometer_origin.y)*(SENSIBILITA_TILT*Time.deltaTime);
		float passo=VELOCITA_DITO*Time.deltaTime;
		switch (Menu_GUI.input_system){
		case 0:
			if (Input.GetMouseButton(0)){
				scostamento.x=Mathf.MoveTowards(scostamento.x,dito.x,passo);
				scostamento.y=Mathf.MoveTowards(scostamento.y,dito.y,passo);
			}
			break;
		case 1:
			scostamento+=tilt;
			break;
		case 2:
			if (Input.GetMouseButton(0))
				scostamento.x=Mathf.MoveTowards(scostamento.x,dito.x,passo);
			scostamento.y+=tilt.y;
			break;
		}
		float limite=MEZZO_TUNNEL-MEZZO_PLAYER;
		scostamento=new Vector2(Mathf.Clamp(scostamento.x,-limite,limite),Mathf.Clamp(scostamento.y,-limite,limite));
	}

	/// <summary>
	/// Whether the player's box meets an active piece or cube (the objects with a renderer) under t.
	/// </summary>
	private bool colpito(Transform t){
		for (int i=0; i<t.childCount; i++){
			GameObject figlio=t.GetChild(i).gameObject;
			if (!figlio.activeSelf)
				continue;
			if (figlio.renderer!=null){
				Vector3 d=figlio.transform.position-transform.position;
				float limite=MEZZO_CUBO+MEZZO_PLAYER;
				if (Mathf.Abs(d.x)<limite && Mathf.Abs(d.y)<limite && Mathf.Abs(d.z)<limite)
					return true;
			}
			if (colpito(figlio.transform))
				return true;
		}
		return false;
	}

	private void muori(){
		morte=true;
		play=false;
		Menu_GUI.manage_pre_death();
		StartCoroutine("animazione_morte");
	}

	/// <summary>
	/// The camera slows to a stop, then the death menu shows. The best is saved after manage_death,
	/// which compares the score with the old best.
	/// </summary>
	IEnumerator animazione_morte(){
		float velocita=speed;
		for (int i=0; i<21; i++){
			speed=Mathf.Lerp(velocita,0,(float)i/20);
			yield return new WaitForSeconds(0.033F);
		}
		Menu_GUI.myself.manage_death();
		if (Menu_GUI.punteggio>SecurePlayerPrefs.GetInt(Keys.best)){
			SecurePlayerPrefs.SetInt(Keys.best,Menu_GUI.punteggio);
			SecurePlayerPrefs.Save();
		}
	}
}
