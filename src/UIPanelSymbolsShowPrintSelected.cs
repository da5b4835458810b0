/*
 * Lists the symbols selected for printing and exports them to a PDF, one card per pair of frames.
 * Update runs a two-step loop driven by flags. First, _drawExportSymbol dresses ExportPdfPanel
 * with the next symbol. Then a coroutine waits for the frame to render, copies the centre of the
 * screen into a PNG and draws it on the current page, four cards per row and sixteen per page.
 * After the last symbol the document is saved under the persistent data path and opened. The list
 * itself is rebuilt through the IRefreshable hooks when UIPanelPrintManage marks it stale.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using PdfSharp.Pdf;
using PdfSharp.Drawing;
using System.IO;
using System.Collections.Generic;

public class UIPanelSymbolsShowPrintSelected : MonoBehaviour, IRefreshable 
{

    public GameObject ButtonSymbolPrefab;
    public Transform ContentGO;
    public GameObject ExportPdfPanel;

    /// <summary>
    /// Holds the buttons created by Initialize so the next rebuild can destroy them.
    /// </summary>
    private Queue<GameObject> _symbols = new Queue<GameObject>();
    /// <summary>
    /// This starts true even though Awake already builds the list, so the first RefreshContent
    /// rebuilds it again.
    /// </summary>
    private bool _needRefresh = true;
    // Start is called before the first frame update
    void Awake()
    {
        Initialize();
        UIPanelPrintManage.RegisterRefreshable(this);
    }

    void Start()
    {
    }

    private List<Symbol> _symbolsExport;
    private int _exportIndex;
    private int _exportOnPageIndex;
    private bool _drawExportSymbolFlag;
    private bool _takeExportSymbolScreenShotFlag;
    private WaitForEndOfFrame _frameEnd = new WaitForEndOfFrame();
    private XGraphics _gfx;
    private PdfDocument _document;

    // Update is called once per frame
    void Update()
    {
        // Only one step runs per frame, and each draw step sets up the capture that follows it.
        if (this._drawExportSymbolFlag)
        {
            this._drawExportSymbolFlag = false;
            this._drawExportSymbol();
        }
        else if (this._takeExportSymbolScreenShotFlag)
        {
            this._takeExportSymbolScreenShotFlag = false;
            StartCoroutine(this._takeExportSymbolScreenShot());
        }
    }

    /// <summary>
    /// Starts the export; with no selected symbol there is nothing to export.
    /// </summary>
    public void TriggerExportPdf()
    {
        this._symbolsExport = UIPanelPrintManage.GetSelected();
        this._exportIndex = 0;
        if (this._symbolsExport.Count == 0)
        {
            return;
        }

        this._document = new PdfDocument();
        this.ExportPdfPanel.SetActive(true);
        this._drawExportSymbolFlag = true;
    }

    void _endExportPdf()
    {
        this.ExportPdfPanel.SetActive(false);
        string path = Path.Combine(Application.persistentDataPath, "AuKid-Karty.pdf");
        this._document.Save(path);
        System.Diagnostics.Process.Start(path);
    }

    void _drawExportSymbol()
    {
        Image[] images = ExportPdfPanel.GetComponentsInChildren<Image>();
        // The index moves past this symbol now, so the capture step sees it one ahead; after the
        // first symbol it is 1.
        Symbol symbol = this._symbolsExport[this._exportIndex++];

        foreach (Image image in images)
        {
            Color newCol;

            // The mask and foreground layers load sprites from Resources/Symbols, named by the
            // symbol's Image1 and Image2.
            switch (image.name)
            {
                case "background":
                    ColorUtility.TryParseHtmlString(symbol.Color2, out newCol);
                    image.color = newCol;
                    break;
                case "mask":
                    ColorUtility.TryParseHtmlString(symbol.Color1, out newCol);
                    image.color = newCol;
                    image.sprite = Resources.Load<Sprite>("Symbols/" + symbol.Image1);
                    break;
                case "foreground":
                    image.sprite = Resources.Load<Sprite>("Symbols/" + symbol.Image2);
                    break;
            }
        }

        this.ExportPdfPanel.GetComponentInChildren<Text>().text = symbol.Name.ToUpper();
        this._takeExportSymbolScreenShotFlag = true;
    }

    private IEnumerator _takeExportSymbolScreenShot()
    {
        //wait for graphics to render
        yield return this._frameEnd;

        // (index - 1) is this symbol's position, so a new page starts at positions 0, 16, 32 and
        // so on.
        if ((this._exportIndex - 1) % 16 == 0)
        {
            PdfPage page = this._document.AddPage();
            this._gfx = XGraphics.FromPdfPage(page);
            this._exportOnPageIndex = 0;
        }

        // The capture size scales with screen height from a 1078-pixel reference. At 1080 pixels
        // the ratio is about 1.00186, giving 166×221.
        double ratio = Screen.height / 1078f;
        int width = Convert.ToInt32(ratio * 166);
        int height = Convert.ToInt32(ratio * 221);

        Texture2D tex = new Texture2D(width, height, TextureFormat.RGBA32, true);
        // ReadPixels copies from the current render target, which is why the coroutine first waits
        // for the end of the frame. A screen-centred rectangle lands at the texture's origin.
        tex.ReadPixels(new Rect(Screen.width / 2 - width / 2, Screen.height / 2 - height / 2, width, height), 0, 0, false);
        tex.Apply();
        byte[] bytes = tex.EncodeToPNG();
        Destroy(tex);
        MemoryStream stream = new MemoryStream();
        stream.Write(bytes, 0, bytes.Length);
        stream.Flush();
        XImage image = XImage.FromStream(stream);

        int imgWidth = 138;
        int imgHeight = 184;
        // Cards sit in a grid four wide, with 10-point gaps and a 14-point margin. Slot 5 is
        // column 1, row 1, so x = 14+138+10 = 162 and y = 14+184+10 = 208.
        int posX = 14 + ((this._exportOnPageIndex % 4) * imgWidth) + ((this._exportOnPageIndex % 4) * 10);
        int posY = 14 + ((this._exportOnPageIndex / 4) * imgHeight) + ((this._exportOnPageIndex / 4) * 10);

        this._gfx.DrawImage(image, posX, posY, imgWidth, imgHeight);

        stream.Close();

        if (this._exportIndex >= this._symbolsExport.Count)
        {
            this._endExportPdf();
        }
        else
        {
            this._drawExportSymbolFlag = true;
        }

        // This advances after the finish check, so the next capture on this page takes the
        // following slot.
        this._exportOnPageIndex++;
    }


    public void Initialize()
    {

        Debug.Log("123");
        // Destroys the previous buttons, then builds one for each currently selected symbol.
        while (this._symbols.Count > 0) {
            Destroy(this._symbols.Dequeue());
        }

        foreach (Symbol symbol in UIPanelPrintManage.GetSelected())
        {
            GameObject symbolButton = Instantiate(this.ButtonSymbolPrefab, this.ContentGO);
            symbolButton.GetComponent<UISymbolBase>().Initialize(symbol);
            this._symbols.Enqueue(symbolButton);
        }
    }

    public bool RefreshContent()
    {
        // Returns whether a rebuild happened; either way the flag ends up false.
        if (this._needRefresh)
        {
            this.Initialize();
            this._needRefresh = false;
            return true;
        }
        this._needRefresh = false;
        return false;
    }

    public void SetNeedRefresh()
    {
        this._needRefresh = true;
    }
}
