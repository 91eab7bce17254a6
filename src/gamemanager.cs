using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class gamemanager : MonoBehaviour
{
    
    /// Advertisement STUFFFF///
    public string AndroidgameId;
    public string iOSgameId;
    public bool enableTestMode = true;

    //objects

    #pragma warning disable 169

    //enemy objects
    GameObject player;
    GameObject enemy;

    GameObject lamp;
    GameObject mycamera;
    GameObject taptostarting;
    GameObject SoundMgr;
    GameObject lamp5;
    GameObject levelnumber;
    GameObject bestscore;
    GameObject newlevel;
    GameObject youimage;
    GameObject finishanim;
    GameObject level1;
    Vector2 levelpos;

    public GameObject[] levels;
    public GameObject gameover;
    public GameObject enemywin;
    public GameObject lightdidnton;

    public AudioClip lightingonsound;
    public AudioClip walksound;
    public AudioClip winsound;
    public AudioClip deadsound;
    public AudioClip robsound;
    public AudioClip deadthsound;
    public AudioClip deadmusic; 
    public AudioClip timingsound; 

    public AudioSource ColliderSound;

    private float soundspeed=1f;

    bool intonextlevel=false;
    bool cameraintonextlevel=false;

    bool ifstartgame=false;
    bool iflighton=false;
    bool readytolight=false;
    bool ifseatempty=false;
    bool playercanstart=false;
    bool ifgameover=false;
    bool howtodeath=false;
    bool ifnextlevelstart=false;
    bool ifstartsoundplayed=false;
    bool finish=false;

    float enemystarttime;
    float myrandomstarttime;
    float starttime;
    float afterlighttime;

    int nextlevelnumber;

    private Vector2 nextpos;
    private Vector2 cameranextpos;
    private Vector2 nextlevelpos;

    private int distance;

    int count=1;
    int mybestscore=1;

    int lastlevelindex;

     public float[] cardrangs ;

    GoogleMobileADScript GoogleADMob;

    public GameObject skipPanel;
    public GameObject adsButton;
    public GameObject videofailmessage;
    public GameObject initlevel;
	
    void Start() {

        //记录保存
        Application.targetFrameRate = 60;
        string gameId = null;
    #if UNITY_IOS
          gameId = iOSgameId;
    #elif UNITY_ANDROID
          gameId = AndroidgameId;
    #else
          gameId = null;
    #endif
        
        Advertisement.Initialize(gameId, enableTestMode);

        count=PlayerPrefs.GetInt("tempcount",1);
    
        if(count!=1){
            Destroy(initlevel);            
            Instantiate(levels[PlayerPrefs.GetInt("nextlevelnumber",0)], new Vector3(-0.1951513f, 0.5766841f, 0f), Quaternion.identity); 
        }

        GoogleADMob = GameObject.Find("GoogleADMob").GetComponent<GoogleMobileADScript>();
        GoogleADMob.GetBanner().Hide();
        float  left= Camera.main.ScreenToWorldPoint(new Vector3(0,0,-10)).x;
        float  right= Camera.main.ScreenToWorldPoint(new Vector3(Screen.width,0,-10)).x;
        distance=(int)Mathf.Abs(right-left);
        Invoke("initobj",0.6f);

        taptostarting=GameObject.Find("taptostart");
        SoundMgr=GameObject.Find("soundmanager");

        levelnumber=GameObject.Find("levelnumber");
        levelnumber.GetComponent<Text>().text="LEVEL"+count;
        bestscore=GameObject.Find("highestscore");
        mybestscore=PlayerPrefs.GetInt("bestlevel",1);
        bestscore.GetComponent<Text>().text="YOU'VE GOT LEVEL "+mybestscore;

        youimage=GameObject.Find("you");

        finishanim=GameObject.Find("finish");
        finishanim.SetActive(false);
    }

    void initobj(){
        level1=GameObject.FindGameObjectWithTag("level"); 
        
        levelpos = level1.transform.position;
        mycamera=GameObject.Find("Camera");
        player=GameObject.Find("player");
        enemy=GameObject.Find("enemy");
        lamp = GameObject.Find("ready");
        lamp5= GameObject.Find("lamp5");
        lamp5.GetComponent<Renderer>().enabled = true;
        lamp5.SetActive(false);
    }

    void init(){
        enemy=GameObject.Find("enemy");
        lamp = GameObject.Find("ready");
        level1=GameObject.FindGameObjectWithTag("level"); 
        levelpos = level1.transform.position;
    }
    
	void Update () {	
        
        // 按下鼠标开始游戏
        if(Input.GetMouseButtonUp(0)||ifnextlevelstart){
            if(ifstartgame==false&&iflighton==false&&ifgameover==false&&finish==false){

                if(!ifstartsoundplayed){
                    lamp.GetComponent<Animator>().SetTrigger("start");                //ready动画播放
                    SoundMgr.GetComponent<soundmanager>().PlaybeforestartSound();     //开始时计时提示音响起
                    taptostarting.SetActive(false);   
                    ifstartsoundplayed=true;

                    Invoke("youdestroy",1.2f);
                }

                ColliderSound.clip=timingsound;
                SoundSpeedcontrol();
                ColliderSound.loop =true;
                ColliderSound.Play();
                ifstartgame=true;
                readytolight=true;
                myrandomstarttime=UnityEngine.Random.Range(3f, 5f);
                enemyspeedcontrol();
            }
     
        }

        if (Input.GetKey(KeyCode.Escape)) {
         #if UNITY_ANDROID || UNITY_WINRT
             Application.Quit();
         #endif
        }

        if(finish){
            Invoke("finished",13.5f);
        }
        //确保指示灯未打开且三秒内未打开
        if(readytolight&&!finish){

            starttime+=Time.deltaTime;
            if(starttime>=2){
                playercanstart=true;
            }

            //三秒后设置为指示灯亮起
            if(starttime>=myrandomstarttime&&!ifgameover){
                
                ColliderSound.clip=lightingonsound;
                ColliderSound.loop=false;
                ColliderSound.Play();

                lamp5.SetActive(true);
                lamp.SetActive(false);          //ready灯光灭掉
                starttime=0f;
                readytolight=false;             //指示灯开关
                    iflighton=true;             //灯光开启，与enemy相撞3秒左右播放动画
                    ifnextlevelstart=false;     //下一个level游戏开始
                    
            }
               
        }

        if(iflighton&&ifstartgame&&!ifseatempty&&!ifgameover){

            afterlighttime+=Time.deltaTime;
                
            if(afterlighttime>=enemystarttime){

                enemyevent();
            
                afterlighttime=0f;

            }
        }

        //确保在玩游戏的情况下，playercanstart说明点击后游戏开始
        //执行只有点击座位的动画，在指示灯启动时通过NextLevelPlayer实现
        if(Input.GetMouseButtonDown(0)){
            if(playercanstart&&ifseatempty==false){

                playerevent();
              
            }   
        }       
    

        //确保在玩游戏的情况下即iflighton=true时，玩家点击了
        //实现seat移动，玩家归位，然后下个level开始           
        if(intonextlevel){

            player.transform.Translate(Vector3.left * Time.deltaTime * 2f);

            if(player.transform.position.x-nextpos.x<=0.05){
                player.GetComponent<Animator>().SetTrigger("yesnextpos");
                intonextlevel=false;              
            }
        }

        if(cameraintonextlevel){

            mycamera.transform.Translate(Vector3.left * Time.deltaTime * 2.05f);

            if(mycamera.transform.position.x-cameranextpos.x<=0.05){

                cameraintonextlevel=false;              
            }
        }
    }
    //右边生成下一个矩形
    void ifintonextlevel(){
        
        nextpos = new Vector2(player.transform.position.x - distance * 1, player.transform.position.y);
        nextlevelpos= new Vector2(nextpos.x - 1.2151513f, levelpos.y);

        nextlevelnumber=Choose(cardrangs);
        
        if(nextlevelnumber==lastlevelindex){
            nextlevelnumber++;
            if(nextlevelnumber>levels.Length-1){
                nextlevelnumber=0;
            }

        }   
        lastlevelindex=nextlevelnumber;
        
        if(finish==false){
            PlayerPrefs.SetInt("nextlevelnumber",nextlevelnumber);
            Instantiate(levels[nextlevelnumber], nextlevelpos, Quaternion.identity);
    
            AudioSource.PlayClipAtPoint(walksound, gameObject.transform.position);
    
            //重启动画组件
    
            lamp = GameObject.Find("ready");
            lamp.GetComponent<Animator>().SetTrigger("start");
    
            Invoke("enemydead",0.4f);
        }

        if(count<=43){
            intonextlevel=true; 
        }else if(count>43){
            intonextlevel=true;
            finish=true;

        }
        
    }

    void enemydead(){
        enemy.GetComponent<Animator>().SetTrigger("ifdead");
     
        AudioSource.PlayClipAtPoint(winsound, gameObject.transform.position);
    }    
  
    void playerwalk(){
        levelnumber.GetComponent<Text>().enabled=false;
        bestscore.GetComponent<Text>().enabled=false;
        player.GetComponent<Animator>().SetBool("yesiwin",true);
    }

    void medead(){ 
        AudioSource.PlayClipAtPoint(deadsound, gameObject.transform.position);
        player.GetComponent<Animator>().SetTrigger("ifdead");
    }
    
    void Deadsound(){
        AudioSource.PlayClipAtPoint(deadthsound, gameObject.transform.position);
    }

    void cameragointonextlevel(){
        
        cameranextpos= new Vector2(nextlevelpos.x, player.transform.position.y);

        cameraintonextlevel=true;

    }    

    //指示灯启动前玩家点击座位
    void playerevent(){

        //玩家因过早抢座位而死亡
        if(iflighton==false){

            playercanstart=false;
            ColliderSound.clip=robsound;
            ColliderSound.loop=false;
            ColliderSound.Play();
            
            Invoke("Gameover",1.5f);
            
            howtodeath=true;
            ifgameover=true;
            readytolight=false; 
            lamp.SetActive(false);
            ifstartgame=false;        
       
            ifseatempty=true;
       
            player.transform.position = Vector2.Lerp (player.transform.position, new Vector2(player.transform.position.x-1, player.transform.position.y), Time.deltaTime*90f);

            Invoke("Deadsound",1.3f);

            player.GetComponent<Animator>().SetTrigger("robtodead");
            Invoke("playermovement",1.38f);
        
        }

        //玩家在指示灯启动后抢座位
        //移动游戏矩形
        if(iflighton==true){
            playercanstart=false;
        
            ifseatempty=true;

            AudioSource.PlayClipAtPoint(robsound, gameObject.transform.position);
            player.GetComponent<Animator>().SetTrigger("ifgot");
            Invoke("playerwalk",1.3f);

            if(count==44){
                finish=true;
                Invoke("finishanimplay",3f);
            }

            player.transform.position = Vector2.Lerp (player.transform.position, new Vector2(player.transform.position.x-1, player.transform.position.y), Time.deltaTime*90f);
            Destroy(level1,2.2f);
  
            Invoke("lamp5down",2.401f);
            Invoke("ifintonextlevel",1.4f);//玩家走到下一个矩形可以和右边enemy比赛
            Invoke("cameragointonextlevel",1.45f); 

            Invoke("nextlevelreadytostart",4f);
        }
    }

    

    //玩家不再碰到灯，执行死亡动画，触发下一次明灯
    void enemyevent(){

        AudioSource.PlayClipAtPoint(robsound, gameObject.transform.position);
        enemy.GetComponent<Animator>().SetTrigger("ifgot");
        ifseatempty=true;
        Invoke("medead",1f);
        Gameover();
        howtodeath=false;
    }

    void nextlevelreadytostart(){
        

        count++;

        if(count>mybestscore){

            PlayerPrefs.SetInt("bestlevel",count);

        }
        mybestscore=PlayerPrefs.GetInt("bestlevel",1);
        bestscore.GetComponent<Text>().text="YOU'VE GOT LEVEL "+mybestscore;

        if(finish==false){

            levelnumber.GetComponent<Text>().enabled=true;
            bestscore.GetComponent<Text>().enabled=true;
            levelnumber.GetComponent<Text>().text="LEVEL"+count;
            readytolight=true; //指示灯开关
            afterlighttime=0;
            starttime=0;
            init();

        }

        ifnextlevelstart=true;
        ifstartgame=false;
        iflighton=false;
        ifseatempty=false;
        playercanstart=false;

        player.GetComponent<Animator>().SetBool("yesiwin",false);

        ifseatempty=false;
    }
    
    void lamp5down(){
        if(finish==false){
            lamp5= GameObject.Find("lamp5");
            lamp5.SetActive(false);
        }
    }

    void Gameover(){
        PlayerPrefs.SetInt("tempcount",count);
        showAD();
        lamp5.SetActive(false);
        gameover.SetActive(true);
        if(howtodeath==false){
            enemywin.SetActive(true);
            lightdidnton.SetActive(false);

        }else if(howtodeath==true){
            enemywin.SetActive(false);
            lightdidnton.SetActive(true);

        }
        showadsButton();
        AudioSource.PlayClipAtPoint(deadmusic, gameObject.transform.position);

    }

    void enemyspeedcontrol(){

        if(count<2){
            enemystarttime=UnityEngine.Random.Range(1f, 1.1f);
        }
        else if(count>=2&&count<4){
            enemystarttime=UnityEngine.Random.Range(0.5f, 0.55f);
        }
        else if(count>=4&&count<6){
            enemystarttime=UnityEngine.Random.Range(0.4f, 0.5f);
        }
        else if(count>=6&&count<10){
            enemystarttime=UnityEngine.Random.Range(0.39f, 0.4f);
        }
        else if(count>=10&&count<17){
            enemystarttime=UnityEngine.Random.Range(0.39f, 0.395f);
        }
        else if(count>=17&&count<22){
            enemystarttime=UnityEngine.Random.Range(0.38f, 0.39f);
        }
        else if(count>=22&&count<25){
            enemystarttime=UnityEngine.Random.Range(0.375f, 0.38f);
        }
        else if(count>=25&&count<33){
            enemystarttime=UnityEngine.Random.Range(0.365f, 0.37f);
        }
        else if(count>=33&&count<39){
            enemystarttime=UnityEngine.Random.Range(0.35f, 0.36f);
        }
        else if(count>=39&&count<42){
            enemystarttime=UnityEngine.Random.Range(0.345f, 0.35f);
        }
        else if(count>=42&&count<=44){
            enemystarttime=UnityEngine.Random.Range(0.34f, 0.345f);
        } 
    }

    void SoundSpeedcontrol(){
        if(count<=20){
            soundspeed=soundspeed+0.05f;
            ColliderSound.pitch=soundspeed;
            
        }else{
            ColliderSound.pitch=2f;
        }
    }
    void youdestroy(){
        youimage.SetActive(false);
    }
    void playermovement(){
        player.transform.position = Vector2.Lerp (player.transform.position, new Vector2(player.transform.position.x+1, player.transform.position.y), Time.deltaTime*90f);

    }
   
    public void retrybuttonevent(){

        PlayerPrefs.SetInt("tempcount",1);
        Application.LoadLevel(1);

    }
    public void doublebutton(){
        Application.LoadLevel(2);
    }
     int Choose(float[] probs) {
    float total = 0;
    foreach (float elem in probs) {
        total += elem;
    }
    float randomPoint = UnityEngine.Random.value * total;

    for (int i = 0; i < probs.Length; i++) {
        if (randomPoint < probs[i]) {
            return i;
        }
        else {
            randomPoint -= probs[i];
        }
    }
    return 0;
}

void finished(){
    Application.LoadLevel(0);
}

void finishanimplay(){
    finishanim.SetActive(true);
}

IEnumerator PrepareAD () {
    yield return new WaitForSeconds(1.5f);
    if(UnityEngine.Random.Range(0,15)<=3){
            
        GoogleADMob.ShowInterstitial();
    }else{
           GoogleADMob.GetBanner().Show();
    }
}

public void showAD(){
       StartCoroutine(PrepareAD());
}

void showadsButton(){
       Vector3 position=adsButton.transform.position;
       adsButton.transform.Translate(800f,0f,0f);
       adsButton.SetActive(true);
       iTween.MoveTo(adsButton,iTween.Hash("position",position,"easetype",iTween.EaseType.easeOutQuad,"time",0.5f));
}

public void showskipPanel(){
       Vector3 position=skipPanel.transform.position;
       skipPanel.transform.Translate(-600f,0f,0f);
       skipPanel.SetActive(true);
       iTween.MoveTo(skipPanel,iTween.Hash("position",position,"easetype",iTween.EaseType.easeOutQuad,"time",0.8f));
}

public void hideskipPanel(){
       skipPanel.SetActive(false);
}
public void watchVideo(){
       hideskipPanel();
       ShowRewardedAd();
}

void showVideoFailedMessage(){
       Vector3 position=videofailmessage.transform.position;
       videofailmessage.transform.Translate(0f,611f,0f);
       videofailmessage.gameObject.SetActive(true);
       iTween.MoveTo(videofailmessage.gameObject,iTween.Hash("position",position,"easetype",iTween.EaseType.easeOutCirc,"time",1f));
       Invoke("hideVideoFailMessage",3f); 
}

void hideVideoFailMessage(){
        videofailmessage.gameObject.SetActive(false);
}


    public void ShowRewardedAd()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            ShowOptions options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }else if(Advertisement.IsReady())
        {
            Advertisement.Show();    
        }else{
            showVideoFailedMessage();
        }
    }

    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                Application.LoadLevel(1);
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                showVideoFailedMessage();
                break;
        }
    }



}
