using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class TubeObjectTests
{
  static bool Hits(TubeObject tubeObject, Vector3 ballPosition)
  {
    TubeObject.ballPosition = ballPosition;
    return tubeObject.isColliding();
  }

  [Fact]
  public void EachColliderHitsABallTouchingItAndMissesOneClearOfIt()
  {
    Scene.Load();
    Levels.z = 0f;
    Levels.tubeAngle = 0f;
    var cases = new (TubeObject shape, Vector3 hit, Vector3 miss)[]
    {
      (Levels.CreateSphere(4f), new Vector3(3.9f, 0f, 0f), new Vector3(4.1f, 0f, 0f)),
      // Flat along x: a sphere as tall as it is would reach this ball.
      (Levels.CreateEllipsoid(2f, 6f, 2f), new Vector3(0f, 4.9f, 0f), new Vector3(3.5f, 0f, 0f)),
      (Levels.CreateCube(4f, 4f, 4f), new Vector3(3.3f, 3.3f, 0f), new Vector3(3.5f, 3.5f, 0f)),
      // Narrow near its apex: the cube round it would reach this ball.
      (Levels.CreatePyramid(4f, 4f, 4f), new Vector3(3.9f, -2f, 0f), new Vector3(2.5f, 1.5f, 0f)),
      // Round: the cube round it would reach this ball by its edge.
      (Levels.CreateCylinder(4f, 4f, 4f), new Vector3(3.9f, 0f, 0f), new Vector3(3.3f, 0f, 3.3f)),
      // The gem bobs at y -16 and is as wide as it is tall.
      (Levels.CreateGem(), new Vector3(0f, -10.1f, 0f), new Vector3(0f, -9.9f, 0f)),
      // A 270 degree ring with its gap on the floor: the ball passes there and hits at the top.
      (Levels.CreateRing(270f, 6f, 0f, 15f), new Vector3(0f, 18f, 9f), new Vector3(0f, -18f, 0f)),
      (Levels.CreateRing(270f, 6f, 0f, 15f), new Vector3(0f, 12.1f, 0f), new Vector3(0f, 18f, 9.6f)),
    };
    foreach ((TubeObject shape, Vector3 hit, Vector3 miss) in cases)
    {
      Assert.True(Hits(shape, hit), shape.colliderType + " should hit at " + hit);
      Assert.False(Hits(shape, miss), shape.colliderType + " should miss at " + miss);
    }

    // Through a parent turned a quarter round the tube, the cube on the floor stands on the side.
    TubeObject container = Levels.CreateContainer();
    container.tubeAngle = 90f;
    TubeObject cube = Levels.CreateCube(4f, 4f, 4f);
    container.AddChild(cube);
    cube.yPosition = -10f;
    Assert.True(Hits(cube, new Vector3(10f, 3.9f, 0f)));
    Assert.False(Hits(cube, new Vector3(0f, -10f, 0f)));
  }

  [Fact]
  public void AdjustedFloatFollowsEachRepeatModeAndItsTrigger()
  {
    Scene.Load();
    TubeObject tubeObject = Levels.CreateContainer();
    Func<float, RepeatMode, float> value = (time, mode) => tubeObject.AdjustedFloat(0f, time, 0f, 10f, 2f, mode, null, -1000000f, 0f);
    Assert.Equal(2.5f, value(2.5f, RepeatMode.loop), 3);
    Assert.Equal(7.5f, value(-0.5f, RepeatMode.loop), 3);
    Assert.Equal(5f, value(3f, RepeatMode.pingPong), 3);
    Assert.Equal(2.5f, value(-0.5f, RepeatMode.pingPong), 3);
    Assert.Equal(0f, value(-1f, RepeatMode.triggeredOnce), 3);
    Assert.Equal(10f, value(5f, RepeatMode.triggeredOnce), 3);
    Assert.Equal(0f, value(-0.5f, RepeatMode.triggeredLoop), 3);
    Assert.Equal(2.5f, value(2.5f, RepeatMode.triggeredLoop), 3);
    Assert.Equal(0f, value(-0.5f, RepeatMode.triggeredPingPong), 3);
    Assert.Equal(7.5f, value(2.5f, RepeatMode.triggeredPingPong), 3);
    Assert.Equal(2.5f, tubeObject.AdjustedFloat(0f, 1f, 0f, 10f, 2f, RepeatMode.loop, Levels.EaseInQuad, -1000000f, 0f), 3);
    Assert.Equal(0f, tubeObject.AdjustedFloat(0f, 1f, 0f, 10f, 0f, RepeatMode.loop, null, -1000000f, 0f), 3);

    // A child of a container at z 200 starts to drop when the ball is its animationDistance of 100
    // short of it, and has dropped all the way when the ball reaches it.
    Levels.z = 200f;
    TubeObject container = Levels.CreateContainer();
    TubeObject child = Levels.CreateCube(1f, 1f, 1f);
    container.AddChild(child);
    child.yPosition = 0f;
    child.yPositionEnd = -10f;
    child.yPositionDuration = 1f;
    child.yPositionRepeatMode = RepeatMode.triggeredOnce;
    child.animationDistance = 100f;
    foreach ((float distance, float y) in new[] { (50f, 0f), (150f, -5f), (250f, -10f) })
    {
      container.AnimateParameters(0f, -distance);
      Assert.Equal(y, child.transform.position.y, 3);
    }
  }

  [Fact]
  public void ARingMeshHasFourStripsAndTwoCapsRoundItsArc()
  {
    Scene.Load();
    Levels.z = 0f;
    Levels.tubeAngle = 0f;
    Mesh mesh = Levels.CreateRing(270f, 6f, 0f, 15f, 10).meshFilter.sharedMesh;
    Assert.Equal(4 * 22 + 8, mesh.vertices.Length);
    Assert.Equal(10 * 24 + 12, mesh.triangles.Length);
    Assert.All(mesh.triangles, index => Assert.InRange(index, 0, mesh.vertices.Length - 1));
    // The inner strip lies at 20 - top, the outer at 20 - bottom, and the gap is on the floor.
    Assert.All(mesh.vertices.Take(22), v => Assert.Equal(14f, ((Vector2)v).magnitude, 3));
    Assert.All(mesh.vertices.Skip(22).Take(22), v => Assert.Equal(20f, ((Vector2)v).magnitude, 3));
    Assert.All(mesh.vertices, v => Assert.InRange(Mathf.Abs(Mathf.Atan2(v.x, v.y)) * Mathf.Rad2Deg, 0f, 135.01f));
  }

  [Fact]
  public void RecycleInstanceTakesAContainersChildrenWithIt()
  {
    Scene.Load();
    int inactive = TubeObject.inactiveTubeObjects.Count;
    TubeObject segmentedRing = Levels.CreateSegmentedRing(6, 14f);
    TubeObject[] rings = TubeObject.activeTubeObjects.Where(t => t.tubeObjectParent == segmentedRing).ToArray();
    Assert.Equal(6, rings.Length);

    TubeObject.RecycleInstance(segmentedRing);
    Assert.Empty(TubeObject.activeTubeObjects);
    Assert.Equal(inactive, TubeObject.inactiveTubeObjects.Count);
    Assert.All(rings, ring => Assert.False(ring.gameObject.activeSelf));
    Assert.All(rings, ring => Assert.Null(ring.transform.parent));
    // A ring's own mesh goes with it; the pooled object takes a shared mesh again.
    Assert.All(rings, ring => Assert.Equal(TubeObject.meshes[0], ring.meshFilter.sharedMesh));
  }
}
