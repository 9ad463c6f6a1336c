using UnityEngine;
using System.Collections;

[System.Serializable]
public class MenuScript : MonoBehaviour
{
		
		private float originalWidth;
		private float originalHeight;
		private Vector3 scale;
		private FXSound myFxSound;//Object for Finding FXSound Class in the game
		
		//Menu Buttons
		public Texture texture1;
		public Texture texture2;
		public Texture texture3;
		public Texture texture4;
		public Texture texture5;
		public Texture ctexture1;
		private Texture tempTexture1;
		
		//Frames On display
		public Texture frameTexture;
		public Texture backgroundframeTexture;
		
		//Customize World's GUI
		public GUISkin bgSkin;
		public GUISkin skin;
		public GUISkin raceSkin;
		public GUISkin updateSkin;
		
		public int selGridInt;
		
		public Texture raceBtnTexture;
		public Texture raceBtnSelectorTexture;
		public Texture backGroundTexture;
		public Font textFont;
		
		private bool bol;
		
		//Track Frames
		public Texture trackTexture1;
		public Texture trackTexture2;
		public Texture trackTexture3;
		
		//Vehicle Frames
		public Texture carTexture1;
		public Texture carTexture2;
		public Texture carTexture3;
		public Texture carTexture4;
		public Texture carTexture5;
		public Texture carTexture6;
		
		//Vehicle Status Texture
		public Texture2D texture;
		
		//Upgrade Vehicle Buttons Visibility
		private bool updateVisible1;//Acceleration
		private bool updateVisible2;//Speed
		private bool updateVisible3;//Brakes

		//Constructor
		public MenuScript ()
		{
				originalWidth = 1024;
				originalHeight = 768;
				updateVisible1 = true;
				updateVisible2 = true;
				updateVisible3 = true;
		}
		
		//Initializing Thread
		public virtual void Awake ()
		{
		}

		//Updating Thread
		public virtual void Update ()
		{
		}

		public virtual void Start ()
		{
				myFxSound = (FXSound)Object.FindObjectOfType (typeof(FXSound));
				updateBtnsVisible ();		
				
				#if UNITY_ANDROID
				Handheld.StopActivityIndicator ();
				#endif
				if (PlayerPrefs.GetInt ("NumberofLap") == 0)
						PlayerPrefs.SetInt ("NumberofLap", 3);//Initial Value of Lap
				tempTexture1 = texture1;
		}

		//GUI Layout for Menu Scene
        public virtual void OnGUI() {
            GUI.skin.font = textFont;
            GUI.skin = skin;
            scale.x = Screen.width / originalWidth;//1024
            scale.y = Screen.height / originalHeight;//768
            scale.z = 1;
            var svMat = GUI.matrix;
            GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);


            //Background renders First
			GUI.skin = bgSkin;
			GUI.Box (new Rect (0, 0, originalWidth, originalHeight), string.Empty);//BackGround


			
			//Menu Interface		
			if (GUI.Button (new Rect ((scale.x + 793), (scale.y + 132), texture1.width, texture1.height), texture1, string.Empty)) {//First Button
					selGridInt = 0;
					myFxSound.SendMessage ("buttonPressed_Menu");//Call FxSound Function
			}
			if (GUI.Button (new Rect ((scale.x + 793), (scale.y + 243), texture1.width, texture1.height), texture2, string.Empty)) {//Second Button
					Loading.levelName = "Car Garage";
					Application.LoadLevel ("Loading");
					myFxSound.SendMessage ("buttonPressed_Menu");
			}
			if (GUI.Button (new Rect ((scale.x + 793), (scale.y + 355), texture1.width, texture1.height), texture3, string.Empty)) {//Third Button
					Application.LoadLevel ("Tracks");
					myFxSound.SendMessage ("buttonPressed_Menu");
			}
			if (GUI.Button (new Rect ((scale.x + 793), (scale.y + 468), texture1.width, texture1.height), texture4, string.Empty)) {//Fourth Button
					Application.LoadLevel ("Settings");
					myFxSound.SendMessage ("buttonPressed_Menu");
			}
			if (GUI.Button (new Rect ((scale.x + 793), (scale.y + 580), texture1.width, texture1.height), texture5, string.Empty)) {//Fifth Button
					Application.LoadLevel ("Credits");
					myFxSound.SendMessage ("buttonPressed_Menu");
			}
			
