/*
 * Waits two seconds after the scene starts, then loads the "testpage" scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class loshipa : MonoBehaviour {

	// Use this for initialization
	IEnumerator Start () {
		yield return new WaitForSeconds (2f);
		Application.LoadLevel ("testpage");
	}
}
