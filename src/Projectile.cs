/*
 * Once activated, moves a cube backwards along z until it is over 20 units behind Main Camera. It
 * then restores white on track 1, removes this component and hides the object.
 */
using UnityEngine;

public class Projectile : BaseAnimation {

	private Transform Player;
	public float speed;
	public float distance;

	void Start() {
		Player=GameObject.Find("Main Camera").transform;
	}
	
	void Update () {
		if (!Move.morte && activate){
			if (gameObject.transform.localPosition.z < Player.localPosition.z - 20){
				reset_cube();
			}else{
				transform.localPosition+=speed*Vector3.back*Time.deltaTime;
			}
		}
	}

	protected override void reset_cube() {
		if (Global.current_track==1){
			gameObject.renderer.material.SetColor("_Color",Color.white);
		}
		Destroy (this);
		gameObject.SetActive (false);
	}
}
