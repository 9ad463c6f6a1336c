/*
 * Shows this object when its scene starts and hides it when Destroy is called.
 */
using UnityEngine;

[System.Serializable]
public class MiniCameraScript : MonoBehaviour 
{

	public MiniCameraScript ()
	{
	}
	
	public void Start ()
	{
		gameObject.SetActive(true);
	}
			
	public void Update ()
	{

	}
		
	public void Destroy ()
	{
		gameObject.SetActive(false);
	}	
}
