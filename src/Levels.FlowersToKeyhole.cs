/*
 * Builds a set of obstacle levels for a tube, one static method per level, out of rings, spheres,
 * cubes, cylinders and pyramids made by the Create helpers and grouped under containers with
 * AddChild. Each shape gets start values plus end values, durations, repeat modes and easing
 * curves, so it moves, spins or scales over time. Every method changes the shared static z
 * counter, mostly by adding a gap before each group after the first, and some also add lead-in or
 * trailing space or pull z back at the end. Many methods also reset or randomize the shared
 * tubeAngle, so the next method starts from whatever z and tubeAngle the last one left. Randomness
 * comes from randomAngle, randomBool, randomRotation and UnityEngine.Random.Range.
 */
using UnityEngine;
using System;

public partial class Levels {

	// ***** LEVEL DATA *****

	public static void FlowersLevel() {
		// Ten flower groups, 70 apart in z. Each has a small 85-degree ring and a sub-container
		// holding one full ring and six 300-degree rings fanned around it, and the whole group
		// pulses in size.
		int count = 10;
		int numRings = 6;
		for (int i = 0; i < count; i ++) {
			// The first group uses z unchanged. Each later group adds 70 first.
			z += (i == 0 ? 0 : 70);
			tubeAngle = 0;
			TubeObject container = CreateContainer();
			TubeObject ring;
			ring = CreateRing(85, 1, 0, 0.5f);
			container.AddChild(ring);
			ring.zRotation = 91;
			ring.xScale = 1.02f;
			ring.yScale = 0.64f;
			ring.xPosition = 8.8f;
			ring.yPosition = 13.8f;
			TubeObject ringContainer = CreateContainer();
			container.AddChild(ringContainer);
			ring = CreateRing(360f, 19, 17, 0.5f, 60);
			ringContainer.AddChild(ring);
			for (int j = 0; j < numRings; j++) {
				// This is integer division. 360 / 6 gives exactly 60, but a ring count that does
				// not divide 360 would be truncated first (7 gives 51 per step).
				float rotation = 360 / numRings * j;
				ring = CreateRing(300, 18, 17, 0.5f, 50);
				ringContainer.AddChild(ring);
				ring.tubeAngle = rotation;
				ring.yPosition = 8.25f;
				ring.yScale = 3;
			}
			ringContainer.yScale = ringContainer.xScale = 0.8f;
			ringContainer.yPosition = 28;
			// The container starts at 0.1 on all axes and ping-pongs to 0.9 every 0.75 s with a
			// cubic ease, so the whole flower grows and shrinks.
			container.zScale = container.xScale = container.yScale = 0.1f;
			container.yPosition = -18.5f;
			container.tubeAngle = randomAngle;
			container.zScaleEnd = container.yScaleEnd = container.xScaleEnd = 0.9f;
			container.zScaleDuration = container.yScaleDuration = container.xScaleDuration = 0.75f;
			container.xScaleRepeatMode = container.yScaleRepeatMode = container.zScaleRepeatMode = RepeatMode.pingPong;
			container.xScaleCurve = container.yScaleCurve = container.zScaleCurve = EaseInOutCubic;
			container.animationDistance = 100;
			// The sphere is not added to the container, so it does not scale with the flower. It
			// sits one degree past the container's random angle.
			TubeObject sphere = CreateSphere(16);
			sphere.tubeAngle = container.tubeAngle + 1;
			sphere.yPosition = -26;
		}
	}

	public static void SwarmPathLevel() {
		// Two sides, each scattering 375 spheres over a 250-unit stretch. z moves 350 after each
		// side.
		int levelCount = 1;
		int pathCount = 375;
		float zDistance = 250;
		int numSides = 2;
		float ballRadius = 1.5f;
		float ballInterval = 2;
		Func<float, float> easing = EaseInOutQuad;
		// dir is flipped at the start of each side, so the two sides spiral in opposite directions
		// from a random start.
		int dir = (randomBool ? 1 : -1);
		for (int k = 0; k < numSides; k++) {
			dir *= -1;
			for (int i = 0; i < levelCount; i++) {
				float angle = randomAngle;
				for (int j = 0; j < pathCount; j++) {
					float yPos;
					int runs = 0;
					// A random depth within the 250-unit stretch, added to the sphere's zPosition.
					// It also drives the spiral term of the end angle below.
					float zOffset = UnityEngine.Random.Range(0, zDistance);
					TubeObject sphere = CreateSphere(ballRadius * 2.0f);
					sphere.zPosition += zOffset;
					// Rejection sampling of a point in the tube's cross-section. yPos is the
					// distance from the axis plus the ball radius, and the loop retries until it
					// is at most 20. For example x=10, y=16 gives 18.87+1.5=20.37 and is rejected,
					// while x=5, y=16 gives 18.26 and is kept.
					do {
						sphere.xPosition = UnityEngine.Random.Range(-20 + ballRadius, 20 - ballRadius);
						sphere.yPosition = UnityEngine.Random.Range(15, 20 - ballRadius);
						yPos = Mathf.Sqrt(sphere.xPosition * sphere.xPosition + sphere.yPosition * sphere.yPosition) + ballRadius;
						runs++;
						// After ten tries, yPos is drawn directly from [-18.5, 18.5], which is
						// always at most 20, so the loop is sure to end.
						if (runs > 10) {
							yPos = UnityEngine.Random.Range(-20 + ballRadius, 20 - ballRadius);
						}
					} while (yPos > 20);
					// Only the radial distance is kept. x goes back to 0 and the sphere's
					// direction comes from tubeAngle instead.
					sphere.xPosition = 0;
					sphere.yPosition = yPos;
					sphere.tubeAngle = (randomAngle + angle);
					// End angle = a random 0–299 extra + the side's base angle + a spiral term
					// proportional to depth. At zOffset 125 of 250 the spiral term is 180·dir
					// degrees.
					sphere.tubeAngleEnd = UnityEngine.Random.Range(0, 300) + angle + (zOffset / zDistance) * 360 * dir;
					sphere.tubeAngleDuration = ballInterval;
					// Angle and radius each ease once over 2 s. The radius ends somewhere in
					// 12–18.5.
					sphere.tubeAngleRepeatMode = RepeatMode.triggeredOnce;
					sphere.tubeAngleCurve = easing;
					sphere.yPositionEnd = UnityEngine.Random.Range(12, 20 - ballRadius);
					sphere.yPositionDuration = ballInterval;
					sphere.yPositionRepeatMode = RepeatMode.triggeredOnce;
					sphere.yPositionCurve = easing;
					sphere.animationDistance = 150;
				}
			}
			z += zDistance + 100;
		}
	}

