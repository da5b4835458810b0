/*
 * Registers itself with the Injector and drives the admin and auth screens through Animator
 * triggers. Closing either screen also shows the main panel through UIState.
 */
using UnityEngine;

public class UIManager : MonoBehaviour
{
	public Animator Animator;
	private UIPanelCategories _uiPanelCategories;
	private UIPanelSymbols _uiPanelSymbols;

	void Awake()
	{
		Injector.Bind(this);
	}

	void Start()
	{
	}

	public void OpenAdmin()
	{
		Animator.SetTrigger("OpenAdmin");
	}

	public void OpenAuth()
	{
		Animator.SetTrigger("OpenAuth");
	}

	public void CloseAdmin()
	{
		Animator.SetTrigger("CloseAdmin");
		Injector.Resolve<UIState>().ShowMainPanel();
	}

	public void CloseAuth()
	{
		Animator.SetTrigger("CloseAuth");
		Injector.Resolve<UIState>().ShowMainPanel();
	}
}
