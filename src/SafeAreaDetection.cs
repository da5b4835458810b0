/*
 * Polls Screen.safeArea every frame and raises the static OnSafeAreaChanged event only when the
 * rect differs from the last one seen, starting from the value read in Awake.
 */
using UnityEngine;
 
public class SafeAreaDetection : MonoBehaviour
{
    public delegate void SafeAreaChanged(Rect safeArea);
    public static event SafeAreaChanged OnSafeAreaChanged;
    private Rect _safeArea;
 
    void Awake()
    {
        this._safeArea = Screen.safeArea;
    }
 
    void Update()
    {
        if (this._safeArea != Screen.safeArea)
        {
            this._safeArea = Screen.safeArea;
            OnSafeAreaChanged?.Invoke(this._safeArea);
        }
    }
}
