/*
 * Draws the game-over progress track and animates a skull hopping along it to the position
 * reached. Awake lays out sixteen ProgressSection clones in a row. MoveSkullToProgressBarPosition
 * tweens the white skull along an arched path and plays one bounce sound per hop. Its completion
 * callback swaps in the yellow skull when the run matches or beats highScore, or when the game was
 * won. highScore is shared between that callback and SetHighScore.
 */
using UnityEngine;
using System.Collections;

public class GameOverGraphics : MonoBehaviour {
	public TextMesh goldDisplay;
	public TextMesh turnsDisplay;
	public TextMesh levelDisplay;
	public SpriteRenderer enemyDisplay;
	public TextMesh enemyText;
	public TextMesh titleText;
	public GameObject portrait1;
	public GameObject portrait2;
	public GameObject killedByLine;
	public GameObject prizeLine;
	public GameObject unlockLine;
	public GameObject unlockObject;

	public GameObject progressSection;
	public ProgressSection[] progressBar;
	public Color[] mains;
	public Color[] drops;

	public GameObject yellowSkull;
	public GameObject whiteSkull;

	public Sprite flag;

	private int highScore = 0;

	void Awake() {
		progressBar = new ProgressSection[16];
		for(int i=0;i<16;i++) {
			// Sections sit 0.5625 apart, starting 4.22 left of this object. The index i/4 picks
			// the colour, so mains and drops need four entries; for example, sections 8 to 11 use
			// index 2.
			progressBar[i] = ((GameObject)Instantiate(progressSection, transform.position+new Vector3(-4.22f+0.5625f*i, -1f, 11), Quaternion.identity)).GetComponent<ProgressSection>();
			progressBar[i].main.color = mains[i/4];
			progressBar[i].drop.color = drops[i/4];
			progressBar[i].transform.parent = this.transform;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void HideProgressBar() {
		foreach(ProgressSection ps in progressBar) {
			ps.gameObject.SetActive(false);
		}
		yellowSkull.SetActive(false);
		whiteSkull.SetActive(false);
	}

	public void MoveSkullToProgressBarPosition(int position, bool won = false) {
		if (position == 0 && !won)
			return;
		// Each hop adds a start point, a midpoint raised 0.25 and an end point. Position 2 yields
		// 7 points: bar0, arc, bar1, bar1, arc, bar2, bar2. Position must be at most 15, because
		// progressBar[position] is read.
		Vector3[] positions = new Vector3[position*3+1];
		for(int i=0;i<position;i++) {
			positions [i * 3] = progressBar[i].transform.position;
			positions[i*3+1] = (progressBar[i+1].transform.position-progressBar[i].transform.position)*0.5f + progressBar[i].transform.position + Vector3.up*0.25f;
			positions [i * 3 + 2] = progressBar [i + 1].transform.position;
		}
		positions [position * 3] = progressBar [position].transform.position;

		GoSpline spline = new GoSpline(positions);

		// Each hop takes 0.25 s, which matches the spacing of the sounds in TriggerAudio.
		Go.to (whiteSkull.transform, position * 0.25f, new GoTweenConfig ().positionPath (spline).onComplete (delegate(AbstractGoTween x) {
			// The comparison uses <=, so equalling the previous best still lights the yellow
			// skull.
			if(highScore <= position || won) {
				whiteSkull.SetActive(false);
				yellowSkull.SetActive(true);

				if(won) {
					yellowSkull.GetComponent<SpriteRenderer>().sprite = flag;
				} 

				if(highScore <= position)
					SetHighScore(position);
			}
		}));

		StartCoroutine (TriggerAudio (position + 1));
	}

	IEnumerator TriggerAudio(int count) {
		// count is position+1, so position 3 plays three bounces 0.25 s apart, then the end clip.
		while (count>1) {
			AudioTriggerSystem.instance().PlayClipImmediate("progressbar_bounce");
			count--;
			yield return new WaitForSeconds(0.25f);
		}
		AudioTriggerSystem.instance().PlayClipImmediate("progressbar_end");
	}

	public void SetHighScore(int position) {
		highScore = position;
		yellowSkull.SetActive(true);
		yellowSkull.transform.position = progressBar[position].transform.position;
	}
}
