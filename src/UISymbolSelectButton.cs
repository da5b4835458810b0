using UnityEngine;
using UnityEngine.UI;

public class UISymbolSelectButton : MonoBehaviour
{
    public Color NotSelectedColor;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
    
    /// <summary>
    /// The child text is looked up including inactive objects, since it is hidden when not
    /// selected.
    /// </summary>
    public void Initialize(bool selected)
    {
        Text text = this.gameObject.GetComponentInChildren<Text>(true);
        Image image = this.gameObject.GetComponent<Image>();
        text.gameObject.SetActive(selected);
        

        if (selected) {
            image.color = Color.green;
        } else {
            image.color = this.NotSelectedColor;
        }
    }
}
