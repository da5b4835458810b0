/*
 * Registers itself with the Injector and marks refreshable panels as stale, either everything
 * below it or only the card or category panels set in the Inspector. Marking calls only
 * SetNeedRefresh, and a marked UICategoriesSelectPanel rebuilds on its next RefreshContent.
 */
using UnityEngine;

public class UIGlobal :  MonoBehaviour
{
	public AudioSource Audio;
	public GameObject[] RefreshCardPanels = new GameObject[1];
	public GameObject[] RefreshCategoryPanels = new GameObject[1];
	private Transform[] _children;

	void Awake()
	{
		Injector.Bind(this);
	}

	public void RefreshAllOffline ()
	{
		_children = transform.GetComponentsInChildren<Transform>();


		foreach (Transform child in _children) {
			// A nested refreshable is reached once for every enclosing transform, so the same
			// component can be marked several times.
			IRefreshable[] refreshables = child.GetComponentsInChildren<IRefreshable>();
			foreach (IRefreshable element in refreshables) {
				element.SetNeedRefresh();
			}

		}
	}

	public System.Collections.IEnumerator RefreshAll ()
	{
	    RefreshAllOffline();
	    // The yield lets the coroutine end one frame after the marking.
	    yield return null;
	}

	void Start()
	{
		
	}

	void Update()
	{
	}

	public void RefreshCards()
	{
		refreshPanels(RefreshCardPanels);
	}

	public void RefreshCategories()
	{
		refreshPanels(RefreshCategoryPanels);
	}

	private void refreshPanels(GameObject[] refreshableObjects)
	{
		foreach (GameObject refreshableObject in refreshableObjects) {
			IRefreshable refreshable = refreshableObject.GetComponent<IRefreshable>();
			if (refreshable != null) {
				refreshable.SetNeedRefresh();
			}
		}
	}
}
