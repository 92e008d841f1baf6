/*
 * Base for pooled cube animations that start after a countdown. setup stores the delay and pushes
 * the object onto the front of a static doubly linked list. Each activate_animation call
 * decrements the delay. When it reaches exactly zero the animation activates, turns black on track
 * 1, and unlinks itself, moving the list head on if it was first.
 */
using UnityEngine;

public abstract class BaseAnimation : MonoBehaviour {
	
	public static BaseAnimation first_of_pool = null;
	public int delay; 
	public bool activate;
	public BaseAnimation next_animation_pointer;
	public BaseAnimation pointed_by;

	public void setup(int d){
		delay=d;
		insert_in_list();
	}

	public void activate_animation(){
		delay--;
		if (delay==0){
			activate=true;
			if (Global.current_track==1 && gameObject.renderer!=null){
				gameObject.renderer.material.SetColor("_Color",Color.black);
			}

			if (pointed_by!=null && next_animation_pointer!=null){
				pointed_by.next_animation_pointer=next_animation_pointer;
				next_animation_pointer.pointed_by=pointed_by;
			}else if (pointed_by != null){
				pointed_by.next_animation_pointer=null;
			}else if (next_animation_pointer != null){
				next_animation_pointer.pointed_by=null;
				first_of_pool=next_animation_pointer;
			}else{
				first_of_pool=null;
			}
		}
	}

	private void insert_in_list(){
		if (first_of_pool==null){
			first_of_pool=this;
			next_animation_pointer=null;
		}else{
			next_animation_pointer=first_of_pool;
			first_of_pool.pointed_by=this;
			first_of_pool=this;
		}
		pointed_by=null;
	}

	protected abstract void reset_cube();
}
