/*
 * Applies the saved sound on/off setting to the global audio volume and, on the sound toggle
 * button, shows the matching sprite.
 */
using UnityEngine;

public class SoundButtonManager : MonoBehaviour {

	// Use this for initialization
	public static SoundButtonManager Instance;
	public Sprite[] soundTextures;
	public bool isSoundButton = false;
	void Start () {
		Instance = this;
		// A missing key defaults to sound on (1).
		if(!PlayerPrefs.HasKey(GlobalVariables.g_sSoundCheck))
		{
			PlayerPrefs.SetInt(GlobalVariables.g_sSoundCheck,1);
		}
		if (isSoundButton) {
			changeButton ();		
		} else {
			changeSoundBasedOnEnable();
		}
	}
	private void changeSoundBasedOnEnable()
	{
		if (PlayerPrefs.GetInt (GlobalVariables.g_sSoundCheck) == 0) {
			AudioListener.volume= 0f;
		} else {
			AudioListener.volume=1f;
		}

	}
	public void changeButton ()
	{
		int int_lTextureValue=0;
		// A saved 0 (off) selects sprite 1 and anything else selects sprite 0, so soundTextures
		// needs at least two entries.
		if(PlayerPrefs.GetInt(GlobalVariables.g_sSoundCheck)==0)
		{
			int_lTextureValue=1;
		}
		else
		{
			int_lTextureValue=0;
		}
		Debug.Log ("Change Texture "+int_lTextureValue);
		gameObject.GetComponent<SpriteRenderer> ().sprite = soundTextures [int_lTextureValue];
		changeSoundBasedOnEnable();
	}

	// Update is called once per frame
	void Update () {
	
	}	
}
