/*
 * Launches a stream of obstacles on pooled rings around Global.array_index. Start picks the
 * track's obstacle count and delay table, resets shared state, places RING_NUMBER rings into
 * Global.rings plus a pool of inactive cubes, and builds an index-to-method table. Update runs the
 * pending obstacle when play is on, Global.after_delay is negative and no curve is active, then
 * draws the next one and sets after_delay from the pair. Obstacles attach movement components to
 * ring children, activate pool cubes as projectiles or rotators, or shift rings sideways through
 * Global.direzione_curva.
 */
using UnityEngine;

public class Tunnel : MonoBehaviour {
	
	public GameObject ring_prefab;
	public GameObject cube_prefab;
	/// <summary>
	/// Pool that projectile and rotator obstacles take from by scanning for cubes that are not
	/// active.
	/// </summary>
	private GameObject[] cubi_di_riserva;
	
	private delegate void Del();
	/// <summary>
	/// Index is the obstacle number; entries must follow the same order as the delay matrix rows
	/// and columns.
	/// </summary>
	private Del[] dictionary;
	private const int numero_cubi_di_riserva = 12;
	
	/// <summary>
	/// Obstacle count for track 0; must match the size of delay_matrix_0 and the track-0 entries of
	/// dictionary.
	/// </summary>
	private const int NUMERO_OSTACOLI_0 = 9; 
	/// <summary>
	/// Obstacle count for track 1; must match the size of delay_matrix_1 and the track-1 entries of
	/// dictionary.
	/// </summary>
	private const int NUMERO_OSTACOLI_1 = 3; 
	/// <summary>
	/// Static so reset_static_variables can pick a starting obstacle; Start sets it for the track
	/// before that call.
	/// </summary>
	private static int numero_ostacoli = 0; 
	
	static public int pending_animation; //tiene traccia dell'indice dell'ostacolo da renderizzare alla prossima situazione di delay=0
	
	private Transform tunnel;
	 
	/// <summary>
	/// Row is the obstacle just launched, column the one drawn next; the value becomes
	/// Global.after_delay.
	/// </summary>
	private int[,] delay_matrix;
	 
	//( scaletta		pezzs_sporge		pezzo_rientra	proiettili_lenti 	proiettile_veloce 	curva	croce		rotatore	gradino)
	private int[,] delay_matrix_0 = {
		{4,2,3,6,10,3,7,5,3},
		{4,2,2,6,10,3,6,6,3},
		{4,3,4,6,10,4,8,7,4},
		{6,5,8,8,12,9,10,10,9},
		{0,0,3,0,3,2,3,4,2},
		{4,3,5,6,12,4,7,7,4},
		{4,3,4,6,10,4,8,6,4},
		{4,3,4,6,10,4,8,5,4},
		{4,3,4,6,10,4,7,6,3}
	};
	
	/// <summary>
	/// Track 1 table; obstacles 1 and 2 are both the column method, so it is drawn twice as often
	/// as the tunnel rotation.
	/// </summary>
	private int[,] delay_matrix_1 = {
		{2,2,4},
		{2,2,4},
		{4,4,4}
	};
	
