/*
 * Waits delayTime frames, then registers anim under the name "fish" and plays it; a value of zero
 * or less plays it during Start.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(Animation))]
public class animation_delay : MonoBehaviour {

	public int delayTime;
	public AnimationClip anim;

	// Use this for initialization
	void Start () {
		StartCoroutine (delay_anim ());
	}

	IEnumerator delay_anim() {
		for (int i=0; i<delayTime; i++) {
			yield return new WaitForEndOfFrame();
		}
		GetComponent<Animation> ().AddClip (anim, "fish");
		GetComponent<Animation> ().Play ("fish");

	}
}
