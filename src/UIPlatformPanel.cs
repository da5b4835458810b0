using UnityEngine;
/**
* Panels with this script will be disabled on awake when the platform does not match the implemented platform 
*/
public class UIPlatformPanel : MonoBehaviour, IConditionalPanel
{
	public bool ToggleActiveOnAwake = false;
	public TypePlatform Platform;

	public enum TypePlatform : ushort
    {
		UNITY_STANDALONE_WIN = 0,
		UNITY_STANDALONE_OSX = 1,
		UNITY_ANDROID = 2,
		UNITY_IOS = 3,
    }

    /// <summary>
    /// With ToggleActiveOnAwake false the panel is always deactivated, whatever the platform.
    /// </summary>
    public void Awake()
    {
        if (ToggleActiveOnAwake && ShouldBeVisible())
        {
			gameObject.SetActive(true);
		}
		else
		{
			gameObject.SetActive(false);
		}
	}

    /// <summary>
    /// Visible when the running platform, player or editor, is the configured one.
    /// </summary>
    public bool ShouldBeVisible()
    {
		switch (Platform)
		{
			case TypePlatform.UNITY_STANDALONE_WIN:
				return Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor;
			case TypePlatform.UNITY_STANDALONE_OSX:
				return Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.OSXEditor;
			case TypePlatform.UNITY_ANDROID:
				return Application.platform == RuntimePlatform.Android;
			case TypePlatform.UNITY_IOS:
				return Application.platform == RuntimePlatform.IPhonePlayer;
		}

		return false;
    }

    // Start is called before the first frame update
    void Start()
    {
    
    }

    // Update is called once per frame
    void Update()
    {
    
    }
}