			if (selGridInt == 0)
					texture1 = ctexture1;
			else
					texture1 = tempTexture1;
			
			
			
			//Select Race_UI
			GUI.skin = raceSkin;//SkinFile for UI Interface
			if (selGridInt == 0) {
					GUI.Box (new Rect (scale.x - 5, 0, frameTexture.width, frameTexture.height), frameTexture, GUIStyle.none);
					bol = false;
					DisplaySelectedCar ();					
					DisplayTracks ();					
			}
			
		
			GUI.Label (new Rect (scale.x+900, scale.y+15, 350, 200), PlayerPrefs.GetInt ("Toatal Coins").ToString ());
			GUI.Label (new Rect (scale.x+960, scale.y+60, 350, 200), PlayerPrefs.GetInt ("Race Wins").ToString ());
			
			
	
            GUI.matrix = svMat;
			
		}
		
		
		//Funtion for Displaying Select Vehicle
		public virtual void DisplaySelectedCar ()
		{
				GUI.Box (new Rect (scale.x - 3, 0, frameTexture.width, frameTexture.height), backgroundframeTexture, GUIStyle.none);
				if (GUI.RepeatButton (new Rect (scale.x + 415, (scale.y + 645), raceBtnTexture.width - 150, raceBtnTexture.height), raceBtnTexture)) {//Race Button
						myFxSound.SendMessage ("buttonPressed_Race");
						GUI.DrawTexture (new Rect (scale.x + 420, (scale.y + 662), raceBtnSelectorTexture.width - 160, raceBtnSelectorTexture.height - 32), raceBtnSelectorTexture);
						
						if (PlayerPrefs.GetInt ("SelectedTrack") == 0)
								Loading.levelName = "CarScene";
						else if (PlayerPrefs.GetInt ("SelectedTrack") == 1)
								Loading.levelName = "desrt";
						else
								Loading.levelName = "Map3";
						
						Application.LoadLevel ("Loading");
				}
				//Card1
				if (PlayerPrefs.GetInt ("CarNumber") == 0) {
						GUI.DrawTexture (new Rect (scale.x, scale.y + 460, 350, 250), carTexture1);
						GUI.DrawTexture (new Rect (scale.x + 385, scale.y + 520, 73, texture.height - 1), texture);
						GUI.DrawTexture (new Rect (scale.x + 402, scale.y + 574, 73, texture.height - 1), texture);
						GUI.DrawTexture (new Rect (scale.x + 418, scale.y + 626, 73, texture.height - 1), texture);
				}
				//Card2
				else if (PlayerPrefs.GetInt ("CarNumber") == 1) {
						GUI.DrawTexture (new Rect (scale.x, scale.y + 460, 320, 220), carTexture2);
						GUI.DrawTexture (new Rect (scale.x + 385, scale.y + 520, 73, texture.height - 1), texture);
						GUI.DrawTexture (new Rect (scale.x + 402, scale.y + 574, 73, texture.height - 1), texture);
						GUI.DrawTexture (new Rect (scale.x + 418, scale.y + 626, 73, texture.height - 1), texture);
				}
				//Card3
				else if (PlayerPrefs.GetInt ("CarNumber") == 2) {
						GUI.DrawTexture (new Rect (scale.x, scale.y + 460, 320, 220), carTexture3);
						GUI.DrawTexture (new Rect (scale.x + 385, scale.y + 520, 73, texture.height - 1), texture);
						GUI.DrawTexture (new Rect (scale.x + 402, scale.y + 574, 73, texture.height - 1), texture);
						GUI.DrawTexture (new Rect (scale.x + 418, scale.y + 626, 73, texture.height - 1), texture);
				}
				//Card4
				else if (PlayerPrefs.GetInt ("CarNumber") == 3) {
						GUI.DrawTexture (new Rect (scale.x, scale.y + 460, 350, 250), carTexture4);
						GUI.DrawTexture (new Rect (scale.x + 385, scale.y + 520, 145, (texture.height - 1)), texture);
						GUI.DrawTexture (new Rect (scale.x + 402, scale.y + 574, 145, (texture.height - 1)), texture);
						GUI.DrawTexture (new Rect (scale.x + 418, scale.y + 626, 145, (texture.height - 1)), texture);
				}
				//Card5
				else if (PlayerPrefs.GetInt ("CarNumber") == 4) {
						GUI.DrawTexture (new Rect (scale.x, scale.y + 460, 350, 250), carTexture5);
						GUI.DrawTexture (new Rect (scale.x + 385, scale.y + 520, 220, (texture.height - 1)), texture);
						GUI.DrawTexture (new Rect (scale.x + 402, scale.y + 574, 220, (texture.height - 1)), texture);
						GUI.DrawTexture (new Rect (scale.x + 418, scale.y + 626, 220, (texture.height - 1)), texture);
				}
				//Card6
				else if (PlayerPrefs.GetInt ("CarNumber") == 5) {
						GUI.DrawTexture (new Rect (scale.x, scale.y + 460, 350, 250), carTexture6);
						GUI.DrawTexture (new Rect (scale.x + 385, scale.y + 520, 220, (texture.height - 1)), texture);
						GUI.DrawTexture (new Rect (scale.x + 402, scale.y + 574, 220, (texture.height - 1)), texture);
						GUI.DrawTexture (new Rect (scale.x + 418, scale.y + 626, 220, (texture.height - 1)), texture);
				}
				
				GUI.skin = updateSkin;
				if (updateVisible1) {
						if (GUI.Button (new Rect (scale.x + 465, scale.y + 520, 40, 40), "+"))//Acceleration
								UpdateCarAcceleration ();
				}
				if (updateVisible2) {
						if (GUI.Button (new Rect (scale.x + 482, scale.y + 574, 40, 40), "+"))//Speed
								UpdateCarSpeed ();
				}
				if (updateVisible3) {
						if (GUI.Button (new Rect (scale.x + 498, scale.y + 626, 40, 40), "+"))//Brakes
								UpdateCarBrakes ();
				}
		}
		
		//Display Function for Selected Tracks
		public virtual void DisplayTracks ()
		{
				
				//Track1
				if (PlayerPrefs.GetInt ("SelectedTrack") == 0) {
						GUI.Button (new Rect (scale.x + 370, scale.y + 210, 400, 400), trackTexture1, GUIStyle.none);
						GUI.Label (new Rect (scale.x + 50, scale.y + 190, 1000, 1000), "Track 1");
						GUI.Label (new Rect (scale.x + 230, scale.y + 250, 600, 600), PlayerPrefs.GetInt ("NumberofLap").ToString ());//NumberofLap;
						GUI.Label (new Rect (scale.x + 200, scale.y + 305, 600, 600), "4");
						GUI.Label (new Rect (scale.x + 170, scale.y + 360, 600, 600), "2.05 Km");
				}
				//Track 2
				else if (PlayerPrefs.GetInt ("SelectedTrack") == 1) {
						GUI.Button (new Rect (scale.x + 380, scale.y + 180, 380, 380), trackTexture2, GUIStyle.none);
						GUI.Label (new Rect (scale.x + 50, scale.y + 190, 1000, 1000), "Track 2");
						GUI.Label (new Rect (scale.x + 230, scale.y + 250, 600, 600), PlayerPrefs.GetInt ("NumberofLap").ToString ());//NumberofLap;
						GUI.Label (new Rect (scale.x + 200, scale.y + 305, 600, 600), "4");
						GUI.Label (new Rect (scale.x + 170, scale.y + 360, 600, 600), "3.5 Km");	
				}
				//Track 3
				else if (PlayerPrefs.GetInt ("SelectedTrack") == 2) {
						GUI.Button (new Rect (scale.x + 370, scale.y + 180, 400, 400), trackTexture3, GUIStyle.none);
						GUI.Label (new Rect (scale.x + 50, scale.y + 190, 1000, 1000), "Track 3");
						GUI.Label (new Rect (scale.x + 230, scale.y + 250, 600, 600), PlayerPrefs.GetInt ("NumberofLap").ToString ());//NumberofLap;
						GUI.Label (new Rect (scale.x + 200, scale.y + 305, 600, 600), "4");
						GUI.Label (new Rect (scale.x + 170, scale.y + 360, 600, 600), "4.5 Km");	
				}
		}

		//Function to Upgrade Vehicle Acceleration
		public virtual void UpdateCarAcceleration ()
		{
				//Car1
				if (PlayerPrefs.GetInt ("CarNumber") == 0)
						#region Car1
						if (PlayerPrefs.GetInt ("Car1 Acceleration") < 426) {		
								if (PlayerPrefs.GetInt ("Toatal Coins") >= 1000) {
										PlayerPrefs.SetInt ("Car1 Acceleration", PlayerPrefs.GetInt ("Car1 Acceleration") + 142);
										PlayerPrefs.SetInt ("Toatal Coins", PlayerPrefs.GetInt ("Toatal Coins") - 1000);
								}
						} else
			Debug.Log ("Fully Upgraded");//Fully Upgraded
				#endregion
				//Car2
				if (PlayerPrefs.GetInt ("CarNumber") == 1)
						#region Car2
						if (PlayerPrefs.GetInt ("Car2 Acceleration") < 426) {		
								if (PlayerPrefs.GetInt ("Toatal Coins") >= 1000) {
										PlayerPrefs.SetInt ("Car2 Acceleration", PlayerPrefs.GetInt ("Car2 Acceleration") + 142);
										PlayerPrefs.SetInt ("Toatal Coins", PlayerPrefs.GetInt ("Toatal Coins") - 1000);
								}
						} else
			Debug.Log ("Fully Upgraded");//Fully Upgraded
				#endregion
				//Car3
				if (PlayerPrefs.GetInt ("CarNumber") == 2)
						#region Car3
						if (PlayerPrefs.GetInt ("Car3 Acceleration") < 426) {		
								if (PlayerPrefs.GetInt ("Toatal Coins") >= 1000) {
										PlayerPrefs.SetInt ("Car3 Acceleration", PlayerPrefs.GetInt ("Car3 Acceleration") + 142);
										PlayerPrefs.SetInt ("Toatal Coins", PlayerPrefs.GetInt ("Toatal Coins") - 1000);
								}
						} else
			Debug.Log ("Fully Upgraded");//Fully Upgraded
						
				#endregion
				updateBtnsVisible ();
		}

		//Function to Update Car Speed
		public virtual void UpdateCarSpeed ()
		{
				
				//Car1
				if (PlayerPrefs.GetInt ("CarNumber") == 0)
						#region Car1
						if (PlayerPrefs.GetInt ("Car1 Speed") < 426) {		
								if (PlayerPrefs.GetInt ("Toatal Coins") >= 1000) {
										PlayerPrefs.SetInt ("Car1 Speed", PlayerPrefs.GetInt ("Car1 Speed") + 142);
										PlayerPrefs.SetInt ("Toatal Coins", PlayerPrefs.GetInt ("Toatal Coins") - 1000);
								}
						} else
			Debug.Log ("Fully Upgraded");//Fully Upgraded
				#endregion
				//Car2
				if (PlayerPrefs.GetInt ("CarNumber") == 1)
						#region Car2
						if (PlayerPrefs.GetInt ("Car2 Speed") < 426) {		
								if (PlayerPrefs.GetInt ("Toatal Coins") >= 1000) {
										PlayerPrefs.SetInt ("Car2 Speed", PlayerPrefs.GetInt ("Car2 Speed") + 142);
										PlayerPrefs.SetInt ("Toatal Coins", PlayerPrefs.GetInt ("Toatal Coins") - 1000);
								}
						} else
			Debug.Log ("Fully Upgraded");//Fully Upgraded
				#endregion
				//Car3
				if (PlayerPrefs.GetInt ("CarNumber") == 2)
						#region Car3
						if (PlayerPrefs.GetInt ("Car3 Speed") < 426) {		
								if (PlayerPrefs.GetInt ("Toatal Coins") >= 1000) {
										PlayerPrefs.SetInt ("Car3 Speed", PlayerPrefs.GetInt ("Car3 Speed") + 142);
										PlayerPrefs.SetInt ("Toatal Coins", PlayerPrefs.GetInt ("Toatal Coins") - 1000);
								}
						} else
			Debug.Log ("Fully Upgraded");//Fully Upgraded
						
				#endregion
				updateBtnsVisible ();
		}

		//Function to Update Car Brakes
		public virtual void UpdateCarBrakes ()
		{
				
				//Car1
				if (PlayerPrefs.GetInt ("CarNumber") == 0)
						#region Car1
						if (PlayerPrefs.GetInt ("Car1 Brakes") < 426) {		
								if (PlayerPrefs.GetInt ("Toatal Coins") >= 1000) {
										PlayerPrefs.SetInt ("Car1 Brakes", PlayerPrefs.GetInt ("Car1 Brakes") + 142);
										PlayerPrefs.SetInt ("Toatal Coins", PlayerPrefs.GetInt ("Toatal Coins") - 1000);
								}
						} else
			Debug.Log ("Fully Upgraded");//Fully Upgraded
				#endregion
				//Car2
				if (PlayerPrefs.GetInt ("CarNumber") == 1)
						#region Car2
						if (PlayerPrefs.GetInt ("Car2 Brakes") < 426) {		
								if (PlayerPrefs.GetInt ("Toatal Coins") >= 1000) {
										PlayerPrefs.SetInt ("Car2 Brakes", PlayerPrefs.GetInt ("Car2 Brakes") + 142);
										PlayerPrefs.SetInt ("Toatal Coins", PlayerPrefs.GetInt ("Toatal Coins") - 1000);
								}
						} else
			Debug.Log ("Fully Upgraded");//Fully Upgraded
				#endregion
				//Car3
				if (PlayerPrefs.GetInt ("CarNumber") == 2)
						#region Car3
						if (PlayerPrefs.GetInt ("Car3 Brakes") < 426) {		
								if (PlayerPrefs.GetInt ("Toatal Coins") >= 1000) {
										PlayerPrefs.SetInt ("Car3 Brakes", PlayerPrefs.GetInt ("Car3 Brakes") + 142);
										PlayerPrefs.SetInt ("Toatal Coins", PlayerPrefs.GetInt ("Toatal Coins") - 1000);
								}
						} else
			Debug.Log ("Fully Upgraded");//Fully Upgraded
						
				#endregion
				updateBtnsVisible ();
		}

		//IEnumerator With WaiTime
		public virtual IEnumerator WaitWithActivityIndicator ()
		{
				#if UNITY_IPHONE
				Handheld.SetActivityIndicatorStyle (UnityEngine.iOS.ActivityIndicatorStyle.DontShow);
				Handheld.StartActivityIndicator();	
				#elif UNITY_ANDROID
		Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.Small);
				Handheld.StartActivityIndicator ();
				#endif
		
				yield return new WaitForSeconds (0);
				System.GC.Collect ();
				
		}
		
		//Function to Check whether Update button should visible or not		
		public virtual void updateBtnsVisible ()
		{
				//******************Car1*******************************
				if (PlayerPrefs.GetInt ("CarNumber") == 0) {//Selected Car1
			
						//Acceleration
						if (PlayerPrefs.GetInt ("Car1 Acceleration") == 426)
								updateVisible1 = false;
						//Speed
						if (PlayerPrefs.GetInt ("Car1 Speed") == 426)
								updateVisible2 = false;
						//Brakes
						if (PlayerPrefs.GetInt ("Car1 Brakes") == 426)
								updateVisible3 = false;
				}
				//*******************Car 2**************************************
				if (PlayerPrefs.GetInt ("CarNumber") == 1) {//Selected Car2
						//Acceleration
						if (PlayerPrefs.GetInt ("Car2 Acceleration") == 426)
								updateVisible1 = false;
						//Speed
						if (PlayerPrefs.GetInt ("Car2 Speed") == 426)
								updateVisible2 = false;
						//Brakes
						if (PlayerPrefs.GetInt ("Car2 Brakes") == 426)
								updateVisible3 = false;
				}
				//*******************Car 3**************************************
				if (PlayerPrefs.GetInt ("CarNumber") == 2) {//Selected Car3
						//Acceleration
						if (PlayerPrefs.GetInt ("Car3 Acceleration") == 426)
								updateVisible1 = false;
						//Speed
						if (PlayerPrefs.GetInt ("Car3 Speed") == 426)
								updateVisible2 = false;
						//Brakes
						if (PlayerPrefs.GetInt ("Car3 Brakes") == 426)
								updateVisible3 = false;
				}
		}
		
		public virtual void Main ()
		{
		}
}
