using UnityEngine;

public class DeathBall : MonoBehaviour
{
  public Rigidbody rigidBody;
  private Material _ballMaterial;

  public Material ballMaterial
  {
    get
    {
      // Reading Renderer.material makes a copy for this renderer, so setting colours leaves the
      // shared asset untouched.
      if ((Object) this._ballMaterial == (Object) null)
        this._ballMaterial = ((Renderer) this.GetComponent<MeshRenderer>()).material;
      return this._ballMaterial;
    }
  }

  private void OnDestroy()
  {
    if (!((Object) this._ballMaterial != (Object) null))
      return;
    // The copied material is not freed along with the object, so it is destroyed here by hand.
    Object.Destroy((Object) this._ballMaterial);
  }

  public void SetColors(Color topColor, Color bottomColor)
  {
    this.ballMaterial.SetColor("_TopColor", topColor);
    this.ballMaterial.SetColor("_BottomColor", bottomColor);
  }
}
