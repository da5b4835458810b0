using UnityEngine;
using UnityEngine.UI;

/**
 * Handles logic for panels that should or shouldn't be shown when admin logged in
   */
public class UIAdminPanel : MonoBehaviour, IRefreshable, IConditionalPanel
{
	//show panel only for admin (when false, show for non admin)
	public bool ShowForAdmin = true;
	private bool _needRefresh = true;

	/// <summary>
	/// Registration happens in the constructor, so every instance is in the admin refresh list even
	/// before Awake.
	/// </summary>
	public UIAdminPanel()
	{
		UIState.RegisterAdminRefresh(this);
	}

	public void Awake()
    {
		ShowIfAdmin();		
	}

	// Start is called before the first frame update
	void Start()
    {
		ShowIfAdmin();
	}

	// Update is called once per frame
	void Update()
    {
    }

	public void ShowIfAdmin()
	{
        // Unity's overloaded equality makes a destroyed component compare equal to null, guarding
        // calls arriving after destruction.
        if (this == null)
        {
            return;
        }

        if (ShouldBeVisible())
        {
            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Returns true only when a pending refresh was applied; the flag is cleared either way.
    /// </summary>
    public bool RefreshContent()
    {
		// refresh only when needed
		if (_needRefresh)
		{
			ShowIfAdmin();
			_needRefresh = false;

            return true;
		}
		else
		{
			_needRefresh = false;
		}

		return false;
	}



	public void SetNeedRefresh()
	{
		_needRefresh = true;
	}

    /// <summary>
    /// ShowForAdmin true shows only for admins, false shows only for non-admins.
    /// </summary>
    public bool ShouldBeVisible()
    {
        if (this == null)
        {
            return false;
        }

        if (ShowForAdmin)
        {
            if (UIState.IsAdmin())
            {
                return true;
            }
        }
        else if (!UIState.IsAdmin())
        {
            return true;
        }

        return false;
    }
}
