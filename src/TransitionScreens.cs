/*
 * Keeps one persistent instance that owns four transition overlays. On Start, any later copy
 * destroys itself. Each Play method starts a coroutine that shows an overlay, queues an audio
 * clip, plays an in animation, waits, plays an out animation, waits, and hides the overlay.
 * LoadMainGame also loads the scene "allTogether" asynchronously between its in and out halves.
 */
using UnityEngine;
using System.Collections;

public class TransitionScreens : MonoBehaviour {

	/// <summary>
	/// Set by the first instance to run Start; stays null until then.
	/// </summary>
	public static TransitionScreens instance;

	/// <summary>
	/// The scene 0 1.
	/// </summary>
	public GameObject scene_0_1;
	public GameObject scene_1_2;
	public GameObject scene_2_3;
	public GameObject scene_3_4;

	void Start () {
		if(instance == null){
			instance = this;
			DontDestroyOnLoad(this.gameObject);
		}else{
			// Destroy takes effect after the current frame, so the render order call below still
			// runs on this copy.
			GameObject.Destroy(this.gameObject);
		}
		// Sets sortingOrder 12 on every descendant with a renderer, at any depth; the root
		// object's own renderer is not changed.
		recursivelySetRenderOrder(transform,12);
	}

	void recursivelySetRenderOrder(Transform topLevel, int sortingOrder){
		foreach(Transform child in topLevel){
			if(child.renderer != null){
				child.renderer.sortingOrder = sortingOrder;
			}
			recursivelySetRenderOrder(child,sortingOrder);
		}
	}

	public void LoadGame(){
		StartCoroutine(LoadMainGame());
	}

	/// <summary>
	/// Works through instance's fields, so the overlays of the persistent object are animated.
	/// </summary>
	public IEnumerator LoadMainGame(){
		transform.position = new Vector3(8.5f,5,-10);
		instance.scene_0_1.SetActive(true);
		instance.scene_0_1.GetComponent<Animator>().Play("transition_0_1_in");
		AudioTriggerSystem.instance().QueueClip("transition_1");
		AudioTriggerSystem.instance().PlayQueue(true,1);
		// The in animation plays for one second before the scene load begins.
		yield return new WaitForSeconds(1);
		var async = Application.LoadLevelAsync("allTogether");	
		while(!async.isDone){
			// Yields one frame per check until the load finishes.
			yield return 0;
		}
		transform.position = new Vector3(8.0f,5.25f,-10);
		instance.scene_0_1.GetComponent<Animator>().Play("transition_0_1_out");
		// The out animation gets one second before the overlay is hidden.
		yield return new WaitForSeconds(1);
		instance.scene_0_1.SetActive(false);
	}

	public void PlayTransition1_2(){
		StartCoroutine(Transition1_2());
	}

	public void PlayTransition2_3(){
		StartCoroutine(Transition2_3());
	}

	public void PlayTransition3_4(){
		StartCoroutine(Transition3_4());
	}

	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Shows the overlay for 2.5 s of in animation and 2 s of out animation, 4.5 s in total; the
	/// other two transitions use the same timing.
	/// </summary>
	IEnumerator Transition1_2(){
		AudioTriggerSystem.instance().QueueClip("transition_2");
		AudioTriggerSystem.instance().PlayQueue(false,1);
		instance.scene_1_2.SetActive(true);
		instance.scene_1_2.GetComponent<Animator>().Play("1_2_in");
		yield return new WaitForSeconds(2.5f);
		instance.scene_1_2.GetComponent<Animator>().Play("1_2_out");
		yield return new WaitForSeconds(2);
		instance.scene_1_2.SetActive(false);
	}

	IEnumerator Transition2_3(){
		AudioTriggerSystem.instance().QueueClip("transition_3");
		AudioTriggerSystem.instance().PlayQueue(false,1);
		instance.scene_2_3.SetActive(true);
		instance.scene_2_3.GetComponent<Animator>().Play("2_3_in");
		yield return new WaitForSeconds(2.5f);
		instance.scene_2_3.GetComponent<Animator>().Play("2_3_out");
		yield return new WaitForSeconds(2);
		instance.scene_2_3.SetActive(false);
	}

	IEnumerator Transition3_4(){
		AudioTriggerSystem.instance().QueueClip("transition_4");
		AudioTriggerSystem.instance().PlayQueue(false,1);
		instance.scene_3_4.SetActive(true);
		instance.scene_3_4.GetComponent<Animator>().Play("3_4_in");
		yield return new WaitForSeconds(2.5f);
		instance.scene_3_4.GetComponent<Animator>().Play("3_4_out");
		yield return new WaitForSeconds(2);
		instance.scene_3_4.SetActive(false);
	}
}
