/*
 * Runs a car-selection garage screen drawn with Unity's immediate-mode GUI. Start places every
 * model in GOList at one spot, hides them all and restores the saved choice from the "CarNumber"
 * key, Update spins the shown model, and OnGUI draws the menu buttons, the car's stats and the
 * arrows each frame. The arrows go through ShowID, which keeps _currentID and counter equal, and
 * DisplayGarage branches on counter. Locked cars go through DrawUnlockButton, whose flags open
 * confirmation or warnings and hide the arrows until closed. Picking a car saves "CarNumber" and
 * returns to the main menu through the Loading scene.
 */
using UnityEngine;

public class CarGarage : MonoBehaviour
{
	
	/// <summary>
	/// Design resolution: every rect below is laid out in these units, and OnGUI scales them to the
	/// real screen.
	/// </summary>
	float originalWidth = 1024f;
	float originalHeight= 768f;
	private Vector3 scale;
	
	private FXSound myFxSound;
	
	public Texture texture1,texture2,texture3,texture4,texture5,bg_texture,ctexture2,selectBtnTexture ,sBtnSelector;
	
	private Texture tempTexture2;
	
	public Texture frameTexture2,backgroundFrameTexture2;
	public GUISkin bgSkin, skin,btnSkin,btnSkin2,unLockSkin,confirmationSkin,warningSkin;
	
	public Font textFont;
	
	public int selGridInt=1;
	
	private bool bol;
	
	private bool showWarning, showConfirmation;
	
	/// <summary>
	/// Index of the car shown, copied from _currentID by ShowID; DisplayGarage branches on it, and
	/// OnGUI hides the next arrow at 5 and the previous arrow at 0.
	/// </summary>
	private int counter;
	
	private int Lapcounter = 3;
	
	/// <summary>
	/// Coin cost of the shown car, set by DisplayGarage for counter 1 to 5 and read by
	/// DrawUnlockButton and confirmation in the same OnGUI pass; counter 0 keeps the last value
	/// set.
	/// </summary>
	private int requiredPoints;
	public GameObject [] GOList;
	/// <summary>
	/// Static, so it outlives this instance, but Start overwrites it from the "CarNumber" key each
	/// time the scene starts.
	/// </summary>
	private static int _currentID;
	public Transform GOLocationSpot;
	
	public virtual void  Start ()
	{
		requiredPoints = 0;
		myFxSound = (FXSound) FindObjectOfType(typeof(FXSound));
		selGridInt=1;
		
		
		showWarning = false;
		showConfirmation = false;
		//if the position is not set then set it to the position of the object this script is attached to
		if(GOLocationSpot == null)
			GOLocationSpot = transform;
		
		// Each model is moved to the spot and hidden, and OnGUI then activates only the current
		// one.
		foreach(GameObject go in GOList)
		{
			go.transform.position = GOLocationSpot.position;
			
			//deactivate the object
			go.SetActive(false);
		}
		// GetInt returns 0 both for a missing key and for a stored 0, and either case becomes 3
		// laps.
		if(PlayerPrefs.GetInt("NumberofLap")==0)
		{
			PlayerPrefs.SetInt("NumberofLap",3);
		}
		// An unsaved key gives 0, the first car; the value must be a valid GOList index because
		// Update and OnGUI index with it directly.
		_currentID = PlayerPrefs.GetInt("CarNumber");
		counter=PlayerPrefs.GetInt("CarNumber");
	}
	
	public virtual void  Update ()
	{
		
		//rotate the current car
		GOList[_currentID].transform.RotateAround(GOList[_currentID].transform.position, Vector3.up, 20 * Time.deltaTime);
		// Rotating about its own pivot changes only orientation, and these fixed positions are
		// reapplied every frame, so GOList must hold at least six models.
		GOList[0].transform.position = new Vector3(-4,0.2f, -6);
		GOList[1].transform.position = new Vector3(-4,0.2f, -6);
		GOList[2].transform.position = new Vector3(-4,0.2f, -6);
		GOList[3].transform.position = new Vector3(-4,0.2f, -6);
		GOList[4].transform.position = new Vector3(-4,0.2f, -6);
		GOList[5].transform.position = new Vector3(-4,0.2f, -6);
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
		// With a 2048x1536 screen, scale becomes (2, 2, 1), so a rect 100 units wide in the
		// 1024x768 layout is drawn 200 pixels wide; svMat is restored at the end of OnGUI.
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);
		
		// Each menu button stores the target scene in the static Loading.levelName before opening
		// the "Loading" scene, which reads it.
		if (GUI.Button(new Rect(scale.x+795,scale.y+132,texture1.width,texture1.height),texture1,GUIStyle.none))
		{
			Loading.levelName = "MainMenu";
			Application.LoadLevel("Loading");
			
			myFxSound.SendMessage("buttonPressed_Menu");
		}
		
