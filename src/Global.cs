/*
 * Holds static state shared across the game: the current track, its cube shader, curve and
 * rotation state, and the ring array.
 */
using UnityEngine;

public static class Global {
	static Global(){
		array_index=0;
		after_delay=0;
		direzione_curva=Vector3.zero;
		lunghezza_curva=0;
		is_rotating=false;

		current_track=0;
		// current_track was just set to 0, so the s_cube shader is chosen.
		if (current_track==0){
			shader = Shader.Find("Custom/s_cube");
		}else{
			shader = Shader.Find("Custom/s_flat");
		}
	}

	public static int current_track { get; set; }
	public static Shader shader { get; set; }

	public static int array_index { get; set; }
	public static int after_delay { get; set; }
	public static Vector3 direzione_curva { get; set; }
	public static int lunghezza_curva { get; set; }
	public static bool is_rotating { get; set; }

	public const int RING_NUMBER=20;
	public static GameObject[] rings{ get; set; }

}
