/*
 * Shows or hides the panel's GameObject. On showing, it asks each IRefreshable on the panel and
 * its active descendants to refresh, then logs the elapsed time and counts.
 */
using UnityEngine;

public class UITopPanel : MonoBehaviour
{
    private int _counter;
    private int _refreshed;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void SetActive(bool active)
    {
        // The object is activated first because GetComponentsInChildren skips inactive objects, so
        // an inactive panel would find nothing.
        this.gameObject.SetActive(active);
        this._counter = 0;
        this._refreshed = 0;
        if (active)
        {
            System.DateTime startTime = System.DateTime.Now;
            var transforms = GetComponentsInChildren<Transform>();
            foreach (var t in transforms)
            {
                var refreshList = t.GetComponents<IRefreshable>();
                foreach (IRefreshable refreshableComponent in refreshList)
                {
                    // _counter counts every refreshable visited; _refreshed counts only those
                    // whose RefreshContent returned true.
                    if (refreshableComponent.RefreshContent()) this._refreshed++;
                    this._counter++;
                }
            }
            Debug.Log("refresh set active:" + (System.DateTime.Now - startTime).ToString() + " count:" + _counter + " activated:" + _refreshed);
        }
    }
    protected void _refreshRecursive(Transform refreshTransform)
    {
        foreach (Transform t in refreshTransform)
        {
            //refresh children
            this._refreshRecursive(t);
            //refresh the child UI
            var refreshList = t.GetComponents<IRefreshable>();
            foreach (IRefreshable refreshableComponent in refreshList)
            {
                if (refreshableComponent.RefreshContent()) this._refreshed++;
                this._counter++;
            }
        }
    }
}
