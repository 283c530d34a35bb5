using UnityEngine;

// This simple demo script displays some info as GUI overlay.
public class DemoGUI_ColorPickerDemo : MonoBehaviour
{
  private void Start()
  {
  }
  
  private void OnGUI()
  {
    GUIStyle style = new GUIStyle(GUI.skin.label);
    style.fontSize = 12;
    // Right-aligned 180 pixel strip; the second label sits 20 pixels below the first.
    GUI.Label(new Rect(Screen.width - 180, 10, 180, 80), "Copyright (C) Alex Sample", style);
    GUI.Label(new Rect(Screen.width - 180, 30, 180, 80), "Website http://alexsample.example", style);
  }
}
