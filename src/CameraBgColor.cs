using UnityEngine;

/// <summary>
/// This script allows to access the background color of the camera from the color picker
/// </summary>
[RequireComponent(typeof(Camera))]
public class CameraBgColor : MonoBehaviour
{
  /// <summary>
  /// Writes the picked color straight into the camera's background.
  /// </summary>
  private void OnSetColor(Color color)
  { 
    this.GetComponent<Camera>().backgroundColor = color;
  }
  
  /// <summary>
  /// Reports the current background so the picker starts from it.
  /// </summary>
  private void OnGetColor(ColorPicker picker)
  { 
    picker.NotifyColor(this.GetComponent<Camera>().backgroundColor);
  }
}
