/*
 * Menu handlers: Classic saves tempcount 1 and loads scene 1, twoplayers loads scene 2, and Escape
 * quits.
 */
using UnityEngine;

public class manager : MonoBehaviour {

	public void Classic()
	{
		PlayerPrefs.SetInt ("tempcount", 1);
		Application.LoadLevel (1);
	}

	public void twoplayers()
	{
		Application.LoadLevel (2);
	}

	void Update () {
		if(Input.GetKey(KeyCode.Escape)){
			Application.Quit();
		}
	}
}