	public static void BallVortexLevel() {
		// ball around tube in a circle
		int tubeCount = 3;
		// Three vortices, each of 120 balls fanned evenly around one container.
		int count = 120;
		float tubeRadius = 1;
		for (int ii = 0; ii < tubeCount; ii++) {
			// The first vortex uses z unchanged. Later ones add 200 plus
			// intraLevelZSpacingIncrement.
			z += (ii == 0 ? 0 : 200 + intraLevelZSpacingIncrement);
			tubeAngle = 0;
			TubeObject container = CreateContainer();
			for (int i = 0; i < count; i ++) {
				// Each ball's animationDistance is 60 more than the last, from 50 up to
				// 50+119·60=7190.
				float animationDistance = i * 60f;
				TubeObject parentContainer = CreateContainer();
				container.AddChild(parentContainer);
				TubeObject ballContainer = CreateContainer();
				parentContainer.AddChild(ballContainer);
				TubeObject ball = CreateSphere(tubeRadius * 2);
				ballContainer.AddChild(ball);
				// The ball moves in y and its container moves in x, both from −4 to −19 over 4 s
				// ping-pong with the same curve and animationDistance, so the ball travels
				// diagonally.
				ball.yPosition = -3f - tubeRadius;
				ball.yPositionEnd = -20 + tubeRadius;
				ball.yPositionDuration = 4;
				ball.yPositionRepeatMode = RepeatMode.pingPong;
				ball.yPositionCurve = EaseInOutSin;
				ball.animationDistance = 50f + animationDistance;
				ballContainer.xPosition = -3f - tubeRadius;
				ballContainer.xPositionEnd = -20 + tubeRadius;
				ballContainer.xPositionDuration = 4;
				ballContainer.xPositionRepeatMode = RepeatMode.pingPong;
				ballContainer.xPositionCurve = EaseInOutSin;
				ballContainer.animationDistance = 50f + animationDistance;
				// 360/120 = 3 degrees of y rotation per ball, spreading the 120 copies around a
				// full circle.
				parentContainer.yRotation = i * (360f / count);
			}
			// The whole vortex is tipped 90 degrees on x. It swings its tubeAngle to
			// randomRotation·5 and back over 40 s, with a random animationDistance in [−10000,
			// 10000).
			container.xRotation = 90;
			container.tubeAngleEnd = randomRotation * 5;
			container.tubeAngleDuration = 40;
			container.tubeAngleRepeatMode = RepeatMode.pingPong;
			container.tubeAngleCurve = EaseInOutQuad;
			container.animationDistance = UnityEngine.Random.Range(-10000, 10000);
		}
	}

	public static void BouncingBallStarLevel() {
		// star
		int levelCount = 5;
		// Five stars 150 apart, each of 20 balls 18 degrees apart.
		int starCount = 20;
		float ballRadius = 2;
		for (int zz = 0; zz < levelCount; zz++) {
			z += (zz == 0 ? 0 : 150);
			RandomizeTubeAngle();
			int dir = (randomBool ? 1 : -1);
			for (int i = 0; i < starCount; i++) {
				TubeObject ball = CreateSphere(ballRadius * 2);
				// With radius 2, y starts at 18, so the ball touches radius 20. It bounces to 3
				// and back every 0.6 s.
				ball.yPosition = 20 - ballRadius;
				// Adds to the tubeAngle the sphere had when created, which follows the randomized
				// tubeAngle for this star.
				ball.tubeAngle += (i * (360f / starCount));
				ball.yPositionEnd = 3;
				ball.yPositionDuration = .6f;
				ball.yPositionRepeatMode = RepeatMode.pingPong;
				ball.yPositionCurve = EaseInOutSin;
				// animationDistance steps 30 per ball, from 0 to 570 or 0 to −570 depending on
				// dir.
				ball.animationDistance = i * 30 * dir;
			}
		}
	}

