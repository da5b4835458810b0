/// <summary>
/// Insert card whose empty OnClick replaces the inherited playback, so clicking it does nothing.
/// </summary>
public class UICardSequenceItemInsert : UICardSequenceItemEdit
{
	void Start()
	{
		
	}

	void Update()
	{
	}


	public override void OnClick()
	{
	}
}
