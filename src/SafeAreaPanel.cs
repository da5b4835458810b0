/*
 * Stretches its RectTransform to fit the device safe area. The area is applied once in Awake and
 * again whenever SafeAreaDetection reports a change while this panel is enabled.
 */
using UnityEngine;
 
public class SafeAreaPanel : MonoBehaviour
{
    private RectTransform _rectTransform;
 
    void Awake()
    {
        this._rectTransform = GetComponent<RectTransform>();
 
        this.RefreshPanel(Screen.safeArea);
    }

    void OnEnable()
    {
        SafeAreaDetection.OnSafeAreaChanged += this.RefreshPanel;
    }
    
    void OnDisable()
    {
        SafeAreaDetection.OnSafeAreaChanged -= this.RefreshPanel;
    }

    private void RefreshPanel(Rect safeArea)
    {
        Vector2 anchorMin = safeArea.position;
        Vector2 anchorMax = safeArea.position + safeArea.size;

        // Pixel coordinates become normalized anchors. For example, a safe area at x 132 with
        // width 2172 on a 2436-wide screen gives anchors from about 0.054 to 0.946.
        anchorMin.x /= Screen.width;
        anchorMin.y /= Screen.height;
            
        anchorMax.x /= Screen.width;
        anchorMax.y /= Screen.height;

        this._rectTransform.anchorMin = anchorMin;
        this._rectTransform.anchorMax = anchorMax;
    }
}
