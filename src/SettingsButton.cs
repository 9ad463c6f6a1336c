/*
 * Draws the settings screen with Unity's immediate-mode GUI: menu buttons that load other scenes,
 * volume bars for music and effects, and an automatic/manual transmission choice. Start finds the
 * Music and FXSound objects, seeds the indicator textures, then calls applyingSavedSettings to
 * restore saved bar widths and the transmission choice from PlayerPrefs. Each OnGUI pass scales a
 * 1024 by 768 layout to the screen, draws the controls and writes any change straight back to
 * PlayerPrefs. The volume buttons set isFromMusic before calling progressBar_Dec or
 * progressBar_Inc, which read it to pick a bar and then clear it, so the effects bar is the
 * default target.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SettingsButton : MonoBehaviour
{
	/// <summary>
	/// Reference resolution the layout is authored in; OnGUI divides the real screen size by these
	/// to get the GUI scale.
	/// </summary>
	private float originalWidth = 1024f;
    private float originalHeight = 768f;
    private Vector3 scale;
    
    public Texture texture1;
	public Texture texture2;
	public Texture texture3;
	public Texture texture4;
	public Texture texture5;
    public Texture ctexture4;
    private Music myMusic;
    private FXSound myFxSound;
    private Texture tempTexture4;

    //____________________My texture Vars
    
    public Texture frameTexture2;
    public Texture backgroundframeTexture;
    public Texture backgroundFrameTexture2;

    //____________________My GUI Skins Vars
    
    public GUISkin skin;
    public GUISkin bgSkin;
    
    //____________________Choose Level Designer Vars
    
    public Font textFont;
    public GUISkin updateSkin;
    public GUISkin plusSkin;
    public GUISkin minusSkin;
    // progress bars dif textures
    
    public Texture progressBar_Music;
    public Texture progressBar_FX;
    /// <summary>
    /// Each of these holds either transmission_select or transmission_unselect, marking which
    /// option of a pair is drawn as chosen.
    /// </summary>
    private Texture set_Auto_Texture;
    private Texture set_Manual_Texture;
    private Texture set_Music_ON_Texture;
    private Texture set_Music_OFF_Texture;
    private Texture set_FX_ON_Texture;
    private Texture set_FX_OFF_Texture;

    public Texture transmission_select;
    public Texture transmission_unselect;
    
    public int selGridInt;
    private float slideValue;
    private bool kmhToggle = true;
    private bool mphToggle;
    private bool soundOnToggle = true;
    private bool soundOffToggle;
    /// <summary>
    /// Drawn widths of the two volume bars in reference pixels, moved in steps of 30 and saved
    /// under keys of the same name.
    /// </summary>
    private int xForProgressBar_Music;
    private int xForProgressBar_FX;
    /// <summary>
    /// Must be set to true just before progressBar_Inc or progressBar_Dec to aim them at the music
    /// bar; both methods reset it after use.
    /// </summary>
    private bool isFromMusic = false;
    
    public void Start ()
    {
            myMusic = (Music) FindObjectOfType(typeof(Music));
            myFxSound = (FXSound) FindObjectOfType(typeof(FXSound));
			selGridInt = 1;
			set_Manual_Texture = transmission_select;
			set_Auto_Texture = transmission_unselect;
			
			set_Music_ON_Texture = transmission_select;
			set_Music_OFF_Texture = transmission_unselect;
			
			set_FX_ON_Texture = transmission_select;
			set_FX_OFF_Texture = transmission_unselect;
			// Runs after the defaults above, so any saved choice overrides them.
			applyingSavedSettings();
	}
	
	public void Update ()
	{
	}
	
	public void OnGUI ()
	{
		GUI.skin.font = textFont;
		GUI.skin = skin; 
		
		// On a 2048 by 1536 screen this gives a scale of (2, 2, 1), so a rect at x 795 in the
		// layout lands at about x 1590 on screen.
		scale.x = Screen.width /originalWidth; // calculate hor scale
        scale.y = Screen.height /originalHeight; // calculate vert scale
        scale.z = 1;
        // save current matrix
        Matrix4x4 svMat = GUI.matrix; // save current matrix
        // substitute matrix - only scale is altered from standard
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
        
            //_________________Background image 1024 * 768
			GUI.skin = bgSkin;
		    // Fills the whole reference area, which the matrix stretches to the full screen.
		    GUI.Box(new Rect(0 ,0,originalWidth ,originalHeight ),string.Empty);                 //Background Texture
		    
			// Rect positions here are in reference units; the GUI matrix does the scaling to
			// screen pixels.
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
			if(GUI.Button(new Rect(scale.x + 795 ,scale.y + 355 ,texture3.width ,texture3.height ),texture3 ,GUIStyle.none ))
			{
				Application.LoadLevel("Tracks");
				myFxSound.SendMessage("buttonPressed_Menu");
			}
			if(GUI.Button(new Rect(scale.x + 795 ,scale.y + 468 ,texture1.width ,texture1.height  ),ctexture4 ,GUIStyle.none ))
			{
				selGridInt = 1;
				myFxSound.SendMessage("buttonPressed_Menu");
			}
			if(GUI.Button(new Rect(scale.x + 795 ,scale.y + 580 ,texture1.width ,texture1.height ),texture5 ,GUIStyle.none ))
			{
				Application.LoadLevel("Credits");
				myFxSound.SendMessage("buttonPressed_Menu");
			}
			
			if(selGridInt == 1)
			{
				texture4 = ctexture4;
			}
			else
			{
				texture4 = tempTexture4;
			}
			
			GUI.Box(new Rect(0,0 ,backgroundframeTexture.width ,backgroundframeTexture.height ),backgroundframeTexture ,GUIStyle.none);	
			GUI.Box(new Rect(scale.x + 760, scale.y + 78,frameTexture2.width ,frameTexture2.height ),frameTexture2 ,GUIStyle.none);
			// PlayerPrefs.GetInt returns 0 when the key is absent, so a new player sees 0 coins
			// and 0 wins.
			GUI.Label(new Rect(scale.x + 900, scale.y + 15, 350,200),  PlayerPrefs.GetInt("Toatal Coins").ToString());
			GUI.Label(new Rect(scale.x + 960, scale.y + 60, 350,200),  PlayerPrefs.GetInt("Race Wins").ToString());
			
			//_______________________________________________progress bars
			GUI.DrawTexture(new Rect(scale.x + 98,scale.y + 440,xForProgressBar_Music,20 ),progressBar_Music);														//Drawing progress bar
			GUI.DrawTexture(new Rect(scale.x + 98,scale.y + 514,xForProgressBar_FX,20 ),progressBar_FX);
			
			GUI.skin = minusSkin;
			// Music minus: the flag is raised first so progressBar_Dec shrinks the music bar
			// rather than the effects bar.
			if(GUI.Button(new Rect(scale.x + 40,scale.y + 434,48,36)," "))
			{	
				isFromMusic = true;									
				progressBar_Dec();
				myMusic.SendMessage("VolumeDown_Music");
				myFxSound.SendMessage("buttonPressed_Settings");
			}
			// Effects minus: isFromMusic is left false here, so progressBar_Dec takes its effects
			// branch.
			if(GUI.Button(new Rect(scale.x + 40,scale.y + 507,48,36)," "))
			{	
				progressBar_Dec();
				myFxSound.SendMessage("VolumeDown_FX");
				myFxSound.SendMessage("buttonPressed_Settings");
			}
			GUI.skin = plusSkin;
			if(GUI.Button(new Rect(scale.x + 416,scale.y + 434,48,36)," "))
			{	
				isFromMusic = true;
				progressBar_Inc();
				myMusic.SendMessage("VolumeUp_Music");
				myFxSound.SendMessage("buttonPressed_Settings");
			}
			if(GUI.Button(new Rect(scale.x + 416 ,scale.y + 507 ,48 ,36 )," "))
			{	
				progressBar_Inc();
				myFxSound.SendMessage("VolumeUp_FX");
				myFxSound.SendMessage("buttonPressed_Settings");
			}
			
			//_______________________________________________updates
			GUI.skin = updateSkin;
			GUI.skin.button.fontSize = 20;
			// Indicators beside each transmission button show which of the two is currently
			// selected.
			GUI.DrawTexture(new Rect(scale.x + 40 ,scale.y + 270 ,48,36),set_Auto_Texture);
			GUI.DrawTexture(new Rect(scale.x + 370 ,scale.y + 270 ,48,36),set_Manual_Texture);
			if(GUI.Button(new Rect(scale.x + 100 ,scale.y + 270,136 ,36)," AutoMatic "))
			{
				myFxSound.SendMessage("buttonPressed_Settings");
				set_Auto_Texture = transmission_select;
				set_Manual_Texture = transmission_unselect;
				// Both indicator keys and the "tranmission" value are stored;
				// applyingSavedSettings reads only the two indicator keys back.
				PlayerPrefs.SetInt("set_Auto_Texture",1);
				PlayerPrefs.SetInt("set_Manual_Texture",0);
				PlayerPrefs.SetInt("tranmission",1);
			}
			if(GUI.Button(new Rect(scale.x + 430,scale.y + 270,136,36 )," Manual "))
			{
				myFxSound.SendMessage("buttonPressed_Settings");
				set_Manual_Texture = transmission_select;
				set_Auto_Texture = transmission_unselect;
				PlayerPrefs.SetInt("set_Manual_Texture",1);
				PlayerPrefs.SetInt("set_Auto_Texture",0);
				PlayerPrefs.SetInt("tranmission",0);
			}
			// Restores the saved matrix so GUI drawn later in the frame is not scaled by this
			// screen.
			GUI.matrix = svMat; 			
	}

	/// <summary>
	/// Widens the chosen bar by 30 while it is below 300 and saves it. Example: 270 becomes 300,
	/// and a further press leaves 300 unchanged.
	/// </summary>
	public void progressBar_Inc()
	{
		if(isFromMusic)
		{
			if(xForProgressBar_Music < 300)
			{
				xForProgressBar_Music += 30;
			}
			// The width is saved even when it did not change.
			PlayerPrefs.SetInt("xForProgressBar_Music",xForProgressBar_Music);
			isFromMusic = false;
		}
		else
		{
			if(xForProgressBar_FX < 300)
			{
				xForProgressBar_FX +=30;
			}
			PlayerPrefs.SetInt("xForProgressBar_FX",xForProgressBar_FX);
		}
		
	}
	/// <summary>
	/// Narrows the chosen bar by 30 while it is above 0 and saves it. Example: 30 becomes 0, and
	/// another press leaves 0.
	/// </summary>
	public void progressBar_Dec()
	{
		if(isFromMusic)
		{
			if(xForProgressBar_Music > 0)
			{
				xForProgressBar_Music -= 30;
			}
			// Clamps a width that was not a multiple of 30; a stored 20 would drop to -10 and be
			// raised back to 0.
			if(xForProgressBar_Music < 0)
			{
				xForProgressBar_Music = 0;
			}
			PlayerPrefs.SetInt("xForProgressBar_Music",xForProgressBar_Music);
			isFromMusic = false;
		}
		else
		{
			if(xForProgressBar_FX > 0)
			{
				xForProgressBar_FX -= 30;
			}
			if(xForProgressBar_FX < 0)
			{
				xForProgressBar_FX = 0;
			}
			PlayerPrefs.SetInt("xForProgressBar_FX",xForProgressBar_FX);
		}
		
	}
	/// <summary>
	/// Restores the transmission indicators and both bar widths from PlayerPrefs, using defaults
	/// when keys are missing.
	/// </summary>
	public void applyingSavedSettings()
	{
			// Saved values are used only when both indicator keys exist; otherwise automatic is
			// shown as selected.
			if(PlayerPrefs.HasKey("set_Auto_Texture") && PlayerPrefs.HasKey("set_Manual_Texture"))
			{
				if(PlayerPrefs.GetInt("set_Auto_Texture") == 1)
				{
					set_Auto_Texture = transmission_select;
					set_Manual_Texture = transmission_unselect;
				}
				// Checked second, so if both keys hold 1 manual wins; if neither holds 1 the
				// textures keep the values set in Start.
				if(PlayerPrefs.GetInt("set_Manual_Texture") == 1)
				{
					set_Manual_Texture = transmission_select;
					set_Auto_Texture = transmission_unselect;
				}
			}
			else
			{
				set_Manual_Texture = transmission_unselect;
				set_Auto_Texture = transmission_select;			
			}
		

		if(PlayerPrefs.HasKey("xForProgressBar_Music"))
		{	
			xForProgressBar_Music = PlayerPrefs.GetInt("xForProgressBar_Music");
		}
		else
		{
			// No saved width means a full bar of 300.
			xForProgressBar_Music = 300;
		}
		if(PlayerPrefs.HasKey("xForProgressBar_FX"))
		{	
			xForProgressBar_FX = PlayerPrefs.GetInt("xForProgressBar_FX");
		}
		else
		{
			xForProgressBar_FX = 300;
		}
	}			
	
	
	/// <summary>
	/// Draws units, sound and sensitivity controls at raw screen coordinates, without the scaling
	/// matrix used by OnGUI.
	/// </summary>
	public void Setting ()
	{
	
		GUI.Label (new Rect((Screen.width - 200) / 2, 100, 200, 50),"Accelerometer Sensitivety");
		GUI.Label (new Rect((Screen.width - 200) / 2, 250, 200, 50),"Units");
		GUI.Label (new Rect((Screen.width - 200) / 2, 350, 200, 50),"Sound");
		
		// The slider value ranges from 0 to 100.
		slideValue = GUI.HorizontalSlider (new Rect((Screen.width - 370) / 2, 170, 300, 30), slideValue, 0.0f, 100.0f);
		
		// RepeatButton returns true on each frame it is held, so holding steps the value by 1 per
		// frame until it reaches a bound.
		if(GUI.RepeatButton(new Rect(90, 165, 48, 36), "+") && !(slideValue >= 100))
		{
			slideValue += 1;	
		}
		if(GUI.RepeatButton(new Rect(90, 165, 48, 36), "-") && !(slideValue <= 0))
		{
			slideValue -= 1;	
		}
		
		// Each pair acts like radio buttons: a toggle that returns true turns its partner off, so
		// only the last one clicked stays on.
		if(GUI.Toggle (new Rect(250, 300, 64, 36), kmhToggle, "Km/h"))
		{
			mphToggle = false;
			kmhToggle = true;
		}
		
		if(GUI.Toggle (new Rect(450, 300, 100, 36), mphToggle, "MPh"))
		{
			kmhToggle = false;
			mphToggle = true;
		}
		
		if(GUI.Toggle (new Rect(250, 400, 100, 36), soundOnToggle, "ON"))
		{
			soundOffToggle = false;
			soundOnToggle = true;
		}
		
		if(GUI.Toggle (new Rect(450, 400, 100, 36), soundOffToggle, "OFF"))
		{
			soundOnToggle = false;
			soundOffToggle = true;
		}
		
	}
	
	public void Credits ()
	{
		
	}
	
	/// <summary>
	/// Coroutine that starts the handheld activity indicator, waits one frame, collects garbage and
	/// then loads scene index 2.
	/// </summary>
	public IEnumerator LoadWithActivityIndicator ()
	{
	    Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Small);
		Handheld.StartActivityIndicator();
		// Yielding lets a frame pass after starting the indicator and before the level load
		// begins.
		yield return new WaitForSeconds (0);
		System.GC.Collect();
		Application.LoadLevel (2);
	}							
}
