/*
 * Shows a "Loading" label and opens the scene named in the static levelName, which other screens
 * set before loading this one. Each frame Update starts loadLevelAfterWait and asks the Music
 * object to adjust its volume. Once that level's stream progress reads 1, the coroutine waits
 * timeDelay seconds and then loads it.
 */
using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour
{
	
	float originalWidth = 2048f;
	float originalHeight= 1536f;
	private Vector3 scale;
	
	private Music bg_Music;
	public static string levelName;
	
	public Font textFont;
	public GUISkin skin;
	
	public float timeDelay= 0.01f;
	
	public virtual void  Start (){
		// Load The Prev. Played Music.
		bg_Music = (Music) FindObjectOfType(typeof(Music));
		
	}
	
	public virtual void  Update (){
		// A new coroutine starts every frame; each checks the progress once and ends without
		// loading if it is below 1.
		StartCoroutine(loadLevelAfterWait());
		bg_Music.SendMessage("adjustVolume");
	}
	
	public virtual IEnumerator  loadLevelAfterWait (){
		if(Application.GetStreamProgressForLevel(levelName)==1)
		{
			yield return new WaitForSeconds(timeDelay);
			Application.LoadLevel(levelName);
		}
	}
	
	
	
	
	public virtual void  OnGUI (){
		
		GUI.skin=skin;
		GUI.skin.font=textFont;
		
		//Calculate scale of GUI
		scale.x = Screen.width/originalWidth;
		scale.y = Screen.height/originalHeight;
		scale.z = 1;
		
		//Apply GUI matrix based on scale
		var svMat = GUI.matrix;
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);
		
		
		
		//LOADING TEXT
		
		GUI.skin.label.fontSize=80;
		GUI.Label(new Rect(scale.x+1560,scale.y+1420,1000,1000),"Loading");
		
		
		
		//Draw GUI using the new matrix
		GUI.matrix = svMat;
	}
	
	public virtual void Main ()
	{}
}
