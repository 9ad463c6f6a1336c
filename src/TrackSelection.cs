/*
 * Draws the track picker screen: a browser over three tracks, a lap count chooser, a select button
 * and menu buttons that load other scenes. Start reads the saved lap count, defaulting to 3, and
 * the last selected track from PlayerPrefs. Each OnGUI pass scales a 1024 by 768 layout to the
 * screen, shows the select button only for an unlocked track, lets DisplayTracks draw the details
 * and lap buttons, and offers arrows that move shownTrack between 0 and 2. selectTracks saves the
 * laps and track and returns to the main menu.
 */
using UnityEngine;

[System.Serializable]
public class TrackSelection : MonoBehaviour 
{
	/// <summary>
	/// Reference resolution; the screen size divided by these gives the GUI scale.
	/// </summary>
	private float originalWidth = 1024f;
    private float originalHeight = 768f;
    private Vector3 scale;
    private FXSound myFxSound;
    
    public Texture texture1;
	public Texture texture2;
	public Texture texture3;
	public Texture texture4;
	public Texture texture5;
	public Texture lockedTexture;
	public Texture comingSoonTexture;
	private bool isFrom3rdMap = false;
	
	//____________________Press Buttons Declaration Vars
	
	public Texture ctexture3;
	
	//____________________Choose Tracks
	public Texture selectBtnTexture;
	public Texture sBtnSelector;
	
	//____________________My texture Vars
	private Texture tempTexture3;
    
    public Texture frameTexture2;
    public Texture backgroundFrameTexture2;
    public Texture backGroundTexture;

    //____________________My GUI Skins Vars
    
    public GUISkin bgSkin;
    public GUISkin skin;
    public GUISkin btnSkin;
    public GUISkin btnSkin2;
    public GUISkin incSkin;
    public GUISkin decSkin;
    
    //____________________Choose Car Designer Vars
    
    public Font textFont;
    
    public int selGridInt = 1;
    
	private bool bol;
	/// <summary>
	/// Index of the track on display, kept between 0 and 2 by ShowNext, ShowPrevious and the arrow
	/// checks.
	/// </summary>
	private int shownTrack;
	
	/// <summary>
	/// Lap count shown and saved, kept between 1 and 4 by the plus and minus buttons.
	/// </summary>
	private int Lapcounter ;
	
	public Texture trackTexture1;
	public Texture trackTexture2;
	public Texture trackTexture3;
	
	public void Start ()
	{
		    myFxSound = (FXSound) FindObjectOfType(typeof(FXSound));
			selGridInt = 1;
			// GetInt returns 0 for a missing key, so a first run stores 3 laps.
			if(PlayerPrefs.GetInt("NumberofLap") == 0)
			{
				PlayerPrefs.SetInt("NumberofLap",3);
			}
			Lapcounter = PlayerPrefs.GetInt("NumberofLap");
			// Opens on the last saved track, or track 0 if none was saved.
			shownTrack = PlayerPrefs.GetInt("SelectedTrack");
	}
	
	public void Update ()
	{
	
	}
	
