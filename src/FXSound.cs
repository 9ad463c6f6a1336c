using UnityEngine;

[System.Serializable]
public class FXSound : MonoBehaviour
{
		
		public AudioClip menu_Sound;//Menu Buttons Clip
		public AudioClip setCar_Sound;//Next and Previous Buttons Clip
		public AudioClip select_Sound;//Select and Unlock Buttons Clip
		public AudioClip settings_Sound;//Settings Buttons Clip
		public AudioClip race_Sound;//Race Button Clip
		private AudioSource fxSound;//Variable To hold FX Clips

		//Thread Start
		public virtual void Start ()
		{
				fxSound = gameObject.AddComponent (typeof(AudioSource)) as AudioSource;
				if (PlayerPrefs.HasKey ("fxSoundVolume"))
						fxSound.volume = PlayerPrefs.GetFloat ("fxSoundVolume");
				else
						fxSound.volume = 1f;
		}
		
		//Function to Play a Button Clip
		public virtual void playFX (AudioClip clip)
		{
				fxSound.clip = clip;
				fxSound.Play ();
		}

		public virtual void buttonPressed_Menu ()
		{
				playFX (menu_Sound);
		}

		public virtual void buttonPressed_SetCar ()
		{
				playFX (setCar_Sound);
		}

		public virtual void buttonPressed_Select ()
		{
				playFX (select_Sound);
		}

		public virtual void buttonPressed_Settings ()
		{
				playFX (settings_Sound);
		}

		public virtual void buttonPressed_Race ()
		{
				playFX (race_Sound);
		}
		
		//Function to Increase Volume to FX, held within 0..1
		public virtual void VolumeUp_FX ()
		{
				fxSound.volume = fxSound.volume + 0.1f;
				PlayerPrefs.SetFloat ("fxSoundVolume", fxSound.volume);
		}
		
		//Function to Decrease Volume to FX, held within 0..1
		public virtual void VolumeDown_FX ()
		{
				fxSound.volume = fxSound.volume - 0.1f;
				PlayerPrefs.SetFloat ("fxSoundVolume", fxSound.volume);
		}
}