	public static void GiantBoulderLevel() {
		// Three boulders made of stacked rings. The first is 250 in, the next ones 190 apart.
		int numBoulders = 3;
		float deathZSize = 300;
		float animationDuration = 3;
		for (int k = 0; k < numBoulders; k++) {
			z += (k == 0 ? 250 : 190);
			RandomizeTubeAngle();
			TubeObject container = CreateContainer();
			// i takes 0, 2, …, 16. f = sqrt(400 − i²) is the radius of a radius-20 sphere at depth
			// i. So i=0 gives f=20 and ring radii 1 and 0, and i=16 gives f=12 and radii 9 and 8.
			for (int i = 0; i < 18; i += 2) {
				float f = Mathf.Sqrt(400 - i * i);
				TubeObject ring = CreateRing(360f, 20 - f + 1, 20 - f, 1);
				container.AddChild(ring);
				ring.zPosition += i;
				// Each ring is mirrored at −i. The test skips i=0 so the centre ring is not
				// doubled, giving 17 rings in all.
				if (i > 0) {
					ring = CreateRing(360f, 20 - f + 1, 20 - f, 1);
					container.AddChild(ring);
					ring.zPosition -= i;
				}
			}
			// The boulder moves back 300 over 3 s, once, while turning a full −360 on x.
			container.xRotationEnd = container.xRotation - 360;
			container.zPositionEnd = container.zPosition - deathZSize;
			container.zPositionDuration = animationDuration;
			container.zPositionRepeatMode = RepeatMode.triggeredOnce;
			container.animationDistance = 568;
			// 40π / (300/3) ≈ 1.257 s. One turn lasts as long as covering 40π units, the
			// circumference of a radius-20 circle, at 100 units per second.
			container.xRotationDuration = 40 * Mathf.PI / (deathZSize / animationDuration);
		}
		// Pulls z back 250 after the three boulders.
		z -= 250;
	}

	public static void BuzzSawsLevel() {
		// Ten spinning saw blades. The first is 300 in, the next ones 40 apart.
		int levels = 10;
		float deathzsize = 500;
		float deadlyRadius = 20;
		float deadlyDepth = 0.2f;
		int sawTeethCount = 30;
		// 360/30 = 12 degrees. This is the full spacing between teeth, used directly as each
		// tooth's tubeAngle step.
		float toothHalfAngle = 360f / sawTeethCount;
		// 20 · sin(6°) ≈ 2.09. This gives the tooth height, and the tooth base uses the same
		// value.
		float deadlyHeight = deadlyRadius * Mathf.Sin(Mathf.Deg2Rad * (toothHalfAngle / 2f));
		float deadlyBase = deadlyHeight;
		for (int deadlyOut = 0; deadlyOut < levels; deadlyOut++) {
			z += (deadlyOut == 0 ? 300 : 40);
			RandomizeTubeAngle();
			int dir = (randomBool ? 1 : -1);
			TubeObject container = CreateContainer();
			// The blade body is a full ring with radii 17 and 10 and depth 0.2. It is the only
			// part given a directional shadow.
			TubeObject deadlyRing = CreateRing(360, 17, 20 - deadlyRadius / 2, deadlyDepth, 30);
			deadlyRing.shadowType = ShadowType.directional;
			container.AddChild(deadlyRing);
			for (int i = 0; i < sawTeethCount; i++) {
				TubeObject deadly = CreatePyramid(deadlyDepth, deadlyBase, deadlyHeight);
				container.AddChild(deadly);
				// Teeth sit at 10 + 0.94 ≈ 10.94 from the container centre. They have no collider
				// and no shadow, so only the ring body collides.
				deadly.yPosition = deadlyRadius * 0.5f + deadlyBase * 0.45f;
				deadly.yRotation = 90f;
				deadly.tubeAngle = i * toothHalfAngle;
				deadly.colliderType = ColliderType.none;
				deadly.shadowType = ShadowType.none;
			}
			// The blade is offset to y = −20, yawed 45·dir, and spins once per second about z.
			container.yPosition = -20f;
			container.yRotation = 45 * dir;
			container.zRotationEnd = container.zRotation - 360 * dir;
			container.zRotationDuration = 1;
			// Each blade slides back 500 over 5 s, once.
			container.zPositionEnd = container.zPosition - deathzsize;
			container.zPositionDuration = 5;
			container.zPositionRepeatMode = RepeatMode.triggeredOnce;
			// tubeAngle travels (500/5/2/π)·90 ≈ 1432 degrees per 5 s loop, in direction dir.
			container.tubeAngleEnd = container.tubeAngle + ((deathzsize / 5 / 2 / Mathf.PI) * 90) * dir;
			container.tubeAngleDuration = 5;
			container.tubeAngleRepeatMode = RepeatMode.loop;
			container.animationDistance = deathzsize;
		}
		// Pulls z back 200 after the ten blades.
		z -= 200;
	}

	public static void GunTurretsLevel() {
		float deathzsize = 600;
		// A 150-unit lead-in before the turret.
		z += 150;
		TubeObject holder = CreateContainer();
		// UnityEngine.Random.Range with ints excludes the max, so the sweep is 120–269 degrees,
		// with a random sign.
		float angle = UnityEngine.Random.Range(120, 270) * (randomBool ? 1 : -1);
		// The sweep runs at 45 degrees per second. For example, angle 180 gives 4 s.
		float time = angle * 8 / 360;
		TubeObject ring = CreateRing(360, 6, 5, 5);
		holder.AddChild(ring);

		// Three turrets 120 degrees apart. Each has a cube base, a barrel, a thin connector and a
		// sphere head stacked toward −z.
		for (int i = 0; i < 3; i++) {
			TubeObject cube = CreateCube(3, 1, 5);
			holder.AddChild(cube);
			cube.tubeAngle += (i * 120);
			cube.xPosition = 16;
			TubeObject barrel = CreateCylinder(4, 10, 4);
			holder.AddChild(barrel);
			barrel.tubeAngle += (i * 120);
			barrel.xRotation = 90;
			barrel.xPosition = 18;
			barrel.zPosition = -2.5f;
			TubeObject connector = CreateCylinder(1, 10, 1);
			holder.AddChild(connector);
			connector.tubeAngle += (i * 120);
			connector.xRotation = 90;
			connector.xPosition = 18;
			connector.zPosition = -12.5f;
			TubeObject head = CreateSphere(3);
			holder.AddChild(head);
			head.tubeAngle += (i * 120);
			head.xPosition = 18;
			head.zPosition = -17.5f;
			// Fifteen bullets per turret start at the barrel and fly to z = −200 in 0.4 s on a
			// triggered loop. animationDistance is staggered 3.333 per bullet, from 150 to about
			// 196.7.
			for(int j = 0; j < 15; j++){
				TubeObject bullet = CreateCylinder(.8f, 6, .8f);
				holder.AddChild(bullet);
				bullet.tubeAngle += (i * 120);
				bullet.xRotation = 90;
				bullet.xPosition = 17.25f;
				bullet.zPosition = -2.5f;
				bullet.zPositionEnd = -200;
				bullet.zPositionDuration = .4f;
				bullet.zPositionRepeatMode = RepeatMode.triggeredLoop;
				bullet.animationDistance = 150 + 3.333f * j;
			}
		}
		// The turret block advances 600 over 7 s, once, while ping-ponging its tubeAngle through
		// the random sweep.
		holder.zPositionEnd = holder.zPosition + deathzsize;
		holder.zPositionDuration = 7;
		holder.zPositionRepeatMode = RepeatMode.triggeredOnce;
		holder.tubeAngleEnd = holder.tubeAngle + angle;
		holder.tubeAngleDuration = time;
		holder.tubeAngleRepeatMode = RepeatMode.pingPong;
		holder.tubeAngleCurve = EaseInOutQuad;
		holder.animationDistance = 150;
		// Moves z past the 600-unit travel plus 100 more.
		z += deathzsize + 100;
	}