	public void OnGUI ()
	{
		GUI.skin = skin;
		GUI.skin.font = textFont;
		scale.x = Screen.width /originalWidth; // calculate hor scale
        scale.y = Screen.height /originalHeight; // calculate vert scale
        scale.z = 1;
        // save current matrix
        Matrix4x4 svMat = GUI.matrix; // save current matrix
        // substitute matrix - only scale is altered from standard
        
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
        
        //_________________Background image 1024 * 768
        GUI.skin = bgSkin;
        // Background box covering the whole reference area.
        GUI.Box(new Rect(0 ,0,originalWidth ,originalHeight ),string.Empty);                 //Background Texture
			
			//__________Select Button
			
			switch(shownTrack)
			{
				// Track 0 can be selected at once; tracks 1 and 2 need their unlock key set to 1.
				case 0:
				// RepeatButton reacts while held, and selectTracks then loads the main menu.
				if(GUI.RepeatButton(new Rect(scale.x + 530 ,scale.y + 660 ,selectBtnTexture.width ,selectBtnTexture.height ),selectBtnTexture))
				{
					selectTracks();
				}
				break;
	            case 1:
					if(PlayerPrefs.GetInt("2ndTrack") == 1)
					{
						if(GUI.RepeatButton(new Rect(scale.x + 530 ,scale.y + 660 ,selectBtnTexture.width ,selectBtnTexture.height ),selectBtnTexture))
						{
							selectTracks();
						}
					}
				break;
	            case 2:
					if(PlayerPrefs.GetInt("3rdTrack") == 1)
					{
						if(GUI.RepeatButton(new Rect(scale.x + 530 ,scale.y + 660 ,selectBtnTexture.width ,selectBtnTexture.height ),selectBtnTexture))
						{
							selectTracks();
						}
					}
				break;
			}
			
			//__________Main Menu Buttons
			
			if(GUI.Button(new Rect(scale.x + 795 ,scale.y + 132 ,texture1.width ,texture1.height ),texture1 ,GUIStyle.none ))
			{
				Application.LoadLevel("MainMenu");
				myFxSound.SendMessage("buttonPressed_Menu");
			}
			if(GUI.Button(new Rect(scale.x + 795 ,scale.y + 243 ,texture2.width ,texture2.height ),texture2 ,GUIStyle.none ))
			{
				Application.LoadLevel("Car Garage");
				myFxSound.SendMessage("buttonPressed_Menu");
			}
			// The button for this screen only sets selGridInt instead of loading a scene.
			if(GUI.Button(new Rect(scale.x + 795 ,scale.y + 355 ,ctexture3.width ,ctexture3.height ),ctexture3 ,GUIStyle.none ))
			{
				selGridInt = 2;
				myFxSound.SendMessage("buttonPressed_Menu");
			}
			if(GUI.Button(new Rect(scale.x + 795 ,scale.y + 468 ,texture1.width ,texture1.height ),texture4 ,GUIStyle.none ))
			{
				Application.LoadLevel("Settings");
				myFxSound.SendMessage("buttonPressed_Menu");
			}
			if(GUI.Button(new Rect(scale.x + 795 ,scale.y + 580 ,texture1.width ,texture1.height ),texture5 ,GUIStyle.none ))
			{
				Application.LoadLevel("Credits");
				myFxSound.SendMessage("buttonPressed_Menu");
			}
			
			if(selGridInt == 1)
			{
				texture3 = ctexture3;
			}
			else
			{
				texture3 = tempTexture3;
			}
			GUI.Box(new Rect(scale.x, 0 ,backgroundFrameTexture2.width ,backgroundFrameTexture2.height ),backgroundFrameTexture2 ,GUIStyle.none);	
			GUI.Box(new Rect(scale.x + 760, scale.y + 78,frameTexture2.width ,frameTexture2.height ),frameTexture2 ,GUIStyle.none);
				
			// Drawn after the frames so the track details appear on top of them.
			DisplayTracks();
			
			// Left and Right button to slide banners
			
			if(shownTrack != 2)
			{
				GUI.skin = btnSkin;		
				if(GUI.Button(new Rect(scale.x + 700,scale.y + 390,54,64)," "))
				{
					ShowNext();
					myFxSound.SendMessage("buttonPressed_SetCar");
				}
			}
			if(shownTrack != 0)
			{
				GUI.skin = btnSkin2;
				if(GUI.Button(new Rect(scale.x + 250,scale.y + 390,54,64)," "))
				{
					ShowPrevious();
					myFxSound.SendMessage("buttonPressed_SetCar");
				}
			}
			GUI.matrix = svMat; 
	}
	
