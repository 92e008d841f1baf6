/*
 * Once activated, turns the object 90 degrees around the world z axis through the origin, one
 * degree per step, in a random direction. Global.is_rotating allows one such rotation at a time.
 */
using UnityEngine;
using System.Collections;

public class TunnelRotation : BaseAnimation {
	
	private Vector3 partenza;
	public Vector3 direction;
	public float speed;
	public float distance;
	private Vector3 punto_zero=Vector3.zero;

	void Start() {
	}

	void Update () {
		if (!Move.morte && activate && !Global.is_rotating){
			Global.is_rotating=true;
			StartCoroutine("rotate_coroutine");
		}
	}

	IEnumerator rotate_coroutine(){
		// dir is -1 or 1, since the integer Random.Range excludes its upper bound.
		int dir = Random.Range(0,2)*2 -1;
		for (int i=0; i<90; i++){
			transform.RotateAround(Vector3.zero , Vector3.forward,dir );
			yield return new WaitForSeconds(0.005f);
		}
		Global.is_rotating=false;
		reset_cube();
	}

	// A rotation cut short by leaving the scene frees the flag for the next tunnel.
	void OnDisable() {
		Global.is_rotating=false;
	}

	protected override void reset_cube() {
		Destroy (this);
	}

}