	// Use this for initialization
	void Start () {
		if(Global.current_track == 0) {
			delay_matrix = delay_matrix_0;
			numero_ostacoli = NUMERO_OSTACOLI_0;
		}
		else {
			delay_matrix = delay_matrix_1;
			numero_ostacoli = NUMERO_OSTACOLI_1;
		}
		// Runs once numero_ostacoli is set, so the first pending_animation is one of this track's.
		reset_static_variables();
		tunnel = GameObject.Find("Tunnel").transform;
		// RING_NUMBER slots, filled below; every obstacle method indexes this array modulo
		// RING_NUMBER.
		Global.rings = new GameObject[Global.RING_NUMBER];
		cubi_di_riserva = new GameObject[numero_cubi_di_riserva];
		
		dictionary = setupFunctionDictionary();
		
		for(int i=0; i<Global.RING_NUMBER; i++) {
			// Rings are laid 10 units apart along z, so ring i starts at z = 10*i, and are
			// parented to this object.
			Global.rings[i] = Instantiate(ring_prefab, Vector3.forward * 10 * i, Quaternion.identity) as GameObject;
			Global.rings[i].transform.parent = transform;
		}
		for(int i=0; i<numero_cubi_di_riserva; i++) {
			cubi_di_riserva[i] = Instantiate(cube_prefab, Vector3.zero, Quaternion.identity) as GameObject;
			// sharedMaterial is the material asset shared by every renderer using it, so this sets
			// the shader for all of them, not just this cube.
			cubi_di_riserva[i].renderer.sharedMaterial.shader = Global.shader;
			cubi_di_riserva[i].transform.parent = transform;
			// Inactive means free: the obstacle methods claim cubes by checking activeSelf.
			cubi_di_riserva[i].SetActive(false);
		}
	}
	
	
	// Update is called once per frame
	void Update () {
		// A curve holds off new obstacles until Global.lunghezza_curva drops to zero or below.
		if(!Move.morte && Move.play && Global.after_delay < 0 && Global.lunghezza_curva <= 0) {
			dictionary[pending_animation]();
			int old = pending_animation;
			
			// Integer Random.Range excludes the upper bound, giving 0 to numero_ostacoli - 1. On
			// track 0, launching scaletta (0) and drawing proiettile_veloce (4) sets after_delay
			// to delay_matrix_0[0,4] = 10.
			pending_animation = Random.Range(0,numero_ostacoli);
			Global.after_delay = delay_matrix[old,pending_animation];
		}
	}
	
	
	private Del[] setupFunctionDictionary() {
		
		// Also stores the new table in the field before returning it; a track other than 0 or 1
		// gets null.
		dictionary = new Del[numero_ostacoli];
			
		if(Global.current_track == 0) {
			dictionary[0] = new Del(this.scaletta);
			dictionary[1] = new Del(this.pezzo_che_sporge);
			dictionary[2] = new Del(this.pezzo_che_rientra);
			dictionary[3] = new Del(this.proiettili_lenti);
			dictionary[4] = new Del(this.proiettile_veloce);
			dictionary[5] = new Del(this.curva);
			dictionary[6] = new Del(this.croce);
			dictionary[7] = new Del(this.rotatore);
			dictionary[8] = new Del(this.gradino);
			
			return dictionary;
		}
		else if(Global.current_track == 1) {
			dictionary[0] = new Del(this.rotate_tunnel);
			dictionary[1] = new Del(this.colonna_che_sporge);
			dictionary[2] = new Del(this.colonna_che_sporge);
			
			return dictionary;
		}
		return null;
	}
		
	/// <summary>
	/// Two consecutive rings, 18 and 19 slots past Global.array_index, each move a pair of adjacent
	/// children chosen by direction: pair 0-1 down, 2-3 left, 4-5 up, 6-7 right. The nearer ring's
	/// pair travels 5 units at speed 5, the farther one 10 at speed 10, forming a step.
	/// </summary>
	private void scaletta() {
		Debug.Log("Scaletta");
		GameObject[] tutto = new GameObject[2];
		
		int direzione_random = Random.Range(0,4);
		int i;
		for(int k=0; k<2; k++) {
			i = (Global.array_index + 18 + k) % Global.RING_NUMBER;
			Global.rings[i].GetComponent<Ring>().reset_children_positions();
			
			
			for(int j=0; j<2; j++) {
				tutto[j] = Global.rings[i].transform.GetChild(j + 2 * direzione_random).gameObject;
				
				tutto[j].AddComponent<LinearTranslation>();
				LinearTranslation script = tutto[j].GetComponent<LinearTranslation>();
				
				if(direzione_random == 0)
					script.direction = Vector3.down;
				else if(direzione_random == 1)
					script.direction = Vector3.left;
				else if(direzione_random == 2)
					script.direction = Vector3.up;
				else
					script.direction = Vector3.right;
				
				script.distance = 10f * (k + 1)/2f;
				script.speed = 10f * (k + 1)/2f;
				script.setup(10);
			}
		}
	}
	
