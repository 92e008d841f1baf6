using UnityEngine;

/// <summary>
/// One ring of the tunnel. It remembers where its pieces stand when it wakes, so that obstacles
/// that moved or hid them can be undone.
/// </summary>
public class Ring : MonoBehaviour {

	private Transform[] pezzi;
	private Vector3[] posizioni;

	void Awake(){
		pezzi=new Transform[transform.childCount];
		posizioni=new Vector3[pezzi.Length];
		for (int i=0; i<pezzi.Length; i++){
			pezzi[i]=transform.GetChild(i);
			posizioni[i]=pezzi[i].localPosition;
		}
	}

	public void reset_children_positions(){
		for (int i=0; i<pezzi.Length; i++){
			pezzi[i].localPosition=posizioni[i];
			pezzi[i].gameObject.SetActive(true);
		}
	}
}
