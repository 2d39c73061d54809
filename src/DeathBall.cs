/*
 * Colours a ball through _TopColor and _BottomColor on its own material instance, which is fetched
 * on first use and destroyed with the object.
 */
using UnityEngine;

public class DeathBall : MonoBehaviour
{
  public Rigidbody rigidBody;
  private Material _ballMaterial;

  public Material ballMaterial
  {
    get
    {
      if (this._ballMaterial == null)
        this._ballMaterial = this.GetComponent<MeshRenderer>().material;
      return this._ballMaterial;
    }
  }

  /// <summary>
  /// Destroys the instance only if the getter created one.
  /// </summary>
  private void OnDestroy()
  {
    if (this._ballMaterial == null)
      return;
    Destroy(this._ballMaterial);
  }

  public void SetColors(Color topColor, Color bottomColor)
  {
    this.ballMaterial.SetColor("_TopColor", topColor);
    this.ballMaterial.SetColor("_BottomColor", bottomColor);
  }
}
