/*
 * Pooled, animated obstacle component: each instance shows either a shared mesh or its own ring
 * mesh, picks one collision test against a single shared ball, and recomputes its transform and
 * ring shape from how far away the ball is. AnimateParameters walks the parent-child tree and
 * turns the ball's distance into an animation time. It feeds every parameter through AdjustedFloat
 * and then writes only the transform parts or ring vertices that changed. The static ball fields
 * and shakingFactor are shared by all instances and must be set before isColliding or
 * AnimateParameters read them. Instances come from GetInstance and return through RecycleInstance,
 * which resets every parameter so a reused object starts from the defaults.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[DisallowMultipleComponent]
public class TubeObject : MonoBehaviour
{
  /// <summary>
  /// Every instance handed out by GetInstance and not yet recycled; RecycleInstance moves objects
  /// from here to inactiveTubeObjects.
  /// </summary>
  public static List<TubeObject> activeTubeObjects = new List<TubeObject>();
  /// <summary>
  /// Pool of deactivated instances, filled by SetUp and RecycleInstance and drained first by
  /// GetInstance.
  /// </summary>
  public static Queue<TubeObject> inactiveTubeObjects = new Queue<TubeObject>();

  /// <summary>
  /// Shared meshes indexed by (int)MeshType; any meshType whose value is at or past this length
  /// builds a per-instance ring mesh instead.
  /// </summary>
  public static Mesh[] meshes;

  /// <summary>
  /// Indexed by (int)ShadingType and (int)ShadowType in UpdateMaterials; index 0, the none value,
  /// is never read.
  /// </summary>
  public static Material[] shadingMaterials;
  public static Material[] shadowMaterials;

  /// <summary>
  /// Global multiplier on every parameter's shaking offset in AdjustedFloat; zero turns shaking off
  /// for all instances.
  /// </summary>
  public static float shakingFactor;

  /// <summary>
  /// Ball state shared by every collision test; the sphere and gem tests use ballRadius and the
  /// others use ballRadiusSquared, so both must describe the same ball.
  /// </summary>
  public static float ballRadius;
  public static float ballRadiusSquared;
  public static Vector3 ballPosition;

  public MeshFilter meshFilter;
  public MeshRenderer meshRenderer;
  /// <summary>
  /// Slat count for the ring mesh; it is read when meshType becomes ring and by every
  /// UpdateRingMesh, so it must be set first and must not change while the ring mesh exists.
  /// </summary>
  public int numberOfSlats;

  /// <summary>
  /// Collision test chosen by the colliderType setter; it is null for none and for unlisted types.
  /// </summary>
  public Func<bool> isColliding;

  /// <summary>
  /// Ring mesh data owned by this instance: allocated by the ring branch of meshType, refilled in
  /// place by UpdateRingMesh and dropped when leaving ring.
  /// </summary>
  Vector3[] vertices;
  Vector3[] normals;

  TubeObject _tubeObjectParent;
  /// <summary>
  /// The setter keeps the old and new parents' children lists in step, so assigning null detaches
  /// this object from its parent's list.
  /// </summary>
  public TubeObject tubeObjectParent
  {
    get { return _tubeObjectParent; }
    set
    {
      if (_tubeObjectParent != null)
        _tubeObjectParent.children.Remove(this);
      _tubeObjectParent = value;
      if (_tubeObjectParent != null)
        _tubeObjectParent.children.Add(this);
    }
  }

  public MeshType _meshType;
  /// <summary>
  /// Setting the same value returns early and leaves the current mesh untouched. Switching away
  /// from ring destroys the instance-owned mesh first, so shared meshes from the static array are
  /// never destroyed.
  /// </summary>
  public MeshType meshType
  {
    get { return _meshType; }
    set
    {
      if (_meshType == value)
        return;
      if (_meshType == MeshType.ring)
      {
        Destroy(meshFilter.sharedMesh);
        meshFilter.sharedMesh = null;
        vertices = null;
        normals = null;
      }
      _meshType = value;
      int v = (int)value;
      // Values below meshes.Length share a prebuilt mesh; the rest build a ring mesh whose
      // triangles are fixed here, while UpdateRingMesh fills in the positions.
      if (v < meshes.Length)
        meshFilter.sharedMesh = meshes[v];
      else
      {
        // Four strips (inner, outer, back, front) of (numberOfSlats + 1) * 2 vertices each, plus
        // two 4-vertex end caps. For example, 3 slats give 4 * 8 + 8 = 40 vertices and 3 * 24 + 12
        // = 84 triangle indices: 6 per slat per strip and 6 per cap.
        vertices = new Vector3[(numberOfSlats + 1) * 8 + 8];
        normals = new Vector3[vertices.Length];
        int[] triangles = new int[numberOfSlats * 24 + 12];
        int idx = 0;
        int triIdx = 0;
        // Each slat joins the vertex pair at idx with the next pair at idx + 2 as two triangles;
        // the index order within a triangle decides which side faces out, which is why it differs
        // between strips.
        for (int i = 0; i < numberOfSlats; ++i)
        {
          // top
          triangles[triIdx++] = idx;
          triangles[triIdx++] = idx + 2;
          triangles[triIdx++] = idx + 1;
          triangles[triIdx++] = idx + 2;
          triangles[triIdx++] = idx + 3;
          triangles[triIdx++] = idx + 1;
          idx += 2;
        }
        // Skips the strip's last pair, which has no following slat, so idx lands on the outer
        // strip at (numberOfSlats + 1) * 2, the same outerIndex that UpdateRingMesh uses.
        idx += 2;
        for (int i = 0; i < numberOfSlats; ++i)
        {
          // bottom
          triangles[triIdx++] = idx;
          triangles[triIdx++] = idx + 1;
          triangles[triIdx++] = idx + 2;
          triangles[triIdx++] = idx + 2;
          triangles[triIdx++] = idx + 1;
          triangles[triIdx++] = idx + 3;
          idx += 2;
        }
        idx += 2;
        // Back and front normals never depend on arc, top or bottom, so they are written once
        // here; UpdateRingMesh only sets the inner, outer and cap normals.
        for (int i = 0; i < (numberOfSlats + 1) * 2; ++i)
          normals[idx + i] = Vector3.back;
        for (int i = 0; i < numberOfSlats; ++i)
        {
          triangles[triIdx++] = idx;
          triangles[triIdx++] = idx + 1;
          triangles[triIdx++] = idx + 2;
          triangles[triIdx++] = idx + 3;
          triangles[triIdx++] = idx + 2;
          triangles[triIdx++] = idx + 1;
          idx += 2;
        }
        idx += 2;
        for (int i = 0; i < (numberOfSlats + 1) * 2; ++i)
          normals[idx + i] = Vector3.forward;
        for (int i = 0; i < numberOfSlats; ++i)
        {
          triangles[triIdx++] = idx;
          triangles[triIdx++] = idx + 2;
          triangles[triIdx++] = idx + 1;
          triangles[triIdx++] = idx + 1;
          triangles[triIdx++] = idx + 2;
          triangles[triIdx++] = idx + 3;
          idx += 2;
        }
        // idx is now 8 * (numberOfSlats + 1), the start of the start cap; each cap is two
        // triangles over four vertices, and idx += 4 moves on to the end cap.
        idx += 2;
        triangles[triIdx++] = idx;
        triangles[triIdx++] = idx + 1;
        triangles[triIdx++] = idx + 2;
        triangles[triIdx++] = idx + 3;
        triangles[triIdx++] = idx + 2;
        triangles[triIdx++] = idx + 1;
        idx += 4;
        triangles[triIdx++] = idx;
        triangles[triIdx++] = idx + 1;
        triangles[triIdx++] = idx + 2;
        triangles[triIdx++] = idx + 3;
        triangles[triIdx++] = idx + 2;
        triangles[triIdx++] = idx + 1;
        // Vertex positions are still all zero here; the mesh stays degenerate until
        // SetArcTopBottom calls UpdateRingMesh.
        var mesh = new Mesh();
        mesh.vertices = vertices;
        mesh.normals = normals;
        mesh.triangles = triangles;
        meshFilter.sharedMesh = mesh;
      }
    }
  }

  List<TubeObject> children = new List<TubeObject>();
  protected ColliderType _colliderType;
  public float animationDistance;
  /// <summary>
  /// Maps each collider type to its test method; isColliding is only reassigned here and in
  /// ResetToDefaults.
  /// </summary>
  public ColliderType colliderType
  {
    get { return _colliderType; }
    set
    {
      _colliderType = value;
      switch (value)
      {
        case ColliderType.sphere:
          isColliding = testSphereCollision;
          break;
        case ColliderType.ellipsoid:
          isColliding = testEllipsoidCollision;
          break;
        case ColliderType.cube:
          isColliding = testCubeCollision;
          break;
        case ColliderType.pyramid:
          isColliding = testPyramidCollision;
          break;
        case ColliderType.cylinder:
          isColliding = testCylinderCollision;
          break;
        case ColliderType.gem:
          isColliding = testGemCollision;
          break;
        case ColliderType.ring:
          isColliding = testRingCollision;
          break;
        default:
          isColliding = null;
          break;
      }
    }
  }
  protected ShadingType _shadingType = ShadingType.none;
  /// <summary>
  /// Changing shading or shadow rebuilds the renderer's material array at once.
  /// </summary>
  public ShadingType shadingType
  {
    get { return _shadingType; }
    set { _shadingType = value; UpdateMaterials(); }
  }
  protected ShadowType _shadowType = ShadowType.none;
  public ShadowType shadowType
  {
    get { return _shadowType; }
    set { _shadowType = value; UpdateMaterials(); }
  }

  /// <summary>
  /// Every animated parameter follows this pattern. The underscored field holds the current value
  /// and its Start field holds the value the animation starts from. The public setter writes both
  /// and refreshes the transform, so the value becomes the new base. The shaking distance default
  /// of -1000000 puts the shaking window out of reach, which leaves shaking off.
  /// </summary>
  protected float _tubeAngle;
  protected float _tubeAngleStart;
  public float tubeAngleEnd;
  public float tubeAngleDuration;
  public Func<float, float> tubeAngleCurve;
  public RepeatMode tubeAngleRepeatMode;
  public float tubeAngleShakingDistance = -1000000f;
  public float tubeAngleShakingAmount;
  /// <summary>
  /// tubeAngle turns both position and orientation, so its setter refreshes both.
  /// </summary>
  public float tubeAngle
  {
    get { return _tubeAngle; }
    set { _tubeAngle = value; _tubeAngleStart = value; UpdatePositionAndRotation(); }
  }

  protected float _xScale = 1f;
  protected float _xScaleStart = 1f;
  public float xScaleEnd;
  public float xScaleDuration;
  public Func<float, float> xScaleCurve;
  public RepeatMode xScaleRepeatMode;
  public float xScaleShakingDistance = -1000000f;
  public float xScaleShakingAmount;
  public float xScale
  {
    get { return _xScale; }
    set { _xScale = value; _xScaleStart = value; UpdateScale(); }
  }

  protected float _yScale = 1f;
  protected float _yScaleStart = 1f;
  public float yScaleEnd;
  public float yScaleDuration;
  public Func<float, float> yScaleCurve;
  public RepeatMode yScaleRepeatMode;
  public float yScaleShakingDistance = -1000000f;
  public float yScaleShakingAmount;
  public float yScale
  {
    get { return _yScale; }
    set { _yScale = value; _yScaleStart = value; UpdateScale(); }
  }

  protected float _zScale = 1f;
  protected float _zScaleStart = 1f;
  public float zScaleEnd;
  public float zScaleDuration;
  public Func<float, float> zScaleCurve;
  public RepeatMode zScaleRepeatMode;
  public float zScaleShakingDistance = -1000000f;
  public float zScaleShakingAmount;
  public float zScale
  {
    get { return _zScale; }
    set { _zScale = value; _zScaleStart = value; UpdateScale(); }
  }

  protected float _xRotation;
  protected float _xRotationStart;
  public float xRotationEnd;
  public float xRotationDuration;
  public Func<float, float> xRotationCurve;
  public RepeatMode xRotationRepeatMode;
  public float xRotationShakingDistance = -1000000f;
  public float xRotationShakingAmount;
  public float xRotation
  {
    get { return _xRotation; }
    set { _xRotation = value; _xRotationStart = value; UpdateRotation(); }
  }

  protected float _yRotation;
  protected float _yRotationStart;
  public float yRotationEnd;
  public float yRotationDuration;
  public Func<float, float> yRotationCurve;
  public RepeatMode yRotationRepeatMode;
  public float yRotationShakingDistance = -1000000f;
  public float yRotationShakingAmount;
  public float yRotation
  {
    get { return _yRotation; }
    set { _yRotation = value; _yRotationStart = value; UpdateRotation(); }
  }

  protected float _zRotation;
  protected float _zRotationStart;
  public float zRotationEnd;
  public float zRotationDuration;
  public Func<float, float> zRotationCurve;
  public RepeatMode zRotationRepeatMode;
  public float zRotationShakingDistance = -1000000f;
  public float zRotationShakingAmount;
  public float zRotation
  {
    get { return _zRotation; }
    set { _zRotation = value; _zRotationStart = value; UpdateRotation(); }
  }

  protected float _xPosition;
  protected float _xPositionStart;
  public float xPositionEnd;
  public float xPositionDuration;
  public Func<float, float> xPositionCurve;
  public RepeatMode xPositionRepeatMode;
  public float xPositionShakingDistance = -1000000f;
  public float xPositionShakingAmount;
  public float xPosition
  {
    get { return _xPosition; }
    set { _xPosition = value; _xPositionStart = value; UpdatePosition(); }
  }

  protected float _yPosition;
  protected float _yPositionStart;
  public float yPositionEnd;
  public float yPositionDuration;
  public Func<float, float> yPositionCurve;
  public RepeatMode yPositionRepeatMode;
  public float yPositionShakingDistance = -1000000f;
  public float yPositionShakingAmount;
  public float yPosition
  {
    get { return _yPosition; }
    set { _yPosition = value; _yPositionStart = value; UpdatePosition(); }
  }

  protected float _zPosition;
  protected float _zPositionStart;
  public float zPositionEnd;
  public float zPositionDuration;
  public Func<float, float> zPositionCurve;
  public RepeatMode zPositionRepeatMode;
  public float zPositionShakingDistance = -1000000f;
  public float zPositionShakingAmount;
  public float zPosition
  {
    get { return _zPosition; }
    set { _zPosition = value; _zPositionStart = value; UpdatePosition(); }
  }

  /// <summary>
  /// arc, top and bottom shape the ring mesh and have no individual setters; SetArcTopBottom sets
  /// all three together.
  /// </summary>
  protected float _arc = 360f;
  protected float _arcStart = 360f;
  public float arcEnd;
  public float arcDuration;
  public Func<float, float> arcCurve;
  public RepeatMode arcRepeatMode;
  public float arcShakingDistance = -1000000f;
  public float arcShakingAmount;
  public float arc { get { return _arc; } }

  /// <summary>
  /// The default top puts the inner ring radius at half the tube radius, since innerRadius is
  /// tubeRadius - top.
  /// </summary>
  protected float _top = Levels.tubeRadius * 0.5f;
  protected float _topStart = Levels.tubeRadius * 0.5f;
  public float topEnd;
  public float topDuration;
  public Func<float, float> topCurve;
  public RepeatMode topRepeatMode;
  public float topShakingDistance = -1000000f;
  public float topShakingAmount;
  public float top { get { return _top; } }

  protected float _bottom;
  protected float _bottomStart;
  public float bottomEnd;
  public float bottomDuration;
  public Func<float, float> bottomCurve;
  public RepeatMode bottomRepeatMode;
  public float bottomShakingDistance = -1000000f;
  public float bottomShakingAmount;
  public float bottom { get { return _bottom; } }

  /// <summary>
  /// Rebases the ring shape and rebuilds its vertices immediately. It needs meshType to be ring
  /// already, because UpdateRingMesh writes into the arrays and mesh that branch created.
  /// </summary>
  public void SetArcTopBottom(float arc, float top, float bottom)
  {
    _arc = arc;
    _arcStart = _arc;
    _top = top;
    _topStart = top;
    _bottom = bottom;
    _bottomStart = bottom;
    UpdateRingMesh();
  }

  // Called by levels to give animated technique a chance to update.
  // ballZ is the position of the ball relatively. This should be 0 since all the tubes are moving towards the ball
  public void AnimateParameters(float ballZ, float zPositionStartAnchor)
  {
    // The anchor accumulates each ancestor's start z, so children, whose zPositionStart is
    // relative to this object, receive the absolute start z of their own frame.
    zPositionStartAnchor += _zPositionStart;

    // Children are animated before this object's own values change, and they use only the anchor,
    // not this object's current transform.
    for (int i = 0; i < children.Count; ++i)
      children[i].AnimateParameters(ballZ, zPositionStartAnchor);

    ballZ -= zPositionStartAnchor; // everything is relative to the ball (which is at zero we just inversed this so we dont have to write (-1 * zPositionStartAnchor - animationDistance - animationTime) we instead have (- (zPositionStartAnchor + animationDistance) + animationTime)

    // The animation time is 0 when the object's start z is animationDistance ahead of the ball,
    // and it grows by 1 per 100 units. For example, anchor 150, animationDistance 50 and ballZ 0
    // give ballZ -150 and time -1, so the trigger comes once the gap shrinks by 100 more units.
    float animationTime = (ballZ + animationDistance) / 100f;

    // Each parameter keeps its old value so that only the transform parts that actually changed
    // are written below.
    float oldTubeAngle = _tubeAngle;
    _tubeAngle = AdjustedFloat(ballZ, animationTime, _tubeAngleStart, tubeAngleEnd, tubeAngleDuration, tubeAngleRepeatMode, tubeAngleCurve, tubeAngleShakingDistance, tubeAngleShakingAmount);
    bool positionOrRotationChanged = _tubeAngle != oldTubeAngle;
    float oldScale = _xScale;
    _xScale = AdjustedFloat(ballZ, animationTime, _xScaleStart, xScaleEnd, xScaleDuration, xScaleRepeatMode, xScaleCurve, xScaleShakingDistance, xScaleShakingAmount);
    bool scaleChanged = _xScale != oldScale;
    oldScale = _yScale;
    _yScale = AdjustedFloat(ballZ, animationTime, _yScaleStart, yScaleEnd, yScaleDuration, yScaleRepeatMode, yScaleCurve, yScaleShakingDistance, yScaleShakingAmount);
    scaleChanged = scaleChanged || _yScale != oldScale;
    oldScale = _zScale;
    _zScale = AdjustedFloat(ballZ, animationTime, _zScaleStart, zScaleEnd, zScaleDuration, zScaleRepeatMode, zScaleCurve, zScaleShakingDistance, zScaleShakingAmount);
    scaleChanged = scaleChanged || _zScale != oldScale;
    float oldRotation = _xRotation;
    _xRotation = AdjustedFloat(ballZ, animationTime, _xRotationStart, xRotationEnd, xRotationDuration, xRotationRepeatMode, xRotationCurve, xRotationShakingDistance, xRotationShakingAmount);
    bool rotationChanged = _xRotation != oldRotation;
    oldRotation = _yRotation;
    _yRotation = AdjustedFloat(ballZ, animationTime, _yRotationStart, yRotationEnd, yRotationDuration, yRotationRepeatMode, yRotationCurve, yRotationShakingDistance, yRotationShakingAmount);
    rotationChanged = rotationChanged || _yRotation != oldRotation;
    oldRotation = _zRotation;
    _zRotation = AdjustedFloat(ballZ, animationTime, _zRotationStart, zRotationEnd, zRotationDuration, zRotationRepeatMode, zRotationCurve, zRotationShakingDistance, zRotationShakingAmount);
    rotationChanged = rotationChanged || _zRotation != oldRotation;
    float oldPosition = _xPosition;
    _xPosition = AdjustedFloat(ballZ, animationTime, _xPositionStart, xPositionEnd, xPositionDuration, xPositionRepeatMode, xPositionCurve, xPositionShakingDistance, xPositionShakingAmount);
    bool positionChanged = _xPosition != oldPosition;
    oldPosition = _yPosition;
    _yPosition = AdjustedFloat(ballZ, animationTime, _yPositionStart, yPositionEnd, yPositionDuration, yPositionRepeatMode, yPositionCurve, yPositionShakingDistance, yPositionShakingAmount);
    positionChanged = positionChanged || _yPosition != oldPosition;
    oldPosition = _zPosition;
    _zPosition = AdjustedFloat(ballZ, animationTime, _zPositionStart, zPositionEnd, zPositionDuration, zPositionRepeatMode, zPositionCurve, zPositionShakingDistance, zPositionShakingAmount);
    positionChanged = positionChanged || _zPosition != oldPosition;

    // tubeAngle feeds both position and rotation, so a tubeAngle change, or both changing, needs
    // the combined update; otherwise only the changed part is written.
    if (positionOrRotationChanged || (positionChanged && rotationChanged))
      UpdatePositionAndRotation();
    else if (positionChanged)
      UpdatePosition();
    else if (rotationChanged)
      UpdateRotation();
    if (scaleChanged)
      UpdateScale();

    // Ring shape parameters are animated only for ring meshes, since other meshes have no vertex
    // arrays to rebuild.
    if (meshType == MeshType.ring)
    {
      float oldArc = _arc;
      _arc = AdjustedFloat(ballZ, animationTime, _arcStart, arcEnd, arcDuration, arcRepeatMode, arcCurve, arcShakingDistance, arcShakingAmount);
      bool meshChanged = _arc != oldArc;
      float oldTop = _top;
      _top = AdjustedFloat(ballZ, animationTime, _topStart, topEnd, topDuration, topRepeatMode, topCurve, topShakingDistance, topShakingAmount);
      meshChanged = meshChanged || _top != oldTop;
      float oldBottom = _bottom;
      _bottom = AdjustedFloat(ballZ, animationTime, _bottomStart, bottomEnd, bottomDuration, bottomRepeatMode, bottomCurve, bottomShakingDistance, bottomShakingAmount);
      meshChanged = meshChanged || _bottom != oldBottom;
      if (meshChanged)
        UpdateRingMesh();
    }
  }

  /// <summary>
  /// Links parent and child both in the children list and in the Unity hierarchy, keeping the
  /// child's local transform. It then zeroes the child's z start, so the child sits at the parent's
  /// z and adds nothing to the anchor in AnimateParameters.
  /// </summary>
  public void AddChild(TubeObject child)
  {
    child.tubeObjectParent = this;
    child.transform.SetParent(transform, false);
    child.zPosition = 0f;
  }

  /// <summary>
  /// Returns this frame's parameter value. Inside the shaking window it is a noisy offset from
  /// start; otherwise it is start lerped toward end by the repeat phase of animationTime /
  /// duration.
  /// </summary>
  public float AdjustedFloat(float ballZ, float animationTime, float start, float end, float duration, RepeatMode repeatMode, Func<float, float> curve, float shakingDistance, float shakingAmount)
  {
    float shakingStartDistance = -shakingDistance; // negative since shakingDistance is the actualt distance but the ballZ has the wrong sign
    // The shaking window runs from ballZ = -shakingDistance up to, but not including,
    // -animationDistance, before the trigger while animationTime is still negative. For example,
    // shakingDistance 100 and animationDistance 20 give a window of -100 to -20, and ballZ -60
    // gives t 0.5.
    if (ballZ >= shakingStartDistance && ballZ < -animationDistance)
    {
      float t = Mathf.InverseLerp(shakingStartDistance, -animationDistance, ballZ);
      // Perlin noise is mapped to roughly -1..1, sampled along time and offset by this object's
      // start z so that neighbours shake differently. Its amplitude grows with t until it reaches
      // shakingAmount * shakingFactor at the trigger point.
      return start + (Mathf.PerlinNoise(_zPositionStart + Time.timeSinceLevelLoad * 222, 0) * 2f - 1f) * t * shakingAmount * shakingFactor;
    }

    // Outside the shaking window, a zero duration means no animation and the start value is held.
    if (duration == 0)
      return start;

    float r = animationTime / duration;
    // triggeredOnce clamps r to 0..1: the value stays at start before the trigger and at end once
    // animationTime reaches duration.
    if (repeatMode == RepeatMode.triggeredOnce)
      r = Mathf.Clamp01(r);
    else
    {
      // Triggered repeats hold phase 0, the start value, until the trigger. Plain loop and
      // pingPong keep running for negative time, so they animate before the object is reached.
      if (repeatMode == RepeatMode.triggeredLoop || repeatMode == RepeatMode.triggeredPingPong)
        r = Mathf.Max(0, r);

      if (repeatMode == RepeatMode.pingPong || repeatMode == RepeatMode.triggeredPingPong)
      {
        // Folds the phase into 0..1 and back again. For example, r 1.5 becomes 0.5, and r -0.5
        // wraps to 1.5 and then folds to 0.5.
        r %= 2f;
        if (r < 0f)
          r += 2f;
        if (r >= 1f)
          r = 1f - (r - 1f);
      }
      else
      {
        // For example, r -0.25 stays -0.25 after the remainder and then becomes 0.75.
        r %= 1f;
        if (r < 0f)
          r += 1f; // makes the positive part of the remainder be the same as it would be for positive values of animationTime
      }
    }

    // The curve's output is not clamped, so LerpUnclamped lets it overshoot past start or end.
    if (curve != null)
      r = curve(r);
    return Mathf.LerpUnclamped(start, end, r);
  }

  /// <summary>
  /// Writes the backing fields directly, so neither the transform nor the materials are refreshed,
  /// except that the renderer's materials are emptied. Clearing tubeObjectParent removes this
  /// object from its parent's children list, which the loop in RecycleInstance depends on. Setting
  /// meshType to none destroys an owned ring mesh.
  /// </summary>
  public virtual void ResetToDefaults()
  {
    tubeObjectParent = null;
    _shadingType = ShadingType.none;
    _shadowType = ShadowType.none;
    meshRenderer.sharedMaterials = new Material[] { };
    numberOfSlats = 0;
    meshType = MeshType.none;
    isColliding = null;
    _colliderType = ColliderType.none;
    animationDistance = 0f;
    _tubeAngle = 0f;
    _tubeAngleStart = 0f;
    tubeAngleEnd = 0f;
    tubeAngleDuration = 0f;
    tubeAngleCurve = null;
    tubeAngleRepeatMode = RepeatMode.loop;
    tubeAngleShakingDistance = -1000000f;
    tubeAngleShakingAmount = 0f;
    _xScale = 1f;
    _xScaleStart = 1f;
    xScaleEnd = 0f;
    xScaleDuration = 0f;
    xScaleCurve = null;
    xScaleRepeatMode = RepeatMode.loop;
    xScaleShakingDistance = -1000000f;
    xScaleShakingAmount = 0f;
    _yScale = 1f;
    _yScaleStart = 1f;
    yScaleEnd = 0f;
    yScaleDuration = 0f;
    yScaleCurve = null;
    yScaleRepeatMode = RepeatMode.loop;
    yScaleShakingDistance = -1000000f;
    yScaleShakingAmount = 0f;
    _zScale = 1f;
    _zScaleStart = 1f;
    zScaleEnd = 0f;
    zScaleDuration = 0f;
    zScaleCurve = null;
    zScaleRepeatMode = RepeatMode.loop;
    zScaleShakingDistance = -1000000f;
    zScaleShakingAmount = 0f;
    _xRotation = 0f;
    _xRotationStart = 0f;
    xRotationEnd = 0f;
    xRotationDuration = 0f;
    xRotationCurve = null;
    xRotationRepeatMode = RepeatMode.loop;
    xRotationShakingDistance = -1000000f;
    xRotationShakingAmount = 0f;
    _yRotation = 0f;
    _yRotationStart = 0f;
    yRotationEnd = 0f;
    yRotationDuration = 0f;
    yRotationCurve = null;
    yRotationRepeatMode = RepeatMode.loop;
    yRotationShakingDistance = -1000000f;
    yRotationShakingAmount = 0f;
    _zRotation = 0f;
    _zRotationStart = 0f;
    zRotationEnd = 0f;
    zRotationDuration = 0f;
    zRotationCurve = null;
    zRotationRepeatMode = RepeatMode.loop;
    zRotationShakingDistance = -1000000f;
    zRotationShakingAmount = 0f;
    _xPosition = 0f;
    _xPositionStart = 0f;
    xPositionEnd = 0f;
    xPositionDuration = 0f;
    xPositionCurve = null;
    xPositionRepeatMode = RepeatMode.loop;
    xPositionShakingDistance = -1000000f;
    xPositionShakingAmount = 0f;
    _yPosition = 0f;
    _yPositionStart = 0f;
    yPositionEnd = 0f;
    yPositionDuration = 0f;
    yPositionCurve = null;
    yPositionRepeatMode = RepeatMode.loop;
    yPositionShakingDistance = -1000000f;
    yPositionShakingAmount = 0f;
    _zPosition = 0f;
    _zPositionStart = 0f;
    zPositionEnd = 0f;
    zPositionDuration = 0f;
    zPositionCurve = null;
    zPositionRepeatMode = RepeatMode.loop;
    zPositionShakingDistance = -1000000f;
    zPositionShakingAmount = 0f;
    _arc = 360f;
    _arcStart = 360f;
    arcEnd = 0f;
    arcDuration = 0f;
    arcCurve = null;
    arcRepeatMode = RepeatMode.loop;
    arcShakingDistance = -1000000f;
    arcShakingAmount = 0f;
    _top = Levels.tubeRadius * 0.5f;
    _topStart = Levels.tubeRadius * 0.5f;
    topEnd = 0f;
    topDuration = 0f;
    topCurve = null;
    topRepeatMode = RepeatMode.loop;
    topShakingDistance = -1000000f;
    topShakingAmount = 0f;
    _bottom = 0f;
    _bottomStart = 0f;
    bottomEnd = 0f;
    bottomDuration = 0f;
    bottomCurve = null;
    bottomRepeatMode = RepeatMode.loop;
    bottomShakingDistance = -1000000f;
    bottomShakingAmount = 0f;
  }

  #region Collision Detection
  /// <summary>
  /// Treats the object as a sphere of radius xScale / 2 around its pivot and ignores the y and z
  /// scale. The strict &lt; means exact touching is not a hit, unlike the clamp-based tests, which
  /// use &lt;=.
  /// </summary>
  public bool testSphereCollision()
  {
    float radius = _xScale * 0.5f + ballRadius;
    return (transform.position - ballPosition).sqrMagnitude < radius * radius;
  }
  /// <summary>
  /// The clamp-based tests share one approach: move the ball into local space, clamp it onto the
  /// local shape (here a ball of radius 0.5), map it back to world space and compare its distance
  /// to the ball. A ball centre inside the shape clamps to itself, which gives distance 0 and a
  /// hit.
  /// </summary>
  public bool testEllipsoidCollision()
  {
    Vector3 clampedBallPosition = transform.InverseTransformPoint(ballPosition);
    clampedBallPosition = Vector3.ClampMagnitude(clampedBallPosition, 0.5f);
    clampedBallPosition = transform.TransformPoint(clampedBallPosition);
    return (clampedBallPosition - ballPosition).sqrMagnitude <= ballRadiusSquared;
  }
  /// <summary>
  /// The local shape is the unit cube from -0.5 to 0.5 on every axis.
  /// </summary>
  public bool testCubeCollision()
  {
    Vector3 clampedBallPosition = transform.InverseTransformPoint(ballPosition);
    clampedBallPosition.x = Mathf.Clamp(clampedBallPosition.x, -0.5f, 0.5f);
    clampedBallPosition.y = Mathf.Clamp(clampedBallPosition.y, -0.5f, 0.5f);
    clampedBallPosition.z = Mathf.Clamp(clampedBallPosition.z, -0.5f, 0.5f);
    clampedBallPosition = transform.TransformPoint(clampedBallPosition);
    return (clampedBallPosition - ballPosition).sqrMagnitude <= ballRadiusSquared;
  }
  /// <summary>
  /// Pyramid with its base at local y -0.5 and its apex at 0.5, so the half-width shrinks linearly:
  /// 0.5 at the base, 0.25 at y 0 and 0 at the apex.
  /// </summary>
  public bool testPyramidCollision()
  {
    Vector3 clampedBallPosition = transform.InverseTransformPoint(ballPosition);
    clampedBallPosition.y = Mathf.Clamp(clampedBallPosition.y, -0.5f, 0.5f);
    float proportion = (1f - (clampedBallPosition.y + 0.5f)) * 0.5f;
    clampedBallPosition.x = Mathf.Clamp(clampedBallPosition.x, -proportion, proportion);
    clampedBallPosition.z = Mathf.Clamp(clampedBallPosition.z, -proportion, proportion);
    clampedBallPosition = transform.TransformPoint(clampedBallPosition);
    return (clampedBallPosition - ballPosition).sqrMagnitude <= ballRadiusSquared;
  }
  /// <summary>
  /// The cylinder's axis is local y; the xz offset is clamped to radius 0.5 and y to ±0.5
  /// separately.
  /// </summary>
  public bool testCylinderCollision()
  {
    Vector3 clampedBallPosition = transform.InverseTransformPoint(ballPosition);
    float height = Mathf.Clamp(clampedBallPosition.y, -0.5f, 0.5f);
    clampedBallPosition.y = 0f;
    clampedBallPosition = Vector3.ClampMagnitude(clampedBallPosition, 0.5f);
    clampedBallPosition.y = height;
    clampedBallPosition = transform.TransformPoint(clampedBallPosition);
    return (clampedBallPosition - ballPosition).sqrMagnitude <= ballRadiusSquared;
  }
  /// <summary>
  /// Clamps the ball onto the ring segment (between the inner and outer radius, within depth
  /// -0.5..0.5 and within half the arc either side of +y), matching the shape UpdateRingMesh
  /// builds, then tests the distance.
  /// </summary>
  public bool testRingCollision()
  {
    float halfArc = _arc * Mathf.Deg2Rad * 0.5f;
    float outerRadius = Levels.tubeRadius - _bottom;
    float innerRadius = Levels.tubeRadius - _top;
    Vector3 clampedBallPosition = transform.InverseTransformPoint(ballPosition);
    clampedBallPosition.z = Mathf.Clamp(clampedBallPosition.z, -0.5f, 0.5f);
    // A ball on the axis, with magnitude 0, clamps to innerRadius, and Atan2(0, 0) gives angle 0,
    // so the point lands straight up.
    float radius = Mathf.Clamp(((Vector2)clampedBallPosition).magnitude, innerRadius, outerRadius);
    // The angle is measured from +y through x, the same sin/cos convention the mesh uses, so
    // clamping it to ±halfArc limits the ball to the arc that is present.
    float angle = Mathf.Clamp(Mathf.Atan2(clampedBallPosition.x, clampedBallPosition.y), -halfArc, halfArc);
    clampedBallPosition.x = Mathf.Sin(angle) * radius;
    clampedBallPosition.y = Mathf.Cos(angle) * radius;
    clampedBallPosition = transform.TransformPoint(clampedBallPosition);
    return (clampedBallPosition - ballPosition).sqrMagnitude <= ballRadiusSquared;
  }
  /// <summary>
  /// The gem test uses the full yScale as its radius, not half as the sphere test does.
  /// </summary>
  public bool testGemCollision()
  {
    float radius = _yScale + ballRadius;
    return (transform.position - ballPosition).sqrMagnitude < radius * radius;
  }
  #endregion
  /// <summary>
  /// The shadow material goes first and the shading material second in the renderer's array; with
  /// both set to none, the renderer gets an empty array.
  /// </summary>
  public void UpdateMaterials()
  {
    var materials = new List<Material>();
    if (_shadowType != ShadowType.none)
      materials.Add(shadowMaterials[(int)_shadowType]);
    if (_shadingType != ShadingType.none)
      materials.Add(shadingMaterials[(int)_shadingType]);
    meshRenderer.sharedMaterials = materials.ToArray();
  }

  /// <summary>
  /// tubeAngle turns the position offset around the z axis and is applied on top of the object's
  /// own Euler rotation, so the x and y positions live in a frame turned by tubeAngle. For example,
  /// tubeAngle 90 with xPosition 1 places the object at local (0, 1, z).
  /// </summary>
  public void UpdateTransform()
  {
    var rotationMatrix = Quaternion.Euler(0, 0, _tubeAngle);
    transform.localPosition = rotationMatrix * new Vector3(_xPosition, _yPosition, _zPosition);
    transform.localRotation = rotationMatrix * Quaternion.Euler(_xRotation, _yRotation, _zRotation);
    transform.localScale = new Vector3(_xScale, _yScale, _zScale);
  }
  /// <summary>
  /// The partial updates below repeat UpdateTransform's formulas for one or two components, so
  /// AnimateParameters writes only what changed.
  /// </summary>
  public void UpdatePositionAndRotation()
  {
    var rotationMatrix = Quaternion.Euler(0, 0, _tubeAngle);
    transform.localPosition = rotationMatrix * new Vector3(_xPosition, _yPosition, _zPosition);
    transform.localRotation = rotationMatrix * Quaternion.Euler(_xRotation, _yRotation, _zRotation);
  }
  public void UpdatePosition()
  {
    var rotationMatrix = Quaternion.Euler(0, 0, _tubeAngle);
    transform.localPosition = rotationMatrix * new Vector3(_xPosition, _yPosition, _zPosition);
  }
  public void UpdateRotation()
  {
    var rotationMatrix = Quaternion.Euler(0, 0, _tubeAngle);
    transform.localRotation = rotationMatrix * Quaternion.Euler(_xRotation, _yRotation, _zRotation);
  }
  public void UpdateScale()
  {
    transform.localScale = new Vector3(_xScale, _yScale, _zScale);
  }

  /// <summary>
  /// Refills the ring vertices for the current arc, top and bottom, reusing the arrays and
  /// triangles fixed in meshType; the vertex count depends only on numberOfSlats.
  /// </summary>
  void UpdateRingMesh()
  {
    float arcRad = _arc * Mathf.Deg2Rad;
    // The start angle is π + (2π − arc) / 2, which centres the arc on 2π, that is +y. For example,
    // arc 90° runs from 315° to 405°, and arc 360° runs from 180° to 540°.
    float angle = Mathf.PI + (2 * Mathf.PI - arcRad) / 2f;
    float arcPerSlat = arcRad / numberOfSlats;
    // Both top and bottom are measured inward from the tube radius: top sets the inner surface and
    // bottom the outer one.
    float innerRadius = Levels.tubeRadius - _top;
    float outerRadius = Levels.tubeRadius - _bottom;

    // The section starts follow the order in which meshType built the triangles: inner at 0, then
    // outer, back, front and the two caps.
    int outerIndex = (numberOfSlats + 1) * 2;
    int backIndex = outerIndex + (numberOfSlats + 1) * 2;
    int frontIndex = backIndex + (numberOfSlats + 1) * 2;
    int startCapIndex = frontIndex + (numberOfSlats + 1) * 2;
    int endCapIndex = startCapIndex + 4;
    // One pass per slat boundary, numberOfSlats + 1 in all; i counts vertices, two per boundary,
    // with A at z -0.5 and B at z +0.5.
    for (int i = 0; i < (numberOfSlats + 1) * 2; i += 2)
    {
      var innerA = new Vector3(Mathf.Sin(angle) * innerRadius, Mathf.Cos(angle) * innerRadius, -0.5f);
      var innerB = innerA + Vector3.forward;
      var outerA = new Vector3(Mathf.Sin(angle) * outerRadius, Mathf.Cos(angle) * outerRadius, -0.5f);
      var outerB = outerA + Vector3.forward;
      var outwardDir = new Vector3(Mathf.Sin(angle), Mathf.Cos(angle), 0f).normalized;
      // Inner surface normals point toward the axis and outer ones away from it.
      var normal = -outwardDir;

      vertices[i] = innerA;
      vertices[i + 1] = innerB;
      normals[i] = normal;
      normals[i + 1] = normal;

      vertices[outerIndex + i] = outerA;
      vertices[outerIndex + i + 1] = outerB;
      normals[outerIndex + i] = outwardDir;
      normals[outerIndex + i + 1] = outwardDir;

      // The back and front faces reuse the same positions as separate vertices, so they keep their
      // own flat normals, which meshType set.
      vertices[backIndex + i] = innerA;
      vertices[backIndex + i + 1] = outerA;
      vertices[frontIndex + i] = innerB;
      vertices[frontIndex + i + 1] = outerB;

      if (i == 0)
      {
        // Cap normals are the inward normal turned ±90° around z, so each points along the arc and
        // away from the ring. The end cap also swaps A and B so the shared triangle pattern faces
        // the other way.
        var direction = Quaternion.Euler(0f, 0f, -90f) * normal;
        vertices[startCapIndex] = innerA;
        vertices[startCapIndex + 1] = innerB;
        vertices[startCapIndex + 2] = outerA;
        vertices[startCapIndex + 3] = outerB;
        normals[startCapIndex] = direction;
        normals[startCapIndex + 1] = direction;
        normals[startCapIndex + 2] = direction;
        normals[startCapIndex + 3] = direction;
      }
      else if (i == numberOfSlats * 2)
      {
        var direction = Quaternion.Euler(0f, 0f, 90f) * normal;
        vertices[endCapIndex] = innerB;
        vertices[endCapIndex + 1] = innerA;
        vertices[endCapIndex + 2] = outerB;
        vertices[endCapIndex + 3] = outerA;
        normals[endCapIndex] = direction;
        normals[endCapIndex + 1] = direction;
        normals[endCapIndex + 2] = direction;
        normals[endCapIndex + 3] = direction;
      }
      angle += arcPerSlat;
    }
    // Only positions and normals change; the triangles set in meshType stay valid because the
    // vertex count is fixed.
    var mesh = meshFilter.sharedMesh;
    mesh.vertices = vertices;
    mesh.normals = normals;
    // The bounds cover the full circle of outerRadius around the origin and the unit depth,
    // whatever the arc; for example, outerRadius 4 gives an 8 × 8 × 1 box.
    float d = outerRadius * 2f;
    mesh.bounds = new Bounds(Vector3.zero, new Vector3(d, d, 1f));
  }

  /// <summary>
  /// Only the per-instance ring mesh is destroyed; shared meshes from the static array are left
  /// alone.
  /// </summary>
  public void OnDestroy()
  {
    if (_meshType == MeshType.ring)
    {
      Destroy(meshFilter.sharedMesh);
      meshFilter.sharedMesh = null;
    }
  }

  /// <summary>
  /// Reuses a queued instance when one exists and otherwise clones tubeObjectPrefab, which must be
  /// assigned first. The returned object is active and tracked in activeTubeObjects.
  /// </summary>
  public static TubeObject GetInstance()
  {
    TubeObject tubeObject;
    if (inactiveTubeObjects.Count > 0)
      tubeObject = inactiveTubeObjects.Dequeue();
    else
      tubeObject = Instantiate(tubeObjectPrefab);
    activeTubeObjects.Add(tubeObject);
    tubeObject.gameObject.SetActive(true);
    return tubeObject;
  }

  public static void RecycleInstance(TubeObject tubeObject)
  {
    // Recycling a child resets its parent to null, which removes it from this list, so taking
    // index 0 repeatedly empties the list and recycles the whole subtree.
    while (tubeObject.children.Count > 0)
      RecycleInstance(tubeObject.children[0]);
    tubeObject.ResetToDefaults();
    tubeObject.gameObject.SetActive(false);
    // Unparenting after deactivation puts the pooled object back at the scene root.
    tubeObject.transform.parent = null;
    activeTubeObjects.Remove(tubeObject);
    inactiveTubeObjects.Enqueue(tubeObject);
  }

  // If the level which uses TubeObjects is larger than average
  // then we can avoid all the instantiating recycling later.
  public static void SetUp()
  {
    // Tops the pool up to 250 inactive instances; existing ones count toward that number, so
    // repeated calls add nothing once the pool is full.
    while (inactiveTubeObjects.Count < 250)
    {
      var tubeObject = Instantiate(tubeObjectPrefab);
      tubeObject.gameObject.SetActive(false);
      inactiveTubeObjects.Enqueue(tubeObject);
    }
  }

  /// <summary>
  /// Only drops references; the objects themselves are neither destroyed nor deactivated here.
  /// </summary>
  public static void CleanUp()
  {
    activeTubeObjects.Clear();
    inactiveTubeObjects.Clear();
  }

  /// <summary>
  /// The template that GetInstance and SetUp clone.
  /// </summary>
  public static TubeObject tubeObjectPrefab;
}

/// <summary>
/// Values below meshes.Length index the shared mesh array.
/// </summary>
public enum MeshType
{
  none,
  sphere,
  highDensitySphere,
  cube,
  cubePillar,
  pyramid,
  pyramidPillar,
  cylinder,
  cylinderPillar,
  gem,
  // Last, since any type past the end of meshes builds a ring.
  ring
}

/// <summary>
/// Chosen through the colliderType setter; none leaves isColliding null.
/// </summary>
public enum ColliderType
{
  none,
  sphere,
  ellipsoid,
  cube,
  pyramid,
  cylinder,
  gem,
  ring
}

/// <summary>
/// Shading and shadow values index their material arrays directly, so those arrays must follow this
/// order.
/// </summary>
public enum ShadingType
{
  none,
  directional,
  radial,
  gem
}

public enum ShadowType
{
  none,
  directional,
  radial
}

/// <summary>
/// loop and pingPong run at any animation time, including before the trigger; the triggered modes
/// hold the start value until animationTime reaches 0 and then play once, loop or ping-pong.
/// </summary>
public enum RepeatMode
{
  loop,
  pingPong,
  triggeredOnce,
  triggeredLoop,
  triggeredPingPong
}
