// Stand-in for the colour-picker asset: no picker UI. On Start it asks its receiver for the current
// colour; SelectColor is the user's pick, sent on to the receiver.
using UnityEngine;

public class ColorPicker : MonoBehaviour
{
	public GameObject receiver;
	public Color color;

	void Start ()
	{
		receiver.SendMessage ("OnGetColor", this);
	}

	public void NotifyColor (Color value)
	{
		color = value;
	}

	public void SelectColor (Color value)
	{
		color = value;
		receiver.SendMessage ("OnSetColor", value);
	}
}
