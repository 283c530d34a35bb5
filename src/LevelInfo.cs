/// <summary>
/// Settings of one level, filled in the level controller's inspector.
/// </summary>
[System.Serializable]
public class LevelInfo {
	public int LevelNo;
	public bool haveAnimation;
	public float FinishingTime;
	public string HelpText;
	public int enviornmentNumber;
}