	private void pezzo_che_sporge() {
		Debug.Log("Sporge");
		
		int direzione_random = Random.Range(0,8);
		// One of the eight children of the ring 19 past array_index slides 10 units; children 0-1
		// move down, 2-3 left, 4-5 up, 6-7 right.
		Global.rings[(Global.array_index + 19) % Global.RING_NUMBER].GetComponent<Ring>().reset_children_positions();
		GameObject uno = Global.rings[(Global.array_index +19) % Global.RING_NUMBER].transform.GetChild(direzione_random).gameObject;
		uno.AddComponent<LinearTranslation>();
		LinearTranslation script = uno.GetComponent<LinearTranslation>();
		
		if(direzione_random <= 1)
			script.direction = Vector3.down;
		else if(direzione_random <= 3)
			script.direction = Vector3.left;
		else if(direzione_random <= 5)
			script.direction = Vector3.up;
		else
			script.direction = Vector3.right;
		script.distance = 10;
		script.speed = 10;
		script.setup(11);
	}
	
	private void pezzo_che_rientra() {
		Debug.Log("Rientra");
		
		int direzione_random = Random.Range(0,8);
		Global.rings[(Global.array_index +19) % Global.RING_NUMBER].GetComponent<Ring>().reset_children_positions();
		GameObject uno = Global.rings[(Global.array_index +19) % Global.RING_NUMBER].transform.GetChild(direzione_random).gameObject;
		// due, tre and quattro are the children two, four and six places round from uno, wrapping
		// at 8.
		GameObject due = Global.rings[(Global.array_index +19) % Global.RING_NUMBER].transform.GetChild((direzione_random + 2) % 8).gameObject;
		GameObject tre = Global.rings[(Global.array_index +19) % Global.RING_NUMBER].transform.GetChild((direzione_random + 4) % 8).gameObject;
		GameObject quattro = Global.rings[(Global.array_index +19) % Global.RING_NUMBER].transform.GetChild((direzione_random + 6) % 8).gameObject;
		
		uno.AddComponent<LinearTranslation>();
		LinearTranslation script = uno.GetComponent<LinearTranslation>();
		
		// All four pieces are offset 10 units, and only uno gets a LinearTranslation back the
		// other way. With direzione_random 5, child 5 goes up and then moves down, while children
		// 7, 1 and 3 stay shifted right, down and left.
		if(direzione_random <= 1) {
			script.direction = Vector3.up;
			uno.transform.localPosition += Vector3.down * 10;
			due.transform.localPosition += Vector3.left * 10;
			tre.transform.localPosition += Vector3.up * 10;
			quattro.transform.localPosition += Vector3.right * 10;
		}
		else if(direzione_random <= 3) {
			script.direction = Vector3.right;
			uno.transform.localPosition += Vector3.left * 10;
			due.transform.localPosition += Vector3.up * 10;
			tre.transform.localPosition += Vector3.right * 10;
			quattro.transform.localPosition += Vector3.down * 10;
		}
		else if(direzione_random <= 5) {
			script.direction = Vector3.down;
			uno.transform.localPosition += Vector3.up * 10;
			due.transform.localPosition += Vector3.right * 10;
			tre.transform.localPosition += Vector3.down * 10;
			quattro.transform.localPosition += Vector3.left * 10;
		}
		else {
			script.direction = Vector3.left;
			uno.transform.localPosition += Vector3.right * 10;
			due.transform.localPosition += Vector3.down * 10;
			tre.transform.localPosition += Vector3.left * 10;
			quattro.transform.localPosition += Vector3.up * 10;
		}
		 
		script.distance = 10;
		script.speed = 20;
		script.setup(11);
	}
	
