/*
 * Deactivates its GameObject on Awake when the running platform is one of those listed in
 * Platforms.
 */
using UnityEngine;

public class HideOnPlatform : MonoBehaviour {


    public RuntimePlatform[] Platforms;
	// Use this for initialization
	void Awake () {
        foreach (RuntimePlatform platform in Platforms)
        {
            if (Application.platform == platform)
            {
                this.gameObject.SetActive(false);
            }
        }
	}

}