	public static void RingLatticeLevel() {
		// grid of spinning broken rings
		tubeAngle = 0;
		// Four levels, each a hex grid of rings clipped to the tube.
		int levels = 4;
		float ringDepth = 0.5f;
		float offsetX = 0;
		float offsetY = 5;
		for (int level = 0; level < levels; level++) {
			z += (level == 0 ? 0 : 150 + intraLevelZSpacingIncrement);
			int gridSpacing = 9;
			// 80/9 ≈ 8.89 is the cell size.
			float size = (80f / gridSpacing);
			TubeObject container = CreateContainer();
			for (int yy = 0; yy < gridSpacing; yy++) {
				// size · sin60 ≈ 7.70, the spacing between hex rows. y runs from about +30.8 at
				// row 0 to −30.8 at row 8.
				float offy = size * Mathf.Sin(Mathf.Deg2Rad * 60);
				float y = (((gridSpacing - 1) * 0.5f) * offy) - yy * offy;
				for (int xx = 0; xx < gridSpacing; xx++) {
					float midRadius = 20 - size / 2;
					float outRadius = midRadius + ringDepth;
					// For even rows x = −48.89 + xx·8.89. Odd rows are shifted 4.44 further left.
					float x = -20 - (size * gridSpacing / 2f - size / 2f) + size * 0.75f + xx * size - (yy % 2 == 0 ? 0 : size / 2f);
					// Skips any ring whose centre, shifted by the (0, 5) offset, lies more than 20
					// + 4.44 ≈ 24.44 from the axis. For example, x = −48.89 is always skipped.
					if (new Vector2(x + offsetX, y + offsetY).magnitude > 20 + size / 2) {
						continue;
					}
					TubeObject ring = CreateRing(360, outRadius, midRadius, ringDepth, 40);
					ring.xPosition = x;
					ring.yPosition = y;
					container.AddChild(ring);
				}
				// This runs once per row with a new randomAngle each time, so only the values set
				// after the last row take effect.
				container.tubeAngle = randomAngle;
				container.tubeAngleEnd = container.tubeAngle + 360 * (randomBool ? 1 : -1);
				container.tubeAngleDuration = 20f;
				container.xPosition = offsetX;
				container.yPosition = offsetY;
			}
		}
	}

