using System;
using System.Linq;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

/// <summary>
/// The final stages' map. progress[0] holds the current stage (1-based after the offset below),
/// and it indexes the name-sorted stage buttons.
/// </summary>
public class upcinshd : MonoBehaviour {
	Sprite[] badgeSprites;
	int[] progress;
	public AudioClip[] dmv;
	public ScrollRect okd;
	public AudioSource pod;
	public Text ddb;
	public Animator tov;
	bool canLeave;
	bool allCleared=false;
	void Start () {
		if (SecPlayerPrefs.SecurePlayerPrefs.HasKey ("mamkx"))
			Camera.main.GetComponent<AudioSource>().Stop ();
		else 
			Camera.main.GetComponent<AudioSource>().Play ();
		
		progress = SaveSystem.LoadValues ();
		// Saved progress carries an offset of 7. It is removed here and added back when a stage is
		// chosen in OwnComponent.
		progress [0] -= 7;
		// Clamped to 7 so progress[0]-1 and progress[0] stay in range for a 7-button layout. For example, a
		// saved 16 becomes 9 and then 7.
		if(progress[0]>=7){
			progress[0]=7;
			allCleared=true;
		}
		Debug.Log (progress [0]);
		Debug.Log (progress [1]);
		Debug.Log (progress [2]);
		Debug.Log (progress [3]);

		badgeSprites = Resources.LoadAll<Sprite> ("sutfnsks/lmjb");

		{
			// Sorting by name is what makes index i match stage i+1. This needs the digit at
			// position 3 of each name to follow the same order.
			GameObject[] stages = GameObject.FindGameObjectsWithTag("bilh").OrderBy(go=>go.name).ToArray();
			if(stages!=null){
				// The first stage only gets the current-stage marker. No other button is unlocked.
				if(progress[0]==1){
					stages[0].transform.GetChild(1).GetChild(0).GetComponent<Image>().sprite = badgeSprites[0];
					stages[0].transform.GetChild(1).GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2(30.0f,42.0f);
					stages[0].transform.GetChild(1).GetComponent<Animator> ().Play ("currn_lb");
				}else{
					// Buttons below the current stage are shown as completed. Index 0 is skipped
					// here.
					for(int i=1;i<=stages.Length-1;i++){
						if (progress[0] > i) {
							stages[i].transform.GetChild(0).GetComponent<Animator>().enabled=false;
							stages[i].transform.GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite> ("nmdnima/tabope");
							stages[i].transform.GetChild(0).GetComponent<Mask>().enabled=true;
							stages[i].transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
							stages[i].transform.GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2(276.0f, 196.0f);
							stages[i].GetComponent<hffh> ().isCon = true;
							stages[i].transform.GetChild(1).GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2(30.0f,42.0f);
							stages[i].transform.GetChild(1).GetChild(0).GetComponent<Image> ().sprite = badgeSprites [0];
							stages[i].transform.GetChild(1).GetComponent<Image> ().sprite = badgeSprites [3];
							stages[i].transform.GetChild(1).GetComponent<Animator> ().Play ("hicha");
						}
					}
					// If progress[0] is 0 or less, or larger than the number of buttons, this index is
					// out of range.
					stages[progress[0]-1].transform.GetChild(1).GetComponent<Animator> ().enabled=true;
					stages[progress[0]-1].transform.GetChild(1).GetComponent<Animator> ().Play ("currn_lb");
					// The button after the current one gets the unlocked look. This is skipped
					// when the current stage is the last button.
					if (stages.Length != progress[0]) {
						stages[progress[0]].transform.GetChild(0).GetComponent<Animator>().enabled=false;
						stages[progress[0]].transform.GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite> ("nmdnima/tabope");
						stages[progress[0]].transform.GetChild(0).GetComponent<Mask>().enabled=true;
						stages[progress[0]].transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
						stages[progress[0]].transform.GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2(276.0f, 196.0f);
						stages[progress[0]].transform.GetChild(1).GetComponent<Image> ().sprite = badgeSprites [3];
					}
				}
			}
		}
		// Scrolling is only repositioned past stage 2. The reset to the origin comes before the
		// delayed offset in scrollToCurrent.
		if (progress [0] > 2) {
			okd.content.localPosition = new Vector3(0.0f,0.0f,0.0f);StartCoroutine (scrollToCurrent());
		}
		StartCoroutine (changeScene(0));
	}

