using UnityEngine;

/// <summary>
/// This script allows to access the color of an object from the color picker
/// </summary>
public class ObjectColor : MonoBehaviour
{
  public ObjectColor()
  {
  }

  // Made once and reused, so repeated colors leave no orphaned copies.
  private Material material;

  private void OnSetColor(Color color)
  { 
    // Copies the shared material so the new color changes only this renderer, not every object
    // sharing it.
    if (material == null)
      material = new Material(this.GetComponent<Renderer>().sharedMaterial);
    material.color = color;
    this.GetComponent<Renderer>().material = material;
  }

  private void OnGetColor(ColorPicker picker)
  { 
    picker.NotifyColor(this.GetComponent<Renderer>().material.color);
  }
}
