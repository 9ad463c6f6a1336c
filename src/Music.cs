using UnityEngine;

[System.Serializable]
public class Music : MonoBehaviour
{
		
		public AudioClip backGround_Music;//BackGround Clip
		public AudioClip backGround_gamePlay;
		public AudioClip car_Sound;//Car Audio Clip
		public AudioClip skidSoundClip;
		private AudioSource skidSound;
		private AudioSource backGround;//Variable To hold BackGround Clip
		private AudioSource carSound_Source;//Veriable to hold Car Clip
		[System.NonSerialized]
		public static float car_SoundPitch;

		//Thread Start
		public virtual void Start ()
		{
				if (!PlayerPrefs.HasKey ("tranmission"))
						PlayerPrefs.SetInt ("tranmission", 1);
				car_SoundPitch = 0;
				playSound ();//BackGround Music		
				playCarSound ();//Car Sound
		}
		
		//Updating Thread
		public virtual void Update ()
		{
		}

		//GUI
		public virtual void OnGUI ()
		{
		}
		
		//Function to Control BackGround Music
		public virtual void playSound ()
		{
				backGround = gameObject.AddComponent (typeof(AudioSource)) as AudioSource;
				backGround.loop = true;
				backGround.clip = backGround_Music;
				backGround.volume = 0.25f;
				backGround.Play ();
				
				// A saved volume replaces the 0.25 default set before Play.
				if (PlayerPrefs.HasKey ("backGroundVolume"))
						backGround.volume = PlayerPrefs.GetFloat ("backGroundVolume");
				else
						backGround.volume = 0.25f;
		}
		
		//Function to Increase Volume to Music
		public virtual void VolumeUp_Music ()
		{
				PlayerPrefs.SetInt ("Music_pref", 1);
				// Raising stops once volume reaches 0.25, the default, so this only undoes earlier
				// lowering: 0.225 plus 0.025 gives 0.25, and the next press does nothing.
				if (!(backGround.volume >= 0.25f)) {
						backGround.volume = backGround.volume + 0.025f;
						PlayerPrefs.SetFloat ("backGroundVolume", backGround.volume);
				}
		}
		
		//Fucntion to Decrease Volume to Music
		public virtual void VolumeDown_Music ()
		{
				PlayerPrefs.SetInt ("Music_pref", 0);
				if (!(backGround.volume < 0)) {
						backGround.volume = backGround.volume - 0.025f;
						PlayerPrefs.SetFloat ("backGroundVolume", backGround.volume);
				}
		}
		
		//Function to Play GamePlaySound
		public virtual void gamePlaySound ()
		{
				backGround.clip = backGround_gamePlay;
				backGround.Play ();
		}
		
		//Function to Play Menu Scene Sound
		public virtual void menuSound ()
		{
				backGround.clip = backGround_Music;
				backGround.Play ();
		}
		
		//Function to Play Car Sound
		public virtual void playCarSound ()
		{
				carSound_Source = gameObject.AddComponent (typeof(AudioSource)) as AudioSource;
				carSound_Source.loop = true;
				carSound_Source.clip = car_Sound;
				carSound_Source.volume = 1;
				carSound_Source.Play ();
				// Pitch comes from the shared static, which Start sets to 0, and changes only when
				// adjustPitch copies a new value.
				carSound_Source.pitch = car_SoundPitch;
				
				addCarSoundVolume ();
		}
		
		//Adjust Pitch according to Car Speed
		public virtual void adjustPitch ()
		{
				carSound_Source.pitch = car_SoundPitch;//Increase Pitch
		}
		
		//Function to Adjust Sound Volume
		public virtual void adjustVolume ()
		{
				// The car sound stays silent until adjustCarFX restores the saved FX volume.
				carSound_Source.volume = 0;	//Grind
		}
		
		//Function to Reset Car Sound
		public virtual void adjustCarFX ()
		{
				addCarSoundVolume ();
		}
		
		//Function to Add Volume
		public virtual void addCarSoundVolume ()
		{
				if (PlayerPrefs.HasKey ("fxSoundVolume"))
						carSound_Source.volume = PlayerPrefs.GetFloat ("fxSoundVolume");
				else
						carSound_Source.volume = 1f;
		}
		public virtual void playSkiddingSound()
		{
			// Each call adds another AudioSource to this object.
			skidSound = gameObject.AddComponent<AudioSource>();
			skidSound.clip = skidSoundClip;
			skidSound.volume = 0.05f;
			skidSound.pitch = 0.65f;
			skidSound.Play();
			if (PlayerPrefs.HasKey("fxSoundVolume"))
			{
				// Skid volume is the saved FX volume or 0.05, whichever is smaller; 0.5 saved
				// gives 0.05, 0.02 saved gives 0.02.
				if (!(PlayerPrefs.GetFloat("fxSoundVolume") >= 0.05f))
					skidSound.volume = PlayerPrefs.GetFloat("fxSoundVolume");
				else
					skidSound.volume = 0.05f;
			}
			else
				skidSound.volume = 0.05f;
		}

		public virtual void Main ()
		{
		}
}