	public static void VirusLevel() {
		// > basic polyhedral spheres
		int numSpheres = 3;
		// Three spinning spheres of yellow balls on pillars, 200 apart.
		float outerboxsize = 1;
		float gap = 4;
		float otherboxscale = 0.5f;
		tubeAngle = 0;
		for (int aa = 0; aa < numSpheres; aa++) {
			z += (aa == 0 ? 0 : 200);
			TubeObject polyhedralSphere = CreateContainer();
			polyhedralSphere.tubeAngle = randomAngle;
			float goldenRatio = (1 + Mathf.Sqrt(5)) / 2; // phi
			Vector3[] array = new Vector3[32];
			// Entries 0–11 are the 12 icosahedron vertices (±1, ±phi, 0) and their cyclic
			// permutations, normalized onto the unit sphere.
			array[0] = new Vector3(-1, goldenRatio, 0).normalized;
			array[1] = new Vector3(1, goldenRatio, 0).normalized;
			array[2] = new Vector3(-1, -goldenRatio, 0).normalized;
			array[3] = new Vector3(1, -goldenRatio, 0).normalized;
			array[4] = new Vector3(0, -1, goldenRatio).normalized;
			array[5] = new Vector3(0, 1, goldenRatio).normalized;
			array[6] = new Vector3(0, -1, -goldenRatio).normalized;
			array[7] = new Vector3(0, 1, -goldenRatio).normalized;
			array[8] = new Vector3(goldenRatio, 0, -1).normalized;
			array[9] = new Vector3(goldenRatio, 0, 1).normalized;
			array[10] = new Vector3(-goldenRatio, 0, -1).normalized;
			array[11] = new Vector3(-goldenRatio, 0, 1).normalized;
			// Entries 12–31 go from the midpoint of two vertices a third of the way to a third
			// vertex, which is about each face's centroid. Only these 20 points are used below.
			array[12] = Vector3.Lerp(Vector3.Lerp(array[0], array[11], 0.5f), array[5], 0.33f).normalized;
			array[13] = Vector3.Lerp(Vector3.Lerp(array[0], array[5], 0.5f), array[1], 0.33f).normalized;
			array[14] = Vector3.Lerp(Vector3.Lerp(array[0], array[1], 0.5f), array[7], 0.33f).normalized;
			array[15] = Vector3.Lerp(Vector3.Lerp(array[0], array[7], 0.5f), array[10], 0.33f).normalized;
			array[16] = Vector3.Lerp(Vector3.Lerp(array[0], array[10], 0.5f), array[11], 0.33f).normalized;
			array[17] = Vector3.Lerp(Vector3.Lerp(array[1], array[5], 0.5f), array[9], 0.33f).normalized;
			array[18] = Vector3.Lerp(Vector3.Lerp(array[5], array[11], 0.5f), array[4], 0.33f).normalized;
			array[19] = Vector3.Lerp(Vector3.Lerp(array[11], array[10], 0.5f), array[2], 0.33f).normalized;
			array[20] = Vector3.Lerp(Vector3.Lerp(array[10], array[7], 0.5f), array[6], 0.33f).normalized;
			array[21] = Vector3.Lerp(Vector3.Lerp(array[7], array[1], 0.5f), array[8], 0.33f).normalized;
			array[22] = Vector3.Lerp(Vector3.Lerp(array[3], array[9], 0.5f), array[4], 0.33f).normalized;
			array[23] = Vector3.Lerp(Vector3.Lerp(array[3], array[4], 0.5f), array[2], 0.33f).normalized;
			array[24] = Vector3.Lerp(Vector3.Lerp(array[3], array[2], 0.5f), array[6], 0.33f).normalized;
			array[25] = Vector3.Lerp(Vector3.Lerp(array[3], array[6], 0.5f), array[8], 0.33f).normalized;
			array[26] = Vector3.Lerp(Vector3.Lerp(array[3], array[8], 0.5f), array[9], 0.33f).normalized;
			array[27] = Vector3.Lerp(Vector3.Lerp(array[4], array[9], 0.5f), array[5], 0.33f).normalized;
			array[28] = Vector3.Lerp(Vector3.Lerp(array[2], array[4], 0.5f), array[11], 0.33f).normalized;
			array[29] = Vector3.Lerp(Vector3.Lerp(array[6], array[2], 0.5f), array[10], 0.33f).normalized;
			array[30] = Vector3.Lerp(Vector3.Lerp(array[8], array[6], 0.5f), array[7], 0.33f).normalized;
			array[31] = Vector3.Lerp(Vector3.Lerp(array[9], array[8], 0.5f), array[1], 0.33f).normalized;

			// Balls of diameter 4 centred at radius 18 reach out to 20.
			float yellowfixed = 20 - gap / 2;
			for (int i = 12; i < array.Length; i++) {
				// yellow spheres
				TubeObject yellow = CreateSphere(gap);
				polyhedralSphere.AddChild(yellow);
				Vector3 position = array[i] * yellowfixed;
				yellow.xPosition = position.x;
				yellow.yPosition = position.y;
				yellow.zPosition = position.z;
				// v2 is the same direction at radius 0.5, so each pillar spans from 0.5 out to 18,
				// a length of 17.5.
				Vector3 v2 = array[i] * 0.5f;
				// white pillars
				TubeObject pillar = CreateCylinderPillar(outerboxsize, (position - v2).magnitude, outerboxsize);
				polyhedralSphere.AddChild(pillar);
				// 50 % 100 / 100 = 0.5, so the pillar starts centred halfway between the ball and
				// the inner point.
				Vector3 add = Vector3.Lerp(position, v2, 50f % 100f / 100f);
				pillar.xPosition = add.x;
				pillar.yPosition = add.y;
				pillar.zPosition = add.z;
				// The factor works out to 0.25. If yScale is the 17.5 length, halving it while the
				// centre moves to 13.625 keeps the pillar reaching 18, so it retracts toward the
				// ball.
				add = Vector3.Lerp(position, v2, ((otherboxscale * 2) / 2f) * 50f % 100f / 100f);
				pillar.xPositionEnd = add.x;
				pillar.yPositionEnd = add.y;
				pillar.zPositionEnd = add.z;
				pillar.yScaleEnd = pillar.yScale * otherboxscale;
				pillar.xPositionDuration = pillar.yPositionDuration = pillar.zPositionDuration = pillar.yScaleDuration = 1.5f;
				pillar.xPositionRepeatMode = pillar.yPositionRepeatMode = pillar.zPositionRepeatMode = pillar.yScaleRepeatMode = RepeatMode.pingPong;
				pillar.xPositionCurve = pillar.yPositionCurve = pillar.zPositionCurve = pillar.yScaleCurve = EaseOutExpo;
				// Pillars farther along z get a larger animationDistance, so their pulses are
				// spread out by depth.
				pillar.animationDistance = -5 + pillar.zPosition;
				// point the cylinders outwards
				Vector3 axisVector = Vector3.zero;
				Vector3.OrthoNormalize(ref position, ref axisVector);
				Quaternion q = Quaternion.LookRotation(axisVector, position);
				Vector3 vq = q.eulerAngles;
				pillar.xRotation = vq.x;
				pillar.yRotation = vq.y;
				pillar.zRotation = vq.z;
			}
			// The whole sphere turns a full 360 on x, y and z, each over 10 s.
			polyhedralSphere.xRotation = 0;
			polyhedralSphere.xRotationEnd = polyhedralSphere.xRotation + 360;
			polyhedralSphere.xRotationDuration = 10;
			polyhedralSphere.yRotation = 0;
			polyhedralSphere.yRotationEnd = polyhedralSphere.yRotation + 360;
			polyhedralSphere.yRotationDuration = 10;
			polyhedralSphere.zRotation = 0;
			polyhedralSphere.zRotationEnd = polyhedralSphere.zRotation + 360;
			polyhedralSphere.zRotationDuration = 10;
		}
	}

