/*
 * Switches one shared AudioSource between two clips.
 */
using UnityEngine;

public class soundmanager : MonoBehaviour {

	public AudioSource ColliderSound;//调用audiosource组件
	public AudioClip beforestart;//调用声音文件
	public AudioClip playerstand;

	public void PlaybeforestartSound(){
		ColliderSound.clip = beforestart;//附上声音片段
		ColliderSound.Play();//播放声音
		// Never reset, so Playerstandsound also plays at half volume afterwards.
		ColliderSound.volume = 0.5f;
	}

	public void Playerstandsound(){
		ColliderSound.clip = playerstand;//附上声音片段
		ColliderSound.Play();//播放声音
	}
}
