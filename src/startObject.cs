/*
 * Opens a fixed web page in the browser when showprivate is called.
 */
using UnityEngine;

public class startObject : MonoBehaviour {


	public void showprivate(){
		Application.OpenURL ("https://studio.example/44chairs");
	}
}