	/// <summary>
	/// k selects the action. 0 hides the transition overlay and enables Back, 1 loads the level
	/// list, 141 the final stages' map and any other value the stage map, after 0.5 s.
	/// </summary>
	IEnumerator changeScene(int k){
		if (k == 0) {
			yield return new WaitForSeconds(0.4f);
			tov.transform.parent.gameObject.SetActive (false);
			canLeave = true;
		} else if (k == 1) {
			yield return new WaitForSeconds(0.5f);
			SceneManager.LoadScene ("skmdcllmxllc");
		} else if (k == 141) {
			yield return new WaitForSeconds(0.5f);
			SceneManager.LoadScene ("kodimcpam");
		} else {
			yield return new WaitForSeconds(0.5f);
			SceneManager.LoadScene ("onldmcnsj");
		}
	}

	public void chnag(ScrollRect slider)
	{
		// Clamps the scroll content to y in [-1200, 1250].
		if (slider.content.anchoredPosition.y<-1200) {
			slider.content.localPosition = new Vector3 (slider.content.anchoredPosition.x,-1200, 0.0f);
		}
		if (slider.content.anchoredPosition.y>1250) {
			slider.content.localPosition = new Vector3 (slider.content.anchoredPosition.x, 1250, 0.0f);
		}
	}

	IEnumerator scrollToCurrent(){
		yield return new WaitForSeconds(0.3f);
		float yy = okd.content.localPosition.y;
		// Moves 55 units per stage relative to stage 5. For example, stage 7 moves -110 and stage
		// 3 moves +110.
		yy += (progress [0] - 5) * -55;
		okd.content.localPosition = new Vector3 (0.0f,yy,0.0f);
	}

	public void OwnComponent(Animator ta){
		// The stage number is the single digit at index 3 of the parent's name, so stages above 9
		// cannot be parsed this way.
		if(ta.transform.parent.GetComponent<hffh>().isCon && int.Parse(ta.transform.parent.name[3]+string.Empty)<=progress[0]) {
			pod.clip=dmv[0];
			pod.Play();
			canLeave=false;
			// Saves with the +7 offset that Start subtracts again.
			SecPlayerPrefs.SecurePlayerPrefs.SetInt("ncuknu",int.Parse(ta.transform.parent.name[3]+string.Empty)+7);
			// Stores the music position so the next scene can resume it.
			SecPlayerPrefs.SecurePlayerPrefs.SetFloat("okdlc",Camera.main.GetComponent<AudioSource>().time);
			tov.transform.parent.gameObject.SetActive(true);
			tov.Play("dokfa");StartCoroutine (changeScene (1));
		}else{
			pod.clip=dmv[1];
			pod.Play();
			ta.enabled=true;
			ta.Play("wloka");
		}
	}

	public void df2s(){
		// Failures are swallowed, so nothing happens outside Android or when no app handles the
		// link.
		try{
			AndroidJavaClass intentClassObject = new AndroidJavaClass("android.content.Intent");
			AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
			AndroidJavaClass uriClass = new AndroidJavaClass ("android.net.Uri");

			intentObject.Call<AndroidJavaObject>("setAction", intentClassObject.GetStatic<string>("ACTION_VIEW"));
			intentObject.Call<AndroidJavaObject>("setData", uriClass.CallStatic<AndroidJavaObject>("parse", "myket://details?id=com.oblario.bohlol"));

			AndroidJavaClass unity = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject> ("currentActivity");
			currentActivity.Call ("startActivity", intentObject);
		}catch(Exception){}
	}
	
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			// canLeave is cleared first so repeated Back presses start only one scene load.
			if (canLeave) {
				canLeave=false;
				tov.transform.parent.gameObject.SetActive(true);
				tov.Play("dokfa");StartCoroutine (changeScene (9));
			}
		}
	}

}