	public static void PendulumWheelLevel() {
		// pendulum wheel
		tubeAngle = 0;
		// Five wheels 125 apart. Each has a ring with radii 18.75 and 17.75 and width 1, plus four
		// spokes with spinning pendulums.
		int levels = 5;
		int containersPerLevel = 4;
		float bigSphereRadius = 2.25f;
		float bigSphereDiameter = 4;
		float cubeWidth = 1;
		float pendulumLength = 7;
		for (int zz = 0; zz < levels; zz++) {
			z += (zz == 0 ? 0 : 125);
			TubeObject ring = CreateRing(360, 20 - bigSphereRadius + cubeWidth, 20 - bigSphereRadius, cubeWidth);
			// Shared by all four spokes of a level, so they turn together.
			int containerDir = (randomBool ? 1 : -1);
			for (int container = 0; container < containersPerLevel; container++) {
				int dir = (randomBool ? 1 : -1);
				TubeObject ball3 = CreateSphere(bigSphereDiameter);
				ball3.yPosition = 9;
				// Integer math gives 0, 90, 180 and 270 degrees.
				ball3.tubeAngle = container * 360 / containersPerLevel;
				// The spoke cube's length is the distance from the ball at y 9 to halfway between
				// the ring's top and bottom.
				float y = Mathf.Lerp(ring.top, ring.bottom, .5f);
				float yy = y - ball3.yPosition;
				TubeObject cube = CreateCubePillar(cubeWidth, yy, cubeWidth);
				cube.tubeAngle = container * 360 / containersPerLevel;
				cube.yPosition = -20 + y - cube.yScale / 2;
				// The pendulum arm spans 0–7 with its ball at 8. Its container sits at the hub
				// ball's height and spins about z every 1–2 s in its own random direction.
				TubeObject cube2 = CreateCubePillar(cubeWidth, pendulumLength, cubeWidth);
				cube2.yPosition = 3.5f;
				TubeObject ball4 = CreateSphere(bigSphereDiameter);
				ball4.yPosition = 8;
				TubeObject subcontainer = CreateContainer();
				subcontainer.AddChild(cube2);
				subcontainer.AddChild(ball4);
				subcontainer.yPosition = ball3.yPosition;
				subcontainer.tubeAngle = container * 360 / containersPerLevel;
				subcontainer.zRotationEnd = subcontainer.zRotation + 360 * dir;
				subcontainer.zRotationDuration = UnityEngine.Random.Range(1f, 2f);
				subcontainer.zRotationRepeatMode = RepeatMode.loop;
				subcontainer.animationDistance = 0;
				// Each spoke's cube, hub ball and pendulum spin together about z every 2 s in
				// containerDir.
				TubeObject subcontainer2 = CreateContainer();
				subcontainer2.AddChild(cube);
				subcontainer2.AddChild(ball3);
				subcontainer2.AddChild(subcontainer);
				subcontainer2.zRotationEnd = subcontainer2.zRotation + 360 * containerDir;
				subcontainer2.zRotationDuration = 2;
				subcontainer2.zRotationRepeatMode = RepeatMode.loop;
			}
		}
	}

	public static void FlippingRingsLevel() {
		// Seven rings 150 apart, each with a 45-degree gap. Each flips a full −360 on x over 1.8
		// s.
		int rings = 7;
		for (int k = 0; k < rings; k++) {
			z += (k == 0 ? 0 : 150);
			// Each ring turns 60–299 degrees past the previous one, since the int max is excluded.
			tubeAngle += UnityEngine.Random.Range(60, 300);
			TubeObject ring = CreateRing(315, 6, 0, 2);
			ring.xRotationEnd = -360;
			ring.xRotationDuration = 1.8f;
		}
	}

