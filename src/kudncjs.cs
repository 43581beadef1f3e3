using System.Collections;
using System.Collections.Generic;
using System.Linq;
using SecPlayerPrefs;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The stage map. progress[0] is the current stage, 1-based; values of 8 or more
/// mean every stage is finished.
/// </summary>
public class kudncjs : MonoBehaviour {
	Sprite[] badgeSprites;
	int[] progress;
	public AudioClip[] dmv;
	public ScrollRect okd;
	public AudioSource pod;
	public Text ddb;
	public Animator tov;
	public GameObject vdo;
	bool canLeave,allCleared;
	// Use this for initialization
	protected void Start () {
		if (SecurePlayerPrefs.HasKey ("mamkx"))
			Camera.main.GetComponent<AudioSource> ().Stop ();
		else
			Camera.main.GetComponent<AudioSource> ().Play ();
		progress = SaveSystem.LoadValues();
		// Clamp to 7 so the indexing below stays inside the stage array; the all-cleared state is
		// kept in allCleared instead.
		if (progress [0] >= 8) {
			progress [0] = 7;
			allCleared = true;
			vdo.SetActive (true);
		}
		badgeSprites = Resources.LoadAll<Sprite> ("sutfnsks/lmjb");
		// Sorting by name puts the stage buttons in stage order, so index i is stage i+1.
		GameObject[] stages = GameObject.FindGameObjectsWithTag ("bilh").OrderBy (go => go.name).ToArray ();
		if (stages != null) {
			// On stage 1 nothing is finished, so only the first badge is marked as current.
			if (progress [0] == 1) {
				stages [0].transform.GetChild (1).GetChild (0).GetComponent<Image>().sprite = badgeSprites [0];
				stages [0].transform.GetChild (1).GetChild (0).GetComponent<RectTransform> ().sizeDelta = new Vector2 (30, 42);
				stages [0].transform.GetChild (1).GetComponent<Animator> ().Play ("currn_lb");
			} else {
				for (int i = 1; i <= stages.Length-1; i++) {
					// Stages before the current one are shown as finished and unlocked.
					if (progress [0] > i) {
						stages [i].transform.GetChild (0).GetComponent<Animator> ().enabled = false;
						stages [i].transform.GetChild (0).GetComponent<Image> ().sprite = Resources.Load<Sprite> ("nmdnima/tabope");
						stages [i].transform.GetChild (0).GetComponent<Mask> ().enabled = true;
						stages [i].transform.GetChild (0).GetChild (0).gameObject.SetActive (true);
						stages [i].transform.GetChild (0).GetComponent<RectTransform> ().sizeDelta = new Vector2 (276, 196);
						stages [i].GetComponent<hffh> ().isCon = true;
						stages [i].transform.GetChild (1).GetChild (0).GetComponent<RectTransform> ().sizeDelta = new Vector2 (30, 42);
						stages [i].transform.GetChild (1).GetChild (0).GetComponent<Image> ().sprite = badgeSprites [0];
						stages [i].transform.GetChild (1).GetComponent<Image> ().sprite = badgeSprites [3];
						stages [i].transform.GetChild (1).GetComponent<Animator> ().Play ("hicha");
					}
				}
				// When all are cleared no stage is marked as current.
				if (!allCleared) {
					stages [progress [0]-1].transform.GetChild (1).GetComponent<Animator> ().enabled = true;
					stages [progress [0]-1].transform.GetChild (1).GetComponent<Animator> ().Play ("currn_lb");
				}
				// Unlock the next stage's tile unless the current stage is the last one in the
				// array.
				if (stages.Length != progress [0]) {
					stages [progress [0]].transform.GetChild (0).GetComponent<Animator> ().enabled = false;
					stages [progress [0]].transform.GetChild (0).GetComponent<Image> ().sprite = Resources.Load<Sprite> ("nmdnima/tabope");
					stages [progress [0]].transform.GetChild (0).GetComponent<Mask> ().enabled = true;
					stages [progress[0]].transform.GetChild (0).GetChild (0).gameObject.SetActive (true);
					stages [progress [0]].transform.GetChild (0).GetComponent<RectTransform> ().sizeDelta = new Vector2 (276, 196);
					stages [progress [0]].transform.GetChild (1).GetComponent<Image> ().sprite = badgeSprites [3];
				}
			}
		}
		// Only scroll when the current stage is past the first screenful.
		if (progress [0] > 2) {
			okd.content.localPosition = new Vector3 (0f, 0f);
			StartCoroutine (scrollToCurrent ());
		}
		// Hides the transition overlay after 0.4 s and only then allows Escape to leave.
		StartCoroutine (changeScene (0));
	}
	/// <summary>
	/// k picks the exit: 0 opens the screen, 1 loads the chosen stage's level list, 141 the final stages,
	/// any other value goes back to the menu.
	/// </summary>
	IEnumerator changeScene(int k) {
		if (k == 0) {
			yield return new WaitForSeconds (0.4f);
			tov.transform.parent.gameObject.SetActive(false);
			canLeave = true;
		} else if (k == 1) {
			yield return new WaitForSeconds (0.5f);
			SceneManager.LoadScene ("skmdcllmxllc");
		} else if (k == 141) {
			yield return new WaitForSeconds (0.5f);
			SceneManager.LoadScene ("kodimcpam");
		} else  {
			yield return new WaitForSeconds (0.5f);
			SceneManager.LoadScene ("testpage");
		}
	}
	/// <summary>
	/// Clamps the scroll content between -1200 and 1250 on y.
	/// </summary>
	public void chnag(ScrollRect slider) {
		if (slider.content.anchoredPosition.y < -1200f) {
			slider.content.localPosition = new Vector3 (slider.content.anchoredPosition.x,-1200f,0);
		}
		if (slider.content.anchoredPosition.y > 1250f) {
			slider.content.localPosition = new Vector3 (slider.content.anchoredPosition.x,1250f,0);
		}
	}
	IEnumerator scrollToCurrent() {
		yield return new WaitForSeconds (0.3f);
		float yy = okd.content.localPosition.y;
		// For example, progress 7 moves by (7-5)*310 = 620; once all are cleared it moves by
		// (8-5)*380 = 1140.
		if (!allCleared)
			yy += (progress [0] - 5) * 310;
		else
			yy += ((progress [0] +1) - 5) * 380;
		okd.content.localPosition = new Vector3 (0, yy, 0);
	}
	public void OwnComponent(Animator ta) {
		// The fourth character of the parent's name is taken as the stage digit, so names must
		// keep a single digit there.
		if (ta.transform.parent.GetComponent<hffh>().isCon && int.Parse(ta.transform.parent.name[3] + string.Empty) <= progress [0]) {
			pod.clip = dmv [0];
			pod.Play ();
			canLeave = false;
			SecurePlayerPrefs.DeleteKey("f262dv");
			SecurePlayerPrefs.SetInt("ncuknu", int.Parse(ta.transform.parent.name[3] + string.Empty));
			// Stores the music position so the next scene can resume it.
			SecurePlayerPrefs.SetFloat("okdlc", Camera.main.GetComponent<AudioSource>().time);
			tov.transform.parent.gameObject.SetActive(true);
			tov.Play ("dokfa");
			StartCoroutine (changeScene (1));
		} else {
			pod.clip = dmv [1];
			pod.Play ();
			ta.enabled = true;
			ta.Play ("wloka");
		}
	}
	public void df2s() {
		if (allCleared) {
			pod.clip = dmv [0];
			pod.Play ();
			canLeave = false;
			SecurePlayerPrefs.SetBool("f262dv",true);
			SecurePlayerPrefs.SetFloat("okdlc", Camera.main.GetComponent<AudioSource>().time);
			tov.transform.parent.gameObject.SetActive(true);
			tov.Play ("dokfa");
			StartCoroutine (changeScene (141));
		} else {
			Debug.Log ("show text first done befor");
		}
	}
	void Update() {
		if (Input.GetKeyDown(KeyCode.Escape) && canLeave) {
			canLeave = false;
			tov.transform.parent.gameObject.SetActive(true);
			tov.Play ("dokfa");
			StartCoroutine (changeScene (9));
		}
	}
}
