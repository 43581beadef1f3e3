using System;
using System.Linq;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

/// <summary>
/// Level-selection menu. stc[0] holds the current level number (1-based after the offset below),
/// and it indexes the name-sorted level buttons.
/// </summary>
public class upcinshd : MonoBehaviour {
	Sprite[] sprit;
	int[] stc;
	public AudioClip[] dmv;
	public ScrollRect okd;
	public AudioSource pod;
	public Text ddb;
	public Animator tov;
	bool finb;
	bool fas=false;
	void Start () {
		if (SecPlayerPrefs.SecurePlayerPrefs.HasKey ("mamkx"))
			Camera.main.GetComponent<AudioSource>().Stop ();
		else 
			Camera.main.GetComponent<AudioSource>().Play ();
		
		stc = SaveSystem.LoadValues ();
		// Saved progress carries an offset of 7. It is removed here and added back when a level is
		// saved in OwnComponent.
		stc [0] -= 7;
		// Clamped to 7 so stc[0]-1 and stc[0] stay in range for a 7-button layout. For example, a
		// saved 16 becomes 9 and then 7.
		if(stc[0]>=7){
			stc[0]=7;
			fas=true;
		}
		Debug.Log (stc [0]);
		Debug.Log (stc [1]);
		Debug.Log (stc [2]);
		Debug.Log (stc [3]);

		sprit = Resources.LoadAll<Sprite> ("sutfnsks/lmjb");

		{
			// Sorting by name is what makes index i match level i+1. This needs the digit at
			// position 3 of each name to follow the same order.
			GameObject[] levels = GameObject.FindGameObjectsWithTag("bilh").OrderBy(go=>go.name).ToArray();
			if(levels!=null){
				// Level 1 only gets the current-level marker. No other button is unlocked.
				if(stc[0]==1){
					levels[0].transform.GetChild(1).GetChild(0).GetComponent<Image>().sprite = sprit[0];
					levels[0].transform.GetChild(1).GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2(30.0f,42.0f);
					levels[0].transform.GetChild(1).GetComponent<Animator> ().Play ("currn_lb");
				}else{
					// Buttons below the current level are shown as completed. Index 0 is skipped
					// here.
					for(int i=1;i<=levels.Length-1;i++){
						if (stc[0] > i) {
							levels[i].transform.GetChild(0).GetComponent<Animator>().enabled=false;
							levels[i].transform.GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite> ("nmdnima/tabope");
							levels[i].transform.GetChild(0).GetComponent<Mask>().enabled=true;
							levels[i].transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
							levels[i].transform.GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2(276.0f, 196.0f);
							levels[i].GetComponent<hffh> ().isCon = true;
							levels[i].transform.GetChild(1).GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2(30.0f,42.0f);
							levels[i].transform.GetChild(1).GetChild(0).GetComponent<Image> ().sprite = sprit [0];
							levels[i].transform.GetChild(1).GetComponent<Image> ().sprite = sprit [3];
							levels[i].transform.GetChild(1).GetComponent<Animator> ().Play ("hicha");
						}
					}
					// If stc[0] is 0 or less, or larger than the number of buttons, this index is
					// out of range.
					levels[stc[0]-1].transform.GetChild(1).GetComponent<Animator> ().enabled=true;
					levels[stc[0]-1].transform.GetChild(1).GetComponent<Animator> ().Play ("currn_lb");
					// The button after the current one gets the unlocked look. This is skipped
					// when the current level is the last button.
					if (levels.Length != stc[0]) {
						levels[stc[0]].transform.GetChild(0).GetComponent<Animator>().enabled=false;
						levels[stc[0]].transform.GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite> ("nmdnima/tabope");
						levels[stc[0]].transform.GetChild(0).GetComponent<Mask>().enabled=true;
						levels[stc[0]].transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
						levels[stc[0]].transform.GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2(276.0f, 196.0f);
						levels[stc[0]].transform.GetChild(1).GetComponent<Image> ().sprite = sprit [3];
					}
				}
			}
		}
		// Scrolling is only repositioned past level 2. The reset to the origin comes before the
		// delayed offset in dd.
		if (stc [0] > 2) {
			okd.content.localPosition = new Vector3(0.0f,0.0f,0.0f);StartCoroutine (dd());
		}
		StartCoroutine (yunda(0));
	}

	/// <summary>
	/// k selects the action. 0 hides the transition overlay and enables Back, 1 loads the game
	/// scene, 141 and any other value load other scenes after 0.5 s.
	/// </summary>
	IEnumerator yunda(int k){
		if (k == 0) {
			yield return new WaitForSeconds(0.4f);
			tov.transform.parent.gameObject.SetActive (false);
			finb = true;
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

	IEnumerator dd(){
		yield return new WaitForSeconds(0.3f);
		float yy = okd.content.localPosition.y;
		// Moves 55 units per level relative to level 5. For example, level 7 moves -110 and level
		// 3 moves +110.
		yy += (stc [0] - 5) * -55;
		okd.content.localPosition = new Vector3 (0.0f,yy,0.0f);
	}

	public void OwnComponent(Animator ta){
		// The level number is the single digit at index 3 of the parent's name, so levels above 9
		// cannot be parsed this way.
		if(ta.transform.parent.GetComponent<hffh>().isCon && int.Parse(ta.transform.parent.name[3]+string.Empty)<=stc[0]) {
			pod.clip=dmv[0];
			pod.Play();
			finb=false;
			// Saves with the +7 offset that Start subtracts again.
			SecPlayerPrefs.SecurePlayerPrefs.SetInt("ncuknu",int.Parse(ta.transform.parent.name[3]+string.Empty)+7);
			// Stores the music position, likely so the next scene can resume from the same point.
			SecPlayerPrefs.SecurePlayerPrefs.SetFloat("okdlc",Camera.main.GetComponent<AudioSource>().time);
			tov.transform.parent.gameObject.SetActive(true);
			tov.Play("dokfa");StartCoroutine (yunda (1));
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
			// finb is cleared first so repeated Back presses start only one scene load.
			if (finb) {
				finb=false;
				tov.transform.parent.gameObject.SetActive(true);
				tov.Play("dokfa");StartCoroutine (yunda (9));
			}
		}
	}

}