		// This button only plays the click sound.
		if (GUI.Button(new Rect(scale.x+795,scale.y+243,ctexture2.width,ctexture2.height),ctexture2,GUIStyle.none))
		{
			
			myFxSound.SendMessage("buttonPressed_Menu");
			
		}
		
		
		
		
		
		if (GUI.Button(new Rect(scale.x+795,scale.y+355,texture1.width,texture1.height),texture3,GUIStyle.none))
		{
			Loading.levelName = "Tracks";
			Application.LoadLevel("Loading");
			
			myFxSound.SendMessage("buttonPressed_Menu");
		}
		
		if (GUI.Button(new Rect(scale.x+795,scale.y+468,texture1.width,texture1.height),texture4,GUIStyle.none))
		{
			Loading.levelName = "Settings";
			Application.LoadLevel("Loading");
			
			myFxSound.SendMessage("buttonPressed_Menu");
		}
		
		if (GUI.Button(new Rect(scale.x+795,scale.y+580,texture1.width,texture1.height),texture5,GUIStyle.none))
		{
			Loading.levelName = "Credits";
			Application.LoadLevel("Loading");
			
			myFxSound.SendMessage("buttonPressed_Menu");
		}
		
		if(selGridInt==1)
		{
			texture2=ctexture2;
		} 
		else 
		{
			texture2=tempTexture2;
		}
		
		
		
		
		GUI.Box(new Rect(scale.x,0,backgroundFrameTexture2.width, backgroundFrameTexture2.height),backgroundFrameTexture2,GUIStyle.none);
		GUI.Box(new Rect(scale.x+760,scale.y+78,frameTexture2.width, frameTexture2.height),frameTexture2,GUIStyle.none);
		
		//activate the current object
		GOList[ _currentID].SetActive(true);  
		
		// DisplayGarage may set showConfirmation or showWarning, and the arrow checks below read
		// them in the same pass.
		DisplayGarage();
		
		// There is no next arrow on the last car and none while a dialog is open; ShowID clamps
		// the index in any case.
		if(counter!=5)
		{
			GUI.skin=btnSkin;
			if(showConfirmation==false && showWarning==false)
				if(GUI.Button(new Rect(scale.x+675, scale.y+390, 54, 64), ""))
				{
					
					ShowNext();
					myFxSound.SendMessage("buttonPressed_SetCar");
					
				}
		}
		
		
		
		
		if(counter!=0)
		{
			GUI.skin=btnSkin2;
			if(showConfirmation==false && showWarning==false)
				if(GUI.Button(new Rect(scale.x+75, scale.y+390, 54, 64), "")){
					
					ShowPrevious();
					myFxSound.SendMessage("buttonPressed_SetCar");
				}
		}
		
		
		
