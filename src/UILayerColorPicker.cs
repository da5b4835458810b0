/*
 * Fills a row with colour variant buttons for one layer of a drawing. Each button shows the layer
 * drawn in one of five fixed colours and is given the drawing, layer, colour and callback it
 * needs.
 */
using System.Collections.Generic;
using UnityEngine;

public class UILayerColorPicker : MonoBehaviour
{
    public GameObject PrefabButtonColorVariant;
    public Transform Content;
    public int LayerID;

    public void Initialize(IDrawable drawing, System.Action onDrawCallback)
    {
        // The old buttons are removed first so that repeated calls don't pile up variants.
        foreach (Transform child in Content.transform)
        {
            Destroy(child.gameObject);
        }

        List<string> layers = drawing.GetLayers();
        // LayerID counts from 1: with LayerID 2 and two layers, 2 > 1 holds and layers[1] is used.
        // Custom drawings get no variants.
        if (layers.Count > LayerID - 1 && !drawing.GetIsCustom()) {
            CreateColorVariants(drawing, layers[LayerID - 1], onDrawCallback);
        }
    }

    private void CreateColorVariants(IDrawable drawing, string layer, System.Action onDrawCallback)
    {
        DrawingService drawingService = Injector.Resolve<DrawingService>();

        List<string> colorsList = new List<string>();
        colorsList.Add("#3F8ECA");
        colorsList.Add("#D23E27");
        colorsList.Add("#EE8833");
        colorsList.Add("#6BE344");
        colorsList.Add("#00FFFF");

        foreach (string colorHex in colorsList)
        {
            GameObject clone = Instantiate(PrefabButtonColorVariant, Vector3.zero, Quaternion.identity, Content);
            drawingService.DrawLayer(layer, colorHex, false, clone.transform);
            clone.GetComponent<UIButtonColorVariant>().Initialize(drawing, LayerID, colorHex, onDrawCallback);
        }
    }
}
