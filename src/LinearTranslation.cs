/*
 * Once activated, moves a cube from its starting local position along direction at speed, and
 * clamps it once it is distance away from the start. It holds still while Move.morte is set.
 */
using UnityEngine;

public class LinearTranslation : BaseAnimation {
	
	private Vector3 partenza;
	public Vector3 direction;
	public float speed;
	public float distance;
	private Transform Player;

	void Start() {
		partenza=transform.localPosition;
	}
	
	void Update () {
		if (!Move.morte && activate){
			if (Vector3.Distance(partenza,transform.localPosition)>=distance){
				transform.localPosition= partenza+direction*distance;
			}else{
				transform.localPosition+=speed*direction*Time.deltaTime;
			}
		}
	}

	protected override void reset_cube() {
		if (Global.current_track==1){
			gameObject.renderer.material.SetColor("_Color",Color.white);
		}
		gameObject.SetActive (false);
		Destroy (this);
	}
}