		//Draw GUI using the new matrix
		GUI.matrix = svMat;
	} 
	
	
	/// <summary>
	/// Draws the coin and win totals, then the stats of the car at counter. Car 0 is selectable
	/// without a check, while cars 1 to 5 need their "AvailableCarN" key to be non-zero, or else
	/// the unlock button and cost appear. A counter outside 0 to 5 draws only the totals.
	/// </summary>
	public virtual void  DisplayGarage (){
		
		
		GUI.skin=skin;
		GUI.Label(new Rect(scale.x+900, scale.y+15, 350,200),PlayerPrefs.GetInt("Toatal Coins").ToString());
		GUI.Label(new Rect(scale.x+960,scale.y+60,350,200),PlayerPrefs.GetInt("Race Wins").ToString());
		
		
		if(bol==false){
			bol=true;
		}			
		
		
		if(counter==0){
			GUI.Label(new Rect(scale.x+330,scale.y+160,200,100),"Sport car 207");
			GUI.Label(new Rect(scale.x+625, scale.y+530, 50, 50), "Yes");
			GUI.Label(new Rect(scale.x+620, scale.y+565, 50, 50), "L4");
			GUI.Label(new Rect(scale.x+615, scale.y+595, 80, 50), "240 HP");
			GUI.Label(new Rect(scale.x+610, scale.y+630, 120, 50), "140 Km/h");
			
			// RepeatButton returns true while held, so selectionPerformed runs on the frame the
			// press begins.
			if(GUI.RepeatButton(new Rect(scale.x+530,scale.y+660,selectBtnTexture.width,selectBtnTexture.height),selectBtnTexture)){
				selectionPerformed();
			}
			
		}
		else if(counter==1){
			GUI.Label(new Rect(scale.x+345,scale.y+160,200,100),"Sport car 209");
			GUI.Label(new Rect(scale.x+625, scale.y+530, 50, 50), "Yes");
			GUI.Label(new Rect(scale.x+620, scale.y+565, 50, 50), "V8");
			GUI.Label(new Rect(scale.x+615, scale.y+595, 80, 50), "393 HP");
			GUI.Label(new Rect(scale.x+610, scale.y+630, 120, 50), "160 Km/h");
			// Set before DrawUnlockButton because its coin check and confirmation both read
			// requiredPoints.
			requiredPoints = 1000;
			
			if(PlayerPrefs.GetInt("AvailableCar1")!=0)
			{
				if(GUI.RepeatButton(new Rect(scale.x+530,scale.y+660,selectBtnTexture.width,selectBtnTexture.height),selectBtnTexture)){
					selectionPerformed();
				}
				
				
			}else{
				DrawUnlockButton();
				
				GUI.Label(new Rect(10,230,300,100),requiredPoints+" Points Required");
			}
			
		}
		else if(counter==2){
			GUI.Label(new Rect(scale.x+300,scale.y+160,250,100),"Sport car 211");
			GUI.Label(new Rect(scale.x+625, scale.y+530, 50, 50), "Yes");
			GUI.Label(new Rect(scale.x+620, scale.y+565, 50, 50), "V6");
			GUI.Label(new Rect(scale.x+615, scale.y+595, 80, 50), "260 HP");
			GUI.Label(new Rect(scale.x+610, scale.y+630, 120, 50), "184 Km/h");
			requiredPoints = 2000;
			
			if(PlayerPrefs.GetInt("AvailableCar2")!=0)
			{
				if(GUI.RepeatButton(new Rect(scale.x+530,scale.y+660,selectBtnTexture.width,selectBtnTexture.height),selectBtnTexture)){
					selectionPerformed();
				}
				
			}else{
				DrawUnlockButton();
				GUI.Label(new Rect(10,230,300,100),requiredPoints+" Points Required");
			}
			
		}
		else if(counter==3){
			GUI.Label(new Rect(scale.x+295,scale.y+160,250,100),"Sport car 213");
			GUI.Label(new Rect(scale.x+625, scale.y+530, 50, 50), "Yes");
			GUI.Label(new Rect(scale.x+620, scale.y+565, 50, 50), "V8");
			GUI.Label(new Rect(scale.x+615, scale.y+595, 80, 50), "453 HP");
			GUI.Label(new Rect(scale.x+610, scale.y+630, 120, 50), "310 Km/h");
			requiredPoints = 5000;
			
			if(PlayerPrefs.GetInt("AvailableCar3")!=0){
				
				if(GUI.RepeatButton(new Rect(scale.x+530,scale.y+660,selectBtnTexture.width,selectBtnTexture.height),selectBtnTexture)){
					selectionPerformed();
				}
				
			}else{
				DrawUnlockButton();
				GUI.Label(new Rect(10,230,300,100),requiredPoints+" Points Required");
			}
			
		}
		else if(counter==4){
			GUI.Label(new Rect(scale.x+270,scale.y+160,300,100),"Sport car 215");
			GUI.Label(new Rect(scale.x+625, scale.y+530, 50, 50), "Yes");
			GUI.Label(new Rect(scale.x+620, scale.y+565, 50, 50), "V8");
			GUI.Label(new Rect(scale.x+615, scale.y+595, 80, 50), "617 HP");
			GUI.Label(new Rect(scale.x+610, scale.y+630, 120, 50), "338 Km/h");
			requiredPoints = 7000;
			
			
			if(PlayerPrefs.GetInt("AvailableCar4")!=0){
				
				if(GUI.RepeatButton(new Rect(scale.x+530,scale.y+660,selectBtnTexture.width,selectBtnTexture.height),selectBtnTexture)){
					selectionPerformed();
				}
				
			}else{
				DrawUnlockButton();
				GUI.Label(new Rect(10,230,300,100),requiredPoints+" Points Required");
			}
			
		}
		else if(counter==5){
			GUI.Label(new Rect(scale.x+265,scale.y+160,300,100),"Sport car 217");
			GUI.Label(new Rect(scale.x+625, scale.y+530, 50, 50), "Yes");
			GUI.Label(new Rect(scale.x+620, scale.y+565, 50, 50), "V12");
			GUI.Label(new Rect(scale.x+615, scale.y+595, 80, 50), "691 HP");
			GUI.Label(new Rect(scale.x+610, scale.y+630, 120, 50), "370 Km/h");
			requiredPoints = 12000;
			
			
			if(PlayerPrefs.GetInt("AvailableCar5")!=0){
				
				if(GUI.RepeatButton(new Rect(scale.x+530,scale.y+660,selectBtnTexture.width,selectBtnTexture.height),selectBtnTexture)){
					selectionPerformed();
				}
				
			}else{
				DrawUnlockButton();
				GUI.Label(new Rect(10,230,300,100),requiredPoints+" Points Required");
			}
			
		}
		
		
	} 
	
	
	
	
	
	/// <summary>
	/// Can step past the end; ShowID clamps it, so with six models an index of 5 becomes 6 and is
	/// clamped back to 5.
	/// </summary>
	public virtual void  ShowNext (){
		ShowID(_currentID + 1);
	}
	
	public virtual void  ShowPrevious (){
		ShowID(_currentID - 1);
	}
	
	/// <summary>
	/// Clamps ID to 0 through GOList.Length minus 1, hides the old model and shows the new one;
	/// copying into counter keeps DisplayGarage and the arrows in step.
	/// </summary>
	public virtual void  ShowID (int ID){
		
		if(ID>=GOList.Length)
			ID = GOList.Length - 1;
		else if(ID<0)
			ID = 0;
		
		//deactivate the current object
		GOList[ _currentID].SetActive(false); 
		//set ID to current
		_currentID = ID;
		//activate the current object
		GOList[ _currentID].SetActive(true); 
		
		
		counter = _currentID;
		
		
		
	}
	
	/// <summary>
	/// The saved counter becomes "CarNumber", which Start reads back next time this screen opens.
	/// </summary>
	public virtual void  selectionPerformed (){
		myFxSound.SendMessage("buttonPressed_Select");
		GUI.DrawTexture(new Rect(scale.x+542,scale.y+665,sBtnSelector.width-25,sBtnSelector.height-8),sBtnSelector);
		
		PlayerPrefs.SetInt("CarNumber" , counter);
		Loading.levelName = "MainMenu";
		Application.LoadLevel("Loading");
		
	}
	
	/// <summary>
	/// A click compares "Toatal Coins" with requiredPoints: with 1500 coins, car 2 at 2000 opens
	/// the warning, and car 1 at 1000 opens the confirmation. The dialogs are drawn on every pass
	/// while their flag stays set.
	/// </summary>
	public virtual void  DrawUnlockButton (){
		
		
		GUI.skin=unLockSkin;
		GUI.Box(new Rect(scale.x,scale.y+165,780,250),"");
		
		if(GUI.Button(new Rect(scale.x+540, scale.y+663, 236, 66), "")){
			
			myFxSound.SendMessage("buttonPressed_Select");
			
			// The check uses >=, so an exact coin count is enough.
			if(PlayerPrefs.GetInt("Toatal Coins")>=requiredPoints)
				showConfirmation = true;
			else
				showWarning = true;
		}
		if(showConfirmation==true){
			confirmation();
		}
		if(showWarning==true){
			warnings();
		}
	}
	
	
	
	
	
	/// <summary>
	/// YES unlocks the car at counter and deducts its cost, so 1200 coins after a 1000 unlock
	/// leaves 200; both buttons clear the flag to close the dialog.
	/// </summary>
	public virtual void  confirmation (){
		
		GUI.skin=confirmationSkin;
		GUI.Box(new Rect (205,220,400,240),"");
		if (GUI.Button(new Rect(240,400,130,50),"YES")) {
			
			myFxSound.SendMessage("buttonPressed_Select");
			
			showConfirmation = false;
			unLockCars();
			PlayerPrefs.SetInt("Toatal Coins", PlayerPrefs.GetInt("Toatal Coins")-requiredPoints);
		}
		if(GUI.Button(new Rect(440,400,130,50),"NO")){
			
			myFxSound.SendMessage("buttonPressed_Select");
			showConfirmation = false;
		}
		
	}
	
	/// <summary>
	/// Only closes the dialog, leaving coins and unlocks unchanged.
	/// </summary>
	public virtual void  warnings (){
		
		GUI.skin=warningSkin;
		GUI.Box(new Rect (205,270,400,240),"");
		
		if(GUI.Button(new Rect(335,450,130,50),"CANCEL")){
			
			myFxSound.SendMessage("buttonPressed_Select");
			showWarning = false;
			
		}
		
	}
	
	/// <summary>
	/// Writes 1 to the "AvailableCarN" key that DisplayGarage checks for counter 1 to 5; counter 0
	/// has no case because that car is never locked.
	/// </summary>
	public virtual void  unLockCars (){
		switch(counter){
			case 1:
				PlayerPrefs.SetInt("AvailableCar1", 1);
			break;
			case 2:
				PlayerPrefs.SetInt("AvailableCar2", 1);
			break;
			case 3:
				PlayerPrefs.SetInt("AvailableCar3", 1);
			break;
			case 4:
				PlayerPrefs.SetInt("AvailableCar4", 1);
			break;
			case 5:
				PlayerPrefs.SetInt("AvailableCar5", 1);
			break;
		}
		
	}
	
	public virtual void Main ()
	{}
}
