/*
 * Switches the card management screen between two modes: the navigation with the card picker, and
 * the colour picker with its own navigation. ResetPanel shows the first mode, ShowColorPicker
 * shows the second, and the back button returns to the first. The instance binds itself in
 * Injector in Awake so others can resolve it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using PdfSharp.Pdf;
using PdfSharp.Drawing;

public class UIStateManageCard : MonoBehaviour
{
    public GameObject PanelNavi;
    public GameObject PanelNaviColorPicker;
    public GameObject PanelCardPicker;
    public GameObject PanelColorPicker;

    private void Awake()
    {
        Injector.Bind<UIStateManageCard>(this);
    }

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
     
    }

    public void ResetPanel()
    {
        this.PanelNavi.SetActive(true);
        this.PanelCardPicker.SetActive(true);
        this.PanelNaviColorPicker.SetActive(false);
        this.PanelColorPicker.SetActive(false);
    }

    public void ShowColorPicker()
    {
        this.PanelNavi.SetActive(false);
        this.PanelCardPicker.SetActive(false);
        this.PanelNaviColorPicker.SetActive(true);
        this.PanelColorPicker.SetActive(true);
        // The sound controls follow the card just picked.
        this.PanelColorPicker.GetComponentInChildren<UIAudioRecorder>(true).Initialize();
    }

    public void ButtonBackColorPicker()
    {
        this.ResetPanel();
    }
}