	private void proiettili_lenti() {
		Debug.Log("Proiettili Lenti");
		
		//posiziona all'inizio del tunnel
		int i = (Global.array_index + 19) % Global.RING_NUMBER; //indice dell' array;
		
		const int distanza = 90;
		GameObject[] projectiles = new GameObject[4];
		int projectiles_index = 0;
		
		// Takes the first four inactive pool cubes in pool order.
		for(int t=0; t<numero_cubi_di_riserva; t++) {
			if(!cubi_di_riserva[t].activeSelf){
				projectiles[projectiles_index] = cubi_di_riserva[t];
				projectiles_index ++;
				if(projectiles_index == 4)
					break;
			}
		}
		
		Vector3 pos = Global.rings[i].transform.position;
		
		int hori = Random.Range(0,2);
		
		// The two upper corners are shuffled between slots 0 and 1 and the lower ones between 2
		// and 3, all 90 units beyond ring i along z.
		projectiles[hori].transform.position = pos + new Vector3(-5,5,distanza);
		projectiles[1-hori].transform.position = pos + new Vector3(5,5,distanza);
		
		hori = Random.Range(0,2);
		
		projectiles[2 + hori].transform.position = pos + new Vector3(5,-5,distanza);
		projectiles[3-hori].transform.position = pos + new Vector3(-5,-5,distanza);
		
		//rando per decidere se si scambiano posizione:
		if(Random.Range(0,2) == 1) {
			Vector3 temp = projectiles[0].transform.position;
			projectiles[0].transform.position = projectiles[2].transform.position;
			projectiles[2].transform.position = temp;
		}
		if(Random.Range(0,2) == 1) {
			Vector3 temp = projectiles[1].transform.position;
			projectiles[1].transform.position = projectiles[3].transform.position;
			projectiles[3].transform.position = temp;
		}
		
		
		
		for(int j=0; j<4; ++j) {
			
			// Activating the cube marks it as claimed, so later pool scans skip it.
			projectiles[j].SetActive(true);
			projectiles[j].AddComponent<Projectile> ();
			// Staggers the four along z by 30 units per slot, so slot 3 starts 90 units further
			// than slot 0 and they arrive one after another.
			projectiles[j].transform.position += Vector3.forward * 30 * j;
			Projectile script = projectiles[j].GetComponent<Projectile>();
			script.speed = 50;
			
			script.setup(1);
		}
	}
	
	private void proiettile_veloce() {
		Debug.Log("Proiettile veloce");
		
		//posiziona all'inizio del tunnel
		int i = (Global.array_index + 19) % Global.RING_NUMBER; //indice dell' array;
		
		// Three pool cubes form a wedge: a lead cube 5 units off centre toward the chosen side,
		// and two cubes 10 units further along z flanking it by 5 on the other axis.
		GameObject[] projectiles = new GameObject[3];
		int projectiles_index = 0;
		
		for(int t=0; t<numero_cubi_di_riserva; t++) {
			if(!cubi_di_riserva[t].activeSelf){
				projectiles[projectiles_index] = cubi_di_riserva[t];
				projectiles_index ++;
				if(projectiles_index == 3)
					break;
			}
		}
		
		int random = Random.Range(0,4);
		switch(random) {
		case 0: //up
			projectiles[0].transform.position = Global.rings[i].transform.position + new Vector3(0,5,0);
			projectiles[1].transform.position = projectiles[0].transform.position + new Vector3(-5,0,10);
			projectiles[2].transform.position = projectiles[0].transform.position + new Vector3(5,0,10);
			break;
		case 1: //right
			projectiles[0].transform.position = Global.rings[i].transform.position + new Vector3(5,0,0);
			projectiles[1].transform.position = projectiles[0].transform.position + new Vector3(0,5,10);
			projectiles[2].transform.position = projectiles[0].transform.position + new Vector3(0,-5,10);
			break;
		case 2: //down
			projectiles[0].transform.position = Global.rings[i].transform.position + new Vector3(0,-5,0);
			projectiles[1].transform.position = projectiles[0].transform.position + new Vector3(-5,0,10);
			projectiles[2].transform.position = projectiles[0].transform.position + new Vector3(5,0,10);
			break;
		case 3: //left
			projectiles[0].transform.position = Global.rings[i].transform.position + new Vector3(-5,0,0);
			projectiles[1].transform.position = projectiles[0].transform.position + new Vector3(0,5,10);
			projectiles[2].transform.position = projectiles[0].transform.position + new Vector3(0,-5,10);
			break;
		}
		
		
		for(int j=0; j<3; ++j) {
			
			projectiles[j].SetActive(true);
			projectiles[j].AddComponent<Projectile> ();
			Projectile script = projectiles[j].GetComponent<Projectile>();
			// Faster than the slow projectiles' speed of 50.
			script.speed = 90;
			
			script.setup(7);
		}
	}
	