	public static void ConvergentGatesLevel() {
		// convergent gates
		int rounds = 3;
		// Three gates 300 apart. Four blocks slide in, each 40 in animationDistance after the one
		// before: 225, 185, 145, 105.
		float d = 2;
		float duration = .5f;
		Func<float, float> easeX = EaseInOutQuad;
		float interval = 40;
		for (int ii = 0; ii < rounds; ii++) {
			z += (ii == 0 ? 0 : 300);
			RandomizeTubeAngle();
			// v sets which side the left wall and cubes mirror to. h chooses whether the middle
			// and forward cubes move sideways or up. swipe shifts the forward cube's starting
			// spot.
			bool v = randomBool;
			bool h = randomBool;
			bool swipe = randomBool;
			TubeObject topWall = CreateCubePillar(40, 20, d);
			// The 40×20 top wall drops from y 30 to 10.
			topWall.yPosition = 30;
			topWall.yPositionEnd = 5+5;
			topWall.yPositionDuration = duration;
			topWall.yPositionRepeatMode = RepeatMode.triggeredOnce;
			topWall.yPositionCurve = easeX;
			topWall.animationDistance = 150 + 75;
			TubeObject leftWall = CreateCubePillar(20, 20, d);
			// The 20×20 wall at y −10 slides in x from ±30 to ±10.
			leftWall.yPosition = -5-5;
			leftWall.xPosition = 30 * (v ? -1 : 1);
			leftWall.xPositionEnd = 10 * (v ? -1 : 1);
			leftWall.xPositionDuration = duration;
			leftWall.xPositionRepeatMode = RepeatMode.triggeredOnce;
			leftWall.xPositionCurve = easeX;
			leftWall.animationDistance = topWall.animationDistance - interval;
			// If h, it is 20×10 at y −4 sliding in x from ±30 to ±10. Otherwise it is 10×20 at x
			// ±4 rising from −30 to −10.
			TubeObject middleCube = CreateCubePillar(h ? 20 : 10, h ? 10 : 20, d);
			middleCube.xPosition = h ? (v ? 30 : -30) : (v ? 4 : -4);
			middleCube.yPosition = h ? -4 : -30;
			middleCube.xPositionEnd = h ? (v ? 10 : -10) : middleCube.xPosition;
			middleCube.yPositionEnd = h ? middleCube.yPosition : -10;
			middleCube.xPositionDuration = duration;
			middleCube.xPositionRepeatMode = RepeatMode.triggeredOnce;
			middleCube.xPositionCurve = easeX;
			middleCube.yPositionDuration = duration;
			middleCube.yPositionRepeatMode = RepeatMode.triggeredOnce;
			middleCube.yPositionCurve = easeX;
			middleCube.animationDistance = leftWall.animationDistance - interval;
			TubeObject forwardCube = CreateCubePillar(10, 10, d);
			// Slides 10 toward the centre, along y when h and along x otherwise, while growing
			// from 10 to 12 along that same axis.
			forwardCube.xPosition = (v ? (h ? (swipe ? 4 : 14) : 25) : (h ? (swipe ? -14 : -4) : -25));
			forwardCube.yPosition = (h ? -25 : (swipe ? -4 : -14));
			forwardCube.xPositionEnd = h ? forwardCube.xPosition : (v ? forwardCube.xPosition - 10 : forwardCube.xPosition + 10);
			forwardCube.yPositionEnd = h ? forwardCube.yPosition + 10 : forwardCube.yPosition;
			forwardCube.xPositionDuration = duration;
			forwardCube.xPositionRepeatMode = RepeatMode.triggeredOnce;
			forwardCube.xPositionCurve = easeX;
			forwardCube.yPositionDuration = duration;
			forwardCube.yPositionRepeatMode = RepeatMode.triggeredOnce;
			forwardCube.yPositionCurve = easeX;
			forwardCube.xScaleEnd = h ? 10 : 12;
			forwardCube.yScaleEnd = h ? 12 : 10;
			forwardCube.xScaleDuration = duration;
			forwardCube.xScaleRepeatMode = RepeatMode.triggeredOnce;
			forwardCube.xScaleCurve = easeX;
			forwardCube.yScaleDuration = duration;
			forwardCube.yScaleRepeatMode = RepeatMode.triggeredOnce;
			forwardCube.yScaleCurve = easeX;
			forwardCube.animationDistance = middleCube.animationDistance - interval;
		}
		// Adds 100 after the last gate.
		z += 100;
	}

	public static void HalfCircleSpiralLevel() {
		// Three spirals 200 apart. Each has seven half rings that shrink and alternate sides.
		int levels = 3;
		int rings = 7;
		float bonusInner = 1.5f;
		float bonusOuter = bonusInner;
		float bonusSpeed = 1.25f;
		for (int ii = 0; ii < levels; ii++) {
			z += (ii == 0 ? 0 : 200);
			RandomizeTubeAngle();
			int dir = (randomBool ? 1 : -1);
			// halfcirclespiral
			float preX = 0;
			float preInvScale = 1;
			for (int i = 0; i < rings; i++) {
				TubeObject half;
				if (i == 0) {
					// first bonus
					half = CreateRing(180, bonusInner, 0, bonusOuter);
					preX = 0;
					preInvScale = 1;
				}
				else {
					// increasing bonus scale
					float bonusInvScale = preInvScale / bonusSpeed;
					half = CreateRing(180, bonusInner / bonusInvScale, 0, bonusOuter);
					half.xScale = half.yScale = bonusInvScale;
					// alternating x position and rotations
					float bonusX = 0f;
					// Each half ring is placed beside the previous one, with odd ones flipped 180
					// on x. With dir 1: i=1 gives x = 0 − 20 + 16 = −4, and i=2 gives x = −4 + 16
					// − 12.8 = −0.8.
					if ((i % 2) == 0) {
						bonusX = (preX + (preInvScale * 20 * dir) - (bonusInvScale * 40 * dir / 2));
					}
					else {
						half.xRotation = 180;
						bonusX = (preX - (preInvScale * 20 * dir) + (bonusInvScale * 40 * dir / 2));
					}
					half.xPosition = bonusX;
					preX = bonusX;
					preInvScale = bonusInvScale;
				}
				// Every half ring turns a full circle in dir every 1.5 s.
				half.tubeAngleEnd = half.tubeAngle + 360 * dir;
				half.tubeAngleDuration = 1.5f;
			}
		}
	}

