/*
 * Moves a cube around the edges of a 10-by-10 square centred on the local origin. Start places it
 * on a corner chosen by direction and verso. Update slides it along one edge per direction (0
 * down, 1 left, 2 up, 3 right). On passing the edge's end, it clamps to the corner and turns to
 * the next direction.
 */
using UnityEngine;

public class Rotation : BaseAnimation {

	private Transform Player;
	public float speed;
	public short verso;
	public short direction;
	public float distance;
	private Vector3 initPos;
	public AudioClip music;

	void Start () {
		if (verso==1){
			switch (direction){
			case 0:
				transform.localPosition=new Vector3(5,5,0);
				break;
			case 1:
				transform.localPosition=new Vector3(5,-5,0);
				break;
			case 2:
				transform.localPosition=new Vector3(-5,-5,0);
				break;
			case 3:
				transform.localPosition=new Vector3(-5,5,0);
				break;
			}
		}else{
			switch (direction){
			case 0:
				transform.localPosition=new Vector3(-5,5,0);
				break;
			case 1:
				transform.localPosition=new Vector3(5,5,0);
				break;
			case 2:
				transform.localPosition=new Vector3(5,-5,0);
				break;
			case 3:
				transform.localPosition=new Vector3(-5,-5,0);
				break;
			}
		}
	}
	
	void Update () {
		if (!Move.morte && activate){
			Vector3 movement=Vector3.zero;
			switch (direction){
			case 0:
				movement=transform.localPosition+Time.deltaTime*speed*Vector3.down;
				if (movement.y < -5){
					movement=new Vector3(movement.x ,-5 , 0);
					// With verso 1, direction 0 becomes (0+4+1)%4 = 1; with a verso of -1 it
					// becomes (0+4-1)%4 = 3, the added 4 keeping the sum non-negative.
					direction=(short)(( direction+4+verso )%4);
				}
				break;
			case 1:
				movement=transform.localPosition+Time.deltaTime*speed*Vector3.left;
				if (movement.x < -5){
					movement=new Vector3(-5 , movement.y , 0);
					direction=(short)(( direction+4+verso )%4);
				}
				break;
			case 2:
				movement=transform.localPosition+Time.deltaTime*speed*Vector3.up;
				if (movement.y > 5){
					movement=new Vector3(movement.x ,5 , 0);
					direction=(short)(( direction+4+verso )%4);
				}
				break;
			case 3:
				movement=transform.localPosition+Time.deltaTime*speed*Vector3.right;
				if (movement.x > 5){
					movement=new Vector3(5 , movement.y , 0);
					direction=(short)(( direction+4+verso )%4);
				}
				break;
			}
			transform.localPosition=movement;
		}
	}
	
	protected override void reset_cube() {
		if (Global.current_track==1){
			gameObject.renderer.material.SetColor("_Color",Color.white);
		}
		// Reset puts the cube back under the object named Tunnel before hiding it and removing
		// this component.
		gameObject.transform.parent=GameObject.Find("Tunnel").transform;
		gameObject.SetActive (false);
		Destroy (this);
	}
}