	private void curva() {
		Debug.Log("Curva");
		// Copied into Global, where a positive value holds off Update from launching obstacles.
		const int lunghezza_curva = 5; //metri
		int direzione = Random.Range(0,4);
		Global.lunghezza_curva = lunghezza_curva;
		
		switch(direzione) {
		case 0:
			Global.direzione_curva = Vector3.down;
			break;
		case 1:
			Global.direzione_curva = Vector3.left;
			break;
		case 2:
			Global.direzione_curva = Vector3.up;
			break;
		case 3:
			Global.direzione_curva = Vector3.right;
			break;
		}
		
		for(int i=1; i<3; i++) {
			// Shifts the two rings just behind array_index, with RING_NUMBER added so the index
			// stays non-negative; i = 1 moves 18 units and i = 2 moves 9, making a gradual bend.
			Global.rings[(Global.array_index + Global.RING_NUMBER - i)%Global.RING_NUMBER].transform.position += Global.direzione_curva * (3 - i) * 9;
		}
	}
	
	private void croce() {
		Debug.Log("croce");
		int direzione_random = Random.Range(0,2);
		// The ring 15 past array_index gets two opposite children (d and d+4), the ring 19 past it
		// the two between them (d+2 and d+6), so the second pair crosses the first.
		int i = (Global.array_index + 15) % Global.RING_NUMBER;
		GameObject[] tutto = new GameObject[4];
		
		Global.rings[i].GetComponent<Ring>().reset_children_positions();
		
		tutto[0] = Global.rings[i].transform.GetChild(direzione_random).gameObject;
		tutto[2] = Global.rings[i].transform.GetChild(direzione_random + 4).gameObject;
		
		i = (Global.array_index +19) % Global.RING_NUMBER;
		
		Global.rings[i].GetComponent<Ring>().reset_children_positions();
		
		tutto[1] = Global.rings[i].transform.GetChild(direzione_random + 2).gameObject;
		tutto[3] = Global.rings[i].transform.GetChild(direzione_random + 6).gameObject;
		
		
		for(int j=0; j<4; j++) {
			tutto[j].AddComponent<LinearTranslation>();
			LinearTranslation script = tutto[j].GetComponent<LinearTranslation>();
			
			// tutto holds children d, d+2, d+4, d+6 in order and direzione_random advances by 2
			// each pass, so each piece's direction follows its own child index: 0-1 down, 2-3
			// left, 4-5 up, 6-7 right.
			if(direzione_random <= 1)
				script.direction = Vector3.down;
			else if(direzione_random <= 3)
				script.direction = Vector3.left;
			else if(direzione_random <= 5)
				script.direction = Vector3.up;
			else
				script.direction = Vector3.right;
			
			direzione_random = (direzione_random + 2) % 8;
			
			script.distance = 10;
			script.speed = 10;
			script.setup(6);
		}
	}
	