	public static void CrazyClocksLevel() {
		// CrazyClocksLevel
		int clocks = 5;
		float doorwidth = 3;
		float endoorwidth = 2;
		float pillarwidth = 2;
		float bigwingheight = 16;
		float smallwingheight = 13;
		// 20 − 16 = 4, the tip height. The long hand's slab spans 1.5–16 and its tip 16–20.
		float wingbase = 20 - bigwingheight;
		float wingspace = 4;
		float offsetz = 0;
		for (float k = 0; k < clocks; k += 1f) {
			z += (k == 0 ? 0 : 100 + intraLevelZSpacingIncrement);
			tubeAngle = 0;
			TubeObject door2 = CreateRing(360, 20 - doorwidth + 1.5f, 20 - doorwidth, endoorwidth * 2);
			door2.zPosition -= endoorwidth / 2;
			TubeObject wing2 = CreateContainer();
			TubeObject slab3 = CreateCubePillar(pillarwidth, bigwingheight - doorwidth / 2, endoorwidth);
			wing2.AddChild(slab3);
			slab3.yPosition = bigwingheight / 2 + doorwidth / 4;
			TubeObject tip3 = CreatePyramidPillar(wingspace, wingbase, endoorwidth);
			wing2.AddChild(tip3);
			tip3.yPosition = bigwingheight + wingbase / 2;
			wing2.tubeAngleEnd = wing2.tubeAngle - 360;
			offsetz = UnityEngine.Random.Range(1, 2);
			wing2.tubeAngleDuration = offsetz - 0.5f * offsetz * (k / clocks);
			// The long hand turns −360 over a random 1.5–2.5 s from a random phase.
			wing2.tubeAngleDuration = UnityEngine.Random.Range(1.5f, 2.5f);
			wing2.animationDistance = UnityEngine.Random.Range(0, 1000);
			TubeObject wing4 = CreateContainer();
			// The short hand's slab spans 1.5–13 and its tip 13–17. It sits 2 behind the long hand
			// and turns the other way in half the time.
			TubeObject slab4 = CreateCubePillar(pillarwidth, smallwingheight - doorwidth / 2, endoorwidth);
			wing4.AddChild(slab4);
			slab4.yPosition = smallwingheight / 2 + doorwidth / 4;
			slab4.zPosition -= endoorwidth;
			TubeObject tip4 = CreatePyramidPillar(wingspace, wingbase, endoorwidth);
			wing4.AddChild(tip4);
			tip4.yPosition = smallwingheight + wingbase / 2;
			tip4.zPosition -= endoorwidth;
			wing4.tubeAngleEnd = wing4.tubeAngle + 360;
			wing4.tubeAngleDuration = wing2.tubeAngleDuration / 2;
			wing4.animationDistance = UnityEngine.Random.Range(0, 10000);
		}
	}

	public static void SpikePillarsLevel() {
		// SpikePillarsLevel
		int levels = 6;
		float pilarradius = 10;
		float bcube = 3;
		float scube = 6;
		int collumns = 8;
		int rows = 4;
		// (40 − 8·3)/9 ≈ 1.78, the vertical gap between spike rows.
		float spacing = ((40 - (collumns * bcube))) / (collumns + 1);
		for (int xx = 0; xx < levels; xx++) {
			z += (xx == 0 ? 0 : 130 + intraLevelZSpacingIncrement);
			tubeAngle = 0;
			int dir = (xx%2 == 0 ? 1 : -1);
			TubeObject sc1 = CreateContainer();
			TubeObject pillar1 = CreateCylinderPillar(pilarradius, 30, pilarradius);
			// Two height-30 cylinders centred at y 5 and −5 (if yScale is 30) together cover −20
			// to 20.
			pillar1.yPosition = 20 - pillar1.yScale / 2;
			sc1.AddChild(pillar1);
			pillar1 = CreateCylinderPillar(pilarradius, 30, pilarradius);
			pillar1.yPosition = -20 + pillar1.yScale / 2;
			sc1.AddChild(pillar1);
			for (int z2 = 0; z2 < collumns; z2++) {
				for (int z3 = 0; z3 < rows; z3++) {
					TubeObject shortcube1 = CreatePyramid(bcube, scube, bcube);
					sc1.AddChild(shortcube1);
					// 360/4 gives 0, 90, 180 and 270. Each spike sits 7.5 from the pillar axis in
					// that direction.
					shortcube1.yRotation = 360 / rows * z3;
					shortcube1.xPosition = (pilarradius * 0.5f + (scube - 1) / 2) * Mathf.Cos(Mathf.Deg2Rad * shortcube1.yRotation);
					shortcube1.zPosition -= (pilarradius * 0.5f + (scube - 1) / 2) * Mathf.Sin(Mathf.Deg2Rad * shortcube1.yRotation);
					// y = −16.72 + 4.78·z2, running from −16.72 to 16.72.
					shortcube1.yPosition = -20 + (spacing) + bcube / 2 + (bcube + spacing) * z2;
					shortcube1.zRotation = -90;
					shortcube1.shadowType = ShadowType.none;
				}
			}
			// The pillar spins about y every 0.5 s and ping-pongs in x between −12 and 12 every
			// 1.4 s.
			sc1.yRotationEnd = sc1.yRotation + 360 * dir;
			sc1.yRotationDuration = 0.5f;
			sc1.xPosition = -20 + scube / 2 + pilarradius / 2;
			sc1.xPositionEnd = 20 - scube / 2 - pilarradius / 2;
			sc1.xPositionDuration = 1.4f;
			sc1.xPositionCurve = EaseInOutQuad;
			sc1.xPositionRepeatMode = RepeatMode.pingPong;
			sc1.animationDistance = UnityEngine.Random.Range(0, 1000);
		}
	}

	public static void KeyholeLevel() {
		// KeyholeLevel
		int levels = 5;
		for (int k = 0; k < levels; k++) {
			z += (k == 0 ? 0 : 150 - k * 10 + intraLevelZSpacingIncrement);
			tubeAngle += UnityEngine.Random.Range(60, 300);
			// The ring starts with a 0-degree arc and depth 0. It opens to 330 degrees and depth
			// scale 2 in 0.5 s once, triggered at 135 − 10k.
			TubeObject ring = CreateRing(0, 16, 0, 0, 55);
			ring.arcEnd = 330;
			ring.arcDuration = 0.5f;
			ring.arcRepeatMode = RepeatMode.triggeredOnce;
			ring.arcCurve = EaseOutQuad;
			ring.zScaleEnd = 2;
			ring.zScaleDuration = 0.5f;
			ring.zScaleRepeatMode = RepeatMode.triggeredOnce;
			ring.zScaleCurve = EaseOutQuad;
			ring.animationDistance = 135 - k * 10;
		}
	}

}
