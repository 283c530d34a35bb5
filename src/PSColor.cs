using UnityEngine;

/// <summary>
/// This script allows to access the Pixel Smoke colors from the color picker
/// </summary>
public class PSColor : MonoBehaviour
{
  public PSColor()
  {
  }
  
  private void OnSetColor(Color color)
  { 
    // The tint is stored in the _TintColor property, so the particle shader must expose it.
    this.GetComponent<ParticleSystem>().GetComponent<Renderer>().material.SetColor("_TintColor", color);
  }

  private void OnGetColor(ColorPicker picker)
  { 
    // Reads the same property that OnSetColor writes.
    picker.NotifyColor(this.GetComponent<ParticleSystem>().GetComponent<Renderer>().material.GetColor("_TintColor"));
  }
}