	private void rotatore() {
		Debug.Log("Trio che ruota");
		int i = (Global.array_index + 19) % Global.RING_NUMBER; //indice dell' array;
		GameObject[] tutto = new GameObject[3];
		int tutto_index = 0;
		
		for(int t=0; t<numero_cubi_di_riserva; t++) {
			if(!cubi_di_riserva[t].activeSelf){
				tutto[tutto_index] = cubi_di_riserva[t];
				tutto_index ++;
				if(tutto_index == 3)
					break;
			}
		}
		
		short direzione_rotazione = (short)(Random.Range(0,2) * 2 - 1); // ritorna -1 o 1
		short direzione = (short)Random.Range(0,4);
		
		
		for(int j=0; j<3; j++) {
			// The three cubes go on three consecutive rings, counting back from index i, with
			// RING_NUMBER added so the index stays non-negative.
			tutto[j].transform.position = Global.rings[(i-j + Global.RING_NUMBER) % Global.RING_NUMBER].transform.position;
			
			// Activating the cube marks it as claimed, so later pool scans skip it.
			tutto[j].SetActive(true);
			tutto[j].AddComponent<Rotation>();
			Rotation script = tutto[j].GetComponent<Rotation>();
			script.speed = 15;
			script.setup(1);
			script.direction = direzione;
			
			// Parenting to the ring makes each cube follow that ring's later movement.
			tutto[j].transform.parent = Global.rings[(i - j + Global.RING_NUMBER) % Global.RING_NUMBER].transform;
			
			script.verso = direzione_rotazione;
		}
	}
	
	private void gradino() {
		Debug.Log("Gradino");
		
		// Same direction mapping as curva, but only the ring right behind array_index shifts, by
		// 10 units, and lunghezza_curva is left alone, so it does not hold off the next obstacle.
		int direzione = Random.Range(0,4);
		
		switch(direzione) {
		case 0:
			Global.direzione_curva = Vector3.down;
			break;
		case 1:
			Global.direzione_curva = Vector3.left;
			break;
		case 2:
			Global.direzione_curva = Vector3.up;
			break;
		case 3:
			Global.direzione_curva = Vector3.right;
			break;
		}
		
		Global.rings[(Global.array_index + Global.RING_NUMBER - 1)%Global.RING_NUMBER].transform.position += Global.direzione_curva * 10;
	}
	
	
	
	private void colonna_che_sporge() {
		Debug.Log("Colonna");
		
		// The pair of children 2d and 2d+1 on the ring 19 past array_index slides 10 units toward
		// side d, where 0 is down, 1 left, 2 up and 3 right.
		int direzione_random = Random.Range(0,4);
		Vector3 direzione = Vector3.zero;
		switch(direzione_random) {
		case 0:
			direzione = Vector3.down;
			break;
		case 1:
			direzione = Vector3.left;
			break;
		case 2:
			direzione = Vector3.up;
			break;
		case 3:
			direzione = Vector3.right;
			break;
		}
		int array_index = (Global.array_index + 19) % Global.RING_NUMBER;
		Global.rings[array_index].GetComponent<Ring>().reset_children_positions();
		GameObject[] tutto_i = new GameObject[2];
		for(int i=0; i<2; i++) {
			tutto_i[i] = Global.rings[array_index].transform.GetChild(direzione_random * 2 + i).gameObject;
			tutto_i[i].AddComponent<LinearTranslation>();
			LinearTranslation script = tutto_i[i].GetComponent<LinearTranslation>();
			
			script.direction = direzione;
			
			script.distance = 10;
			script.speed = 10;
			script.setup(11);
		}
	}
	
	
	private void rotate_tunnel() {
		Debug.Log("Rotation");
		// Only one TunnelRotation at a time; drawing this obstacle while one is attached launches
		// nothing.
		if(!tunnel.GetComponent<TunnelRotation>()){
			tunnel.gameObject.AddComponent<TunnelRotation>();
			TunnelRotation script = tunnel.GetComponent<TunnelRotation>();
			script.setup(18);
		}
	}
	
	/// <summary>
	/// Zeroes the ring index, delay and curve length and clears Move.morte, so the first obstacle
	/// waits only until after_delay goes below zero.
	/// </summary>
	public static void reset_static_variables() {
		Global.array_index = 0;
		Global.after_delay = 0;
		Global.lunghezza_curva = 0;
		pending_animation = Random.Range(0,numero_ostacoli);
		Move.morte = false;
	}
}