	/// <summary>
	/// Draws the coin and win counters, the lap buttons and the details and picture for shownTrack,
	/// with a lock image over tracks not yet unlocked.
	/// </summary>
	public void DisplayTracks()
	{
			GUI.Label(new Rect(scale.x + 900, scale.y + 15, 350,200),  PlayerPrefs.GetInt("Toatal Coins").ToString());
			GUI.Label(new Rect(scale.x + 960, scale.y + 60, 350,200),  PlayerPrefs.GetInt("Race Wins").ToString());
			
			//_______________________________________________plus,minus
			if(!bol)
			{
				bol = true;
			}
			// Plus is drawn only below 4 and minus only above 1. Example: from 3, plus gives 4 and
			// the plus button vanishes; minus from 2 gives 1 and minus vanishes.
			if(Lapcounter < 4)
			{
				GUI.skin = incSkin;
				if(GUI.Button(new Rect(scale.x + 700,scale.y + 530,50,50),string.Empty))
				{
					Lapcounter += 1;
					// Each change is saved at once, so the lap label below, which reads
					// PlayerPrefs, shows the new count.
					PlayerPrefs.SetInt("NumberofLap",Lapcounter);
					myFxSound.SendMessage("buttonPressed_Settings");
				}
			}
			if(Lapcounter > 1)
			{
			GUI.skin = decSkin;
				if(GUI.Button(new Rect(scale.x + 645,scale.y + 530,50,50),string.Empty))
				{
					Lapcounter -=1 ;
					PlayerPrefs.SetInt("NumberofLap",Lapcounter);
					myFxSound.SendMessage("buttonPressed_Settings");
				}
			}

			//__________________Next and Previous Track	
			switch(shownTrack)
			{
				case 0:
					GUI.Label(new Rect(scale.x + 35 ,scale.y +157 ,300 ,50 ),"Track 1");
					// The lap count is read from PlayerPrefs rather than from Lapcounter.
					GUI.Label(new Rect(scale.x + 560, scale.y +530, 20,50), PlayerPrefs.GetInt("NumberofLap").ToString());
					GUI.Label(new Rect(scale.x + 550, scale.y +577, 20,50), "4");
					GUI.Label(new Rect(scale.x + 540, scale.y +620, 100,50), "2.05 Km");
					GUI.skin = skin;
					GUI.Box(new Rect(scale.x + 275,scale.y + 220,450,450),trackTexture1);
				break;
	            case 1:
					GUI.Label(new Rect(scale.x + 35 ,scale.y +157 ,100 ,50 ),"Track 2");
					GUI.Label(new Rect(scale.x + 560 ,scale.y +530 ,20 ,50 ),PlayerPrefs.GetInt("NumberofLap").ToString());
					GUI.Label(new Rect(scale.x +550 ,scale.y +577 ,50 ,50 ),"4");
					GUI.Label(new Rect(scale.x +540 ,scale.y +620 ,100 ,50 ),"3.5 Km");
					GUI.skin = skin;
					GUI.Box(new Rect(scale.x + 275,scale.y + 190,420,420),trackTexture2);
					// A value of 0, which includes a missing key, draws the lock image over track
					// 2.
					if(PlayerPrefs.GetInt("2ndTrack") == 0)
					{
						GUI.DrawTexture(new Rect(scale.x + 350,scale.y + 220,300,165),lockedTexture);
					}
				break;
	            case 2:
					GUI.Label(new Rect(scale.x + 35 ,scale.y +157 ,50 ,50 ),"Track 3");
					GUI.Label(new Rect(scale.x + 560 ,scale.y +530 ,50 ,50 ),PlayerPrefs.GetInt("NumberofLap").ToString());
					GUI.Label(new Rect(scale.x +550 ,scale.y +577 ,50 ,50 ),"4");
					GUI.Label(new Rect(scale.x +540 ,scale.y +620 ,100 ,50 ),"4.5 Km");
					GUI.skin = skin;
					GUI.Box(new Rect(scale.x + 275,scale.y + 220,450,450),trackTexture3);
					if(PlayerPrefs.GetInt("3rdTrack") == 0)
					{
						GUI.DrawTexture(new Rect(scale.x + 350,scale.y + 220,300,165),lockedTexture);
					}
					isFrom3rdMap = true;
				break;
			}
	}
		
	/// <summary>
	/// Advances the shown track, stopping at index 2.
	/// </summary>
	public void ShowNext()
	{
		if(shownTrack<2)
		{
			shownTrack+=1;
		}
	}
	public void ShowPrevious()
	{
		if (shownTrack > 0)
		{
			shownTrack-=1;
		}
	}
	/// <summary>
	/// Plays the select sound, draws the pressed selector for this frame, saves laps and track,
	/// then loads the main menu.
	/// </summary>
	public void selectTracks()
	{
		myFxSound.SendMessage("buttonPressed_Select");
		GUI.DrawTexture(new Rect(scale.x + 542,scale.y + 665,sBtnSelector.width - 25,sBtnSelector.height - 8),sBtnSelector);
		// SelectedTrack saved here is what Start reads on the next visit.
		PlayerPrefs.SetInt("NumberofLap",Lapcounter);
		PlayerPrefs.SetInt("SelectedTrack",shownTrack);
		Application.LoadLevel("MainMenu");
	}		

}
