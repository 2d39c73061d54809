// Stand-in for the Unity engine, written for this project: meshes, materials, renderers, a rigid
// body and colliders. Nothing is drawn and no physics runs; they keep what the game gives them.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
  public class Mesh : Object
  {
    public Vector3[] vertices = new Vector3[0];
    public Vector3[] normals = new Vector3[0];
    public int[] triangles = new int[0];
    public Bounds bounds;
  }

  public class Shader : Object
  {
    public static Shader Find(string name) { return new Shader { name = name }; }
  }

  public class Material : Object
  {
    Dictionary<string, Color> colors = new Dictionary<string, Color>();

    public Material(Shader shader) { name = shader.name; }
    public Material(Material source)
    {
      name = source.name;
      colors = new Dictionary<string, Color>(source.colors);
    }

    public void SetColor(string name, Color value) { colors[name] = value; }
    public bool HasProperty(string name) { return colors.ContainsKey(name); }
    public Color GetColor(string name) { return colors.TryGetValue(name, out Color value) ? value : new Color(0f, 0f, 0f, 0f); }
  }

  public class MeshFilter : Component
  {
    public Mesh sharedMesh;
  }

  public class Renderer : Component
  {
    [SerializeField]
    Material[] materials = new Material[0];
    bool instanced;

    public Material[] sharedMaterials
    {
      get { return materials.ToArray(); }
      set { materials = value.ToArray(); instanced = false; }
    }

    // The first read copies the shared material, so changes stay with this renderer.
    public Material material
    {
      get
      {
        if (!instanced)
        {
          materials[0] = new Material(materials[0]) { name = materials[0].name + " (Instance)" };
          instanced = true;
        }
        return materials[0];
      }
    }
  }

  public class MeshRenderer : Renderer
  {
  }

  public class Rigidbody : Component
  {
  }

  public class SphereCollider : Component
  {
  }

  public class CapsuleCollider : Component
  {
  }
}
