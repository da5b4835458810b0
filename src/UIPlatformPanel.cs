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
    /// Visibility depends only on the configured Platform value, not on the running platform: only
    /// UNITY_STANDALONE_WIN passes.
    /// </summary>
    public bool ShouldBeVisible()
    {
		if (Platform == TypePlatform.UNITY_STANDALONE_WIN)
		{
			return true;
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
