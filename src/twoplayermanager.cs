/*
 * Runs a two-player reaction match: after a tap a looping sound plays until a lamp lights at a
 * random moment; the first press after that scores, and a press before it ends the match. Update
 * drives the timer and the five-point check, and PlayerA and PlayerB handle the buttons. Later
 * steps run through Invoke by method name, so renaming those methods breaks them silently.
 * gameover also schedules an ad.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class twoplayermanager : MonoBehaviour {
	//声音管理
	public AudioSource ColliderSound;//调用audiosource组件

	public AudioClip timingsound;//调用声音文件
	public AudioClip lightingonsound;
	public AudioClip deadsound;
	public AudioClip robsound;
	public AudioClip winsound;
								//场景管理
	GameObject lamp4;
	GameObject lamp5;
	GameObject enemy;
	GameObject player;
	GameObject A_score;
	GameObject B_score;
	GameObject attention;
	GameObject taptostart;
	GameObject winnerA;
	GameObject winnerB;
	GameObject buttonA;
	GameObject buttonB;
	public GameObject leftbutton;
	public GameObject rightbutton;
	bool ifgamestart;
	bool readytolight;
	bool playercanstart;
	/// <summary>
	/// Set by the first press in a round; it blocks the other button, taps and the timer until the
	/// next round clears it.
	/// </summary>
	bool ifseatempty;
	bool gamestart;
	bool ifnext;
	bool ifgameover;
	bool ifwin;
	float myrandomstarttime;
	float starttime;
	int enemyscore;
	int playerscore;
	/// <summary>
	/// A value of 1 shows winnerA and triggers ifdead on enemy; 2 shows winnerB and triggers ifdead
	/// on player.
	/// </summary>
	int losenumber;
	private GoogleMobileADScript GoogleADMob;

	void Start () {
		Application.targetFrameRate = 60;
		GoogleADMob = GameObject.Find ("GoogleADMob").GetComponent<GoogleMobileADScript> ();
		GoogleADMob.GetBanner ().Hide ();
		// GameObject.Find only returns active objects, so each object is found before being
		// deactivated and kept in a field for reuse.
		lamp4 = GameObject.Find ("lamp4");
		lamp5 = GameObject.Find ("lamp5");
		lamp5.SetActive (false);
		enemy = GameObject.Find ("enemy");
		player = GameObject.Find ("player");
		winnerA = GameObject.Find ("winnerA");
		winnerB = GameObject.Find ("winnerB");
		winnerA.SetActive (false);
		winnerB.SetActive (false);
		A_score = GameObject.Find ("Ascore");
		B_score = GameObject.Find ("Bscore");
		buttonA = GameObject.Find ("buttonA");
		buttonB = GameObject.Find ("buttonB");
		buttonA.SetActive (false);
		buttonB.SetActive (false);
		attention = GameObject.Find ("attention");
		taptostart = GameObject.Find ("taptostart");
	}
	
	void Update () {
		//游戏开始
		if (Input.GetMouseButtonUp (0) && !ifgameover && !ifwin && !ifseatempty || ifnext) {
			// This ifgameover check is what stops the ifnext path from restarting play after the
			// match ends.
			if (!ifgamestart && !ifgameover) {
				ColliderSound.clip = timingsound;//附上声音片段
				ColliderSound.loop = true;
				ColliderSound.Play ();
				// The lamp lights between 3 and 7 seconds in; since that is never below 2, the
				// buttons always appear first.
				myrandomstarttime = Random.Range (3.0f, 7.0f);
				ifgamestart = true;
				readytolight = true;
				attention.GetComponent<Animator> ().SetTrigger ("start");
				taptostart.GetComponent<Animator> ().SetTrigger ("start");
			}
		}
		if (readytolight && !ifseatempty&&!ifgameover) {
			starttime += Time.deltaTime;
			if (starttime >= 2.0f) {
				playercanstart = true;
				leftbutton.SetActive (true);
				rightbutton.SetActive (true);
			}
			//开灯
			if (starttime >= myrandomstarttime) {
				ColliderSound.clip = lightingonsound;//附上声音片段
				ColliderSound.loop = false;
				ColliderSound.Play ();
				lamp5.SetActive (true);
				lamp4.SetActive (false);
				starttime = 0;
				readytolight = false;
				gamestart = true;
			}
		}
		if (!ifgameover && !ifwin) {
			// ifwin keeps this from scheduling gameover again on every frame of the one-second
			// wait.
			if (enemyscore == 5) {
				losenumber = 2;
				ifwin = true;
				Invoke ("gameover", 1.0f);
			} else if (playerscore == 5) {
				losenumber = 1;
				ifwin = true;
				Invoke ("gameover", 1.0f);
			}
		}
			

		//退出键
		if(Input.GetKey(KeyCode.Escape)){
			Application.Quit();
		}
	}

	/// <summary>
	/// After the lamp lights, a press from A raises enemyscore; before it, the press sets
	/// losenumber 1. The first branch sets ifseatempty, so the second cannot also run in the same
	/// call.
	/// </summary>
	public void PlayerA(){
		//A得分
		if (!ifseatempty && gamestart) {
			enemy.GetComponent<Animator>().SetTrigger("ifgotA");
			AudioSource.PlayClipAtPoint(robsound,this.gameObject.transform.position);
			ifseatempty = true;
			// Called before the increment, so the first point enables child 0 of B_score.
			enemyscorepicture ();
			enemyscore++;
			Invoke ("enemynextlevel",2.0f);
		}
		//A过早
		if (!ifseatempty && !gamestart) {
			enemy.GetComponent<Animator>().SetTrigger("ifgotA");
			AudioSource.PlayClipAtPoint(robsound,this.gameObject.transform.position);
			// The outcome is staggered: the dead sound plays at 0.8 s, robtodead at 1.1 s and
			// gameover at 1.5 s.
			Invoke ("enemyrobtodead",1.1f);
			ifseatempty = true;
			ColliderSound.Stop ();
			Invoke ("Deadsound",0.8f);
			losenumber = 1;
			Invoke ("gameover", 1.5f);
		}
	}
	/// <summary>
	/// Mirror of PlayerA for player, A_score and playerscore; an early press sets losenumber 2.
	/// </summary>
	public void PlayerB(){
		//B得分
		if (!ifseatempty && gamestart) {
			player.GetComponent<Animator>().SetTrigger("ifgot");
			AudioSource.PlayClipAtPoint(robsound,this.gameObject.transform.position);
			ifseatempty = true;
			playerscorepicture ();
			playerscore++;
			Invoke ("playernextlevel",2.0f);
		}
		//B过早
		if (!ifseatempty && !gamestart) {
			player.GetComponent<Animator>().SetTrigger("ifgot");
			AudioSource.PlayClipAtPoint(robsound,this.gameObject.transform.position);
			Invoke ("playerrobtodead",1.1f);
			ifseatempty = true;
			ColliderSound.Stop ();
			Invoke ("Deadsound",0.8f);
			losenumber = 2;
			Invoke ("gameover", 1.5f);
		}
	}

	void Deadsound(){
		ColliderSound.clip = deadsound;//附上声音片段
		ColliderSound.loop = false;
		ColliderSound.Play ();
	}

	void gameover(){
		// The ad is only scheduled here; PrepareAD waits 1.8 s before showing it.
		showAD ();
		readytolight = false;
		leftbutton.SetActive(false);
		rightbutton.SetActive(false);
		ColliderSound.clip = winsound;//附上声音片段
		ColliderSound.loop = false;
		ColliderSound.Play ();
		ifgameover = true;
		if (losenumber == 1) {
			winnerA.SetActive (true);
			buttonA.SetActive (true);
			enemy.GetComponent<Animator>().SetTrigger("ifdead");
		}
		if (losenumber == 2) {
			winnerB.SetActive (true);
			buttonB.SetActive (true);
			player.GetComponent<Animator>().SetTrigger("ifdead");
		}
	}

	/// <summary>
	/// Runs 2 s after a scoring press and restores the unlit lamp; setting ifnext makes Update
	/// start the next round unprompted.
	/// </summary>
	void enemynextlevel(){
		ifgamestart = false;
		gamestart = false;
		ifnext = true;
		enemy.GetComponent<Animator>().SetTrigger("win");
		playercanstart = false;
		lamp4.SetActive(true);
		lamp5.SetActive (false);
		ifseatempty = false;
		leftbutton.SetActive(false);
		rightbutton.SetActive(false);
	}

	void playernextlevel(){
		ifgamestart = false;
		gamestart = false;
		ifnext = true;
		player.GetComponent<Animator>().SetTrigger("win");
		playercanstart = false;
		lamp4.SetActive(true);
		lamp5.SetActive (false);
		ifseatempty = false;
		leftbutton.SetActive(false);
		rightbutton.SetActive(false);
	}

	void enemyrobtodead(){
		enemy.GetComponent<Animator>().SetTrigger("robtodead");
	}

	void playerrobtodead(){
		player.GetComponent<Animator>().SetTrigger("robtodead");
	}

	/// <summary>
	/// Enables the B_score child whose index equals enemyscore, so a score of 2 lights child 2;
	/// values outside 0 to 5 change nothing.
	/// </summary>
	void enemyscorepicture(){
		//得分状态改变
		if(enemyscore==0){
			B_score.transform.GetChild(0).GetComponent<Image>().enabled = true;
		}else if(enemyscore==1){
			B_score.transform.GetChild(1).GetComponent<Image>().enabled = true;
		}else if(enemyscore==2){
			B_score.transform.GetChild(2).GetComponent<Image>().enabled = true;
		}else if(enemyscore==3){
			B_score.transform.GetChild(3).GetComponent<Image>().enabled = true;
		}else if(enemyscore==4){
			B_score.transform.GetChild(4).GetComponent<Image>().enabled = true;
		}else if(enemyscore==5){
			B_score.transform.GetChild(5).GetComponent<Image>().enabled = true;
		}
	}
	void playerscorepicture(){
		//得分状态改变
		if(playerscore==0){
			A_score.transform.GetChild(0).GetComponent<Image>().enabled = true;
		}else if(playerscore==1){
			A_score.transform.GetChild(1).GetComponent<Image>().enabled = true;
		}else if(playerscore==2){
			A_score.transform.GetChild(2).GetComponent<Image>().enabled = true;
		}else if(playerscore==3){
			A_score.transform.GetChild(3).GetComponent<Image>().enabled = true;
		}else if(playerscore==4){
			A_score.transform.GetChild(4).GetComponent<Image>().enabled = true;
		}else if(playerscore==5){
			A_score.transform.GetChild(5).GetComponent<Image>().enabled = true;
		}
	}



	/// <summary>
	/// Reloads scene 2, which resets all round state.
	/// </summary>
	public void retrybutton(){
		Application.LoadLevel (2);
	}

	public void singlebutton(){
		Application.LoadLevel (1);
	}

	// 广告目录 //
	IEnumerator PrepareAD()
	{
		yield return new WaitForSeconds (1.8f);
		// The integer Range excludes 15, so values 0 to 4 give a one-in-three chance of an
		// interstitial; otherwise the banner is shown.
		if (Random.Range (0, 15) <= 4) {
			GoogleADMob.ShowInterstitial ();
		} else {
			GoogleADMob.GetBanner ().Show ();
		}
	}

	public void showAD()
	{
		StartCoroutine (PrepareAD ());
	}


}
