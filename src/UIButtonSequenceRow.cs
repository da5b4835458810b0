/*
 * Backs the play, edit and delete buttons on one row of a sequence list. Initialize stores the
 * row's model and greys out the play button when there is no sound. Edit and delete go to the
 * UIPanelSequenceRow on SequenceRow, and play builds a wav path from the model.
 */
using UnityEngine.UI;
using UnityEngine;
using System.IO;

public class UIButtonSequenceRow: MonoBehaviour
{
	public GameObject SequenceRow;
	protected SequenceModel _sm;

	
	void Start()
	{
       
	}

	void Update()
	{
		
	}

	public void Initialize(SequenceModel sm)
	{
		_sm = sm;
		// Only the object named ButtonPlay is dimmed. The null check comes first, so a missing
		// model never reaches sm.Sound.
		if ((sm == null || sm.Sound.Length == 0) && gameObject.name == "ButtonPlay") {
			// Disable
			UnityEngine.UI.Button button = GetComponent<UnityEngine.UI.Button>();
			button.interactable = false;
			UnityEngine.UI.Text text = GetComponentInChildren<UnityEngine.UI.Text>();
			Color newColor = text.color;
			newColor.a = 0.33f;
			text.color = newColor;
		}
	}

	public virtual void DeleteSequence()
	{
		SequenceRow.GetComponent<UIPanelSequenceRow>().DeleteSequence();
	}

	public void EditSequence()
	{
		UIPanelSequenceRow uiPanelSequenceRow = SequenceRow.GetComponent<UIPanelSequenceRow>();
		UIPanelSequences uiPanelSequences = Injector.Resolve<UIPanelSequences>();
		uiPanelSequences.EditSequence(uiPanelSequenceRow.GetId());
	}

	public void PlaySequence()
	{
		// Example: a TaskModel with Sound "bell" plays
		// persistentDataPath/custom/Audio/Task/bell.wav, and any other model uses the Sequence
		// folder.
		AudioUtil.PlayCustomAudioClip(Path.Combine(Application.persistentDataPath, "custom", "Audio", _sm is TaskModel ? "Task" : "Sequence", _sm.Sound + ".wav"));
	}
}
