/*
 * Builds the obstacle levels of a tube runner out of rings, pillars, spheres, cylinders,
 * ellipsoids and fans, each level a static method that lays out its pieces one after another. The
 * methods share static state with the rest of the partial class. z is the running depth and
 * tubeAngle the running angle around the tube; both are moved between Create calls and stay
 * advanced when a level returns. Each piece gets animation targets (an End value, a Duration, a
 * curve and a RepeatMode) plus an animationDistance, which the levels vary per piece to offset or
 * stagger its motion. The private helpers group compound pieces (fans, pillar triangles and
 * squares, big fans) in containers so that a whole group animates as one.
 */
using UnityEngine;
using System;
using Random = UnityEngine.Random;

public partial class Levels {

    /// <summary>
    /// Lays a lattice of 60-degree slices, then swings splitters to close all gaps but one.
    /// angleBetweenRings is 360 / (3 * 2) = 60.
    /// </summary>
    public static void OneTruePathLevel() {
        int numberOfFakeOneTruePaths = 3;
        int numberOfSections = 8;
        float sectionLength = 20f;
        float actualLength = 4f;
        // 8 * 20 + 100 = 260 plus the increment. This is more than the 140 units the eight
        // sections span.
        float animationDistance = sectionLength * numberOfSections + 100f + intraLevelZSpacingIncrement;

        float angleBetweenRings = 360f / (numberOfFakeOneTruePaths * 2);

        RandomizeTubeAngle();

        for (int section = 0; section < numberOfSections; section++) {
            // The first section stays at the current z and the other seven each add 20, so the
            // sections span 140 units.
            z += section == 0 ? 0f : sectionLength;
            // Each ring covers one 60-degree slice, and the 120-degree step leaves a 60-degree gap
            // after it. Starting from angle A, the rings sit at A, A+120 and A+240, with gaps at
            // A+60, A+180 and A+300. Three steps add up to 360, so tubeAngle returns to A and
            // every section repeats the same slots.
            for (int i = 0; i < numberOfFakeOneTruePaths; i++) {
                CreateRing(angleBetweenRings, actualLength, 0f, sectionLength);
                tubeAngle += angleBetweenRings * 2f;
            }
        }

        // Two splitters are built at the last section's z and at angle A, because tubeAngle is
        // back at A after the loop above.
        for (int i = 0; i < numberOfFakeOneTruePaths - 1; i++) {
            TubeObject invisibleSplitter = CreateRing(angleBetweenRings, actualLength, 0f, sectionLength);

            // The first splitter swings 60 degrees back into the gap at A+300 and the second 60
            // forward into A+60. After both run once over 0.25 s, only the gap at A+180 is left
            // open.
            invisibleSplitter.tubeAngleEnd = invisibleSplitter.tubeAngle + angleBetweenRings * (i == 0 ? -1 : 1);
            invisibleSplitter.tubeAngleDuration = 0.25f;
            invisibleSplitter.tubeAngleCurve = EaseOutCubic;
            invisibleSplitter.tubeAngleRepeatMode = RepeatMode.triggeredOnce;
            invisibleSplitter.animationDistance = animationDistance;
        }
    }

    /// <summary>
    /// Puts numberOfFans fans evenly around the tube in one container; with 4 fans the tubeAngles
    /// are 0, 90, 180 and 270. All fans share one rotationDuration, direction and random
    /// animationDistance, so they turn in step.
    /// </summary>
    private static TubeObject CreateLittleFans(int numberOfFans, int numberOfBlades) {
        TubeObject container = CreateContainer();
        float rotationDuration = 5f;
        bool clockwise = randomBool;
        // The phase is drawn between 0 and 500 (5 * 100).
        float animationDistance = Random.Range(0f, rotationDuration * 100f);

        for (int i = 0; i < numberOfFans; i++) {
            TubeObject fan = CreateFan(numberOfBlades, rotationDuration, animationDistance, clockwise);
            fan.tubeAngle = i * (360f / numberOfFans);
            fan.yPosition = -10f;
            container.AddChild(fan);
        }
        return container;
    }
    
    /// <summary>
    /// Builds one fan as a container of thin pillars, each turned about z by 180 / numberOfBlades
    /// more than the last; with two blades the angles are 0 and 90. The container, not the blades,
    /// carries the spin.
    /// </summary>
    private static TubeObject CreateFan(int numberOfBlades, float rotationDuration, float animationDistance, bool clockwise) {
        TubeObject container = CreateContainer();
        for (int i = 0; i < numberOfBlades; i++) {
            TubeObject blade = CreateCubePillar(2f, 25f, 2f);
            blade.zRotation = i * (180f / numberOfBlades);
            blade.tubeAngle = 0f;
            container.AddChild(blade);
        }
        // A full turn over rotationDuration, with the sign choosing the direction.
        container.zRotationEnd = clockwise ? -360 : 360;
        container.zRotationDuration = rotationDuration;
        container.animationDistance = animationDistance;
        return container;
    }

    /// <summary>
    /// Builds four pairs of 180-degree rings that slide between x 0 and 40 in opposite directions.
    /// When one ring of a pair is at 0, the other is at 40.
    /// </summary>
    public static void HalfRingSlapChopLevel() {
        int numberOfRings = 4;
        float leftXPosition = 0f;
        float rightXPosition = 40f;
        // At gameSpeed 100 this starts at 1.1 s. The decrement at the end of the loop gives the
        // four pairs 1.1, 1.0, 0.9 and 0.8 s, each faster than the last.
        float initialRotationDuration = 1.1f * gameSpeed / 100;
        Func<float, float> curve = EaseInOutCubic;
        float durationDecrement = 0.1f;
        for (int i = 0; i < numberOfRings; i++) {
            RandomizeTubeAngle();
            z += i == 0 ? 0 : 150 + intraLevelZSpacingIncrement;

            // Chooses per pair which ring starts on the right; the two rings of a pair always
            // start and end on opposite sides.
            bool moveLeftFirst = randomBool;

            TubeObject ringOne = CreateRing(180f, 12f, 0f, 10f, 30);
            ringOne.xPosition = moveLeftFirst ? rightXPosition : leftXPosition;
            ringOne.xPositionEnd = moveLeftFirst ? leftXPosition : rightXPosition;
            ringOne.xPositionDuration = initialRotationDuration;
            ringOne.xPositionRepeatMode = RepeatMode.pingPong;
            ringOne.xPositionCurve = curve;
            ringOne.animationDistance = 15f;

            TubeObject ringTwo = CreateRing(180f, 12f, 0f, 10f, 30);
            // Turning the second half ring 180 degrees about z makes it cover the other half of
            // the circle.
            ringTwo.zRotation = 180f;
            ringTwo.xPosition = moveLeftFirst ? leftXPosition : rightXPosition;
            ringTwo.xPositionEnd = moveLeftFirst ? rightXPosition : leftXPosition;
            ringTwo.xPositionDuration = initialRotationDuration;
            ringTwo.xPositionRepeatMode = RepeatMode.pingPong;
            ringTwo.xPositionCurve = curve;
            ringTwo.animationDistance = 15f;

            initialRotationDuration -= durationDecrement;
        }
    }

    /// <summary>
    /// Builds three circles of ten pyramid teeth that bob up and down in a wave around the tube.
    /// </summary>
    public static void SandwormTeethLevel() {
        int numberOfRings = 3;
        int numberOfTeeth = 10;
        // 360 / 10 is integer division and gives 36, so ten steps of 36 take tubeAngle one full
        // turn.
        float teethOffset = 360 / numberOfTeeth;
        for (int i = 0; i < numberOfRings; i++) {
            z += i == 0 ? 0 : 175 + intraLevelZSpacingIncrement;
            RandomizeTubeAngle();
            for (int j = 0; j < numberOfTeeth; j++) {
                TubeObject tooth = CreatePyramidPillar(10f, 20f, 10f);
                // Both positions add half the tooth's yScale, so the tooth moves 24 units, from
                // -45 up to -21 and back.
                tooth.yPosition = -45f + tooth.yScale / 2;
                tooth.yPositionEnd = -21f + tooth.yScale / 2;
                tooth.yPositionDuration = .9f;
                tooth.yPositionRepeatMode = RepeatMode.pingPong;
                // Each tooth's phase is offset by 36 * 0.3 = 10.8 from the previous one, so tooth
                // 9 is 97.2 from tooth 0 and the bob travels around the circle.
                tooth.animationDistance = j * (teethOffset * 0.3f);
                tubeAngle = tubeAngle + teethOffset;
            }
        }
    }

    /// <summary>
    /// Builds four sets of nested full rings, each spinning about its own axis. Set i gets i + 2
    /// rings capped at four, so the sets have 2, 3, 4 and 4 rings.
    /// </summary>
    public static void GyroscopeLevel() {
        int numberOfRings = 4;
        float thicknessChange = 2.5f;
        float initialRingHeight = 1.5f;
        for (int i = 0; i < numberOfRings; i++) {
            z += i == 0 ? 0 : 175 + intraLevelZSpacingIncrement;
            RandomizeTubeAngle();
            // One rotationAmount is drawn per set and shared by ring1, ring2 and ring3, which turn
            // by it at different speeds.
            float rotationAmount = randomRotation;
            // The second and third arguments step by thicknessChange per ring: (2.5, 0), (5, 2.5),
            // (7.5, 5) and (10, 7.5). Each ring therefore starts where the one inside it ends.
            TubeObject ring1 = CreateRing(360f, thicknessChange, 0f, initialRingHeight);
            ring1.xRotation = 0f;
            ring1.xRotationEnd = ring1.xRotation + rotationAmount;
            ring1.xRotationDuration = 3f;
            ring1.animationDistance = 75f;
            // This test holds for every i, so ring2 appears in every set.
            if (i >= 0) {
                TubeObject ring2 = CreateRing(360f, thicknessChange * 2f, thicknessChange, initialRingHeight);
                ring2.yRotation = 90f;
                ring2.yRotationEnd = ring2.yRotation + rotationAmount;
                ring2.yRotationDuration = 5f;
                ring2.animationDistance = 0f;
            }
            if (i >= 1) {
                TubeObject ring3 = CreateRing(360f, thicknessChange * 3f, thicknessChange * 2f, initialRingHeight);
                ring3.xRotation = 0f;
                ring3.yRotationEnd = ring3.yRotation - rotationAmount;
                ring3.yRotationDuration = 2f;
                ring3.animationDistance = 37.5f;
            }
            if (i >= 2) {
                TubeObject ring4 = CreateRing(360f, thicknessChange * 4f, thicknessChange * 3f, initialRingHeight);
                ring4.xRotation = 0f;
                ring4.yRotation = 45f;
                // ring4 makes a full -360 turn about x every second instead of using
                // rotationAmount.
                ring4.xRotationEnd = ring4.xRotation - 360f;
                ring4.xRotationDuration = 1f;
                ring4.animationDistance = 37.5f;
            }
        }
    }

    /// <summary>
    /// Rolls 16 balls back along z, one per step. Each ball is six 30-segment rings, three turned
    /// 0, 60 and 120 degrees about x and three about y, scaled to 0.49 and given a random
    /// orientation.
    /// </summary>
    public static void BouldersLevel() {
        int numberOfPairs = 16;
        float width = 4f;
        float height = 2f;
        float scale = 0.49f;
        int numberOfBalls = 30;
        // Starts 120 ahead. The matching z -= 120 at the end removes that lead, so the net advance
        // is the loop's 15 * 40 = 600.
        z += 120f;
        RandomizeTubeAngle();
        for (int i = 0; i < numberOfPairs; i++) {
            z += (i == 0 ? 0 : 40);
            // Each ball is 60 to 300 degrees further round than the previous one, so two
            // consecutive balls never share an angle.
            tubeAngle += Random.Range(60f, 300f);
            TubeObject ball1A = CreateRing(360f, height, 0f, width, numberOfBalls);
            TubeObject ball1B = CreateRing(360f, height, 0f, width, numberOfBalls);
            TubeObject ball1C = CreateRing(360f, height, 0f, width, numberOfBalls);
            ball1A.xRotation = 0f;
            ball1B.xRotation = 60f;
            ball1C.xRotation = 120f;
            ball1A.tubeAngle = 0f;
            ball1B.tubeAngle = 0f;
            ball1C.tubeAngle = 0f;
            ball1A.shadowType = ShadowType.directional;
            ball1B.shadowType = ShadowType.directional;
            ball1C.shadowType = ShadowType.directional;
            TubeObject ball2A = CreateRing(360f, height, 0f, width, numberOfBalls);
            TubeObject ball2B = CreateRing(360f, height, 0f, width, numberOfBalls);
            TubeObject ball2C = CreateRing(360f, height, 0f, width, numberOfBalls);
            ball2A.yRotation = 0f;
            ball2B.yRotation = 60f;
            ball2C.yRotation = 120f;
            ball2A.tubeAngle = 0f;
            ball2B.tubeAngle = 0f;
            ball2C.tubeAngle = 0f;
            ball2A.shadowType = ShadowType.directional;
            ball2B.shadowType = ShadowType.directional;
            ball2C.shadowType = ShadowType.directional;
            // ball1 gathers the six rings, so that scale and random rotation apply to the whole
            // ball.
            TubeObject ball1 = CreateContainer();
            ball1.AddChild(ball1A);
            ball1.AddChild(ball1B);
            ball1.AddChild(ball1C);
            ball1.AddChild(ball2A);
            ball1.AddChild(ball2B);
            ball1.AddChild(ball2C);
            ball1.tubeAngle = 0f;
            ball1.xScale = scale;
            ball1.yScale = scale;
            ball1.zScale = scale;
            ball1.xRotation = randomAngle;
            ball1.yRotation = randomAngle;
            ball1.zRotation = randomAngle;
            // A second container carries the rolling, which leaves the ball's random orientation
            // fixed inside it.
            TubeObject ringContainer1 = CreateContainer();
            ringContainer1.AddChild(ball1);
            // Lowers the ball by (1 - 0.49) * 20 = 10.2.
            ringContainer1.yPosition = -(1f - scale) * 20f;
            float zDistance1 = 200f;
            float zDuration1 = 4f;
            // Moves 200 back from the current z, once (triggeredOnce), over 4 s, which is a speed
            // of 50 per second.
            ringContainer1.zPositionEnd = z - zDistance1;
            ringContainer1.zPositionDuration = zDuration1;
            ringContainer1.zPositionRepeatMode = RepeatMode.triggeredOnce;
            ringContainer1.animationDistance = 400f;
            ringContainer1.xRotationEnd = ringContainer1.xRotation - 360f;
            // Time for one full turn: the circumference 40 * 0.49 * pi ≈ 61.6 divided by the speed
            // 200 / 4 = 50 gives about 1.23 s. This matches the spin to the distance covered.
            ringContainer1.xRotationDuration = 40f * scale * Mathf.PI / (zDistance1 / zDuration1);
        }
        z -= 120f;
    }

    /// <summary>
    /// Six rings spaced 90 to 114 plus the increment apart. Each has a random arc of 250 to 289
    /// degrees (integer Random.Range excludes the maximum) and turns by randomRotation over 4 to 6
    /// s.
    /// </summary>
    public static void RotatingRingsLevel() {
        int numberOfRings = 6;
        for (int i = 0; i < numberOfRings; i++) {
            z += i == 0 ? 0 : Random.Range(90, 115) + intraLevelZSpacingIncrement;
            RandomizeTubeAngle();
            TubeObject ring = CreateRing(Random.Range(250, 290), 6f, 0f, 15f);
            ring.tubeAngleEnd = ring.tubeAngle + randomRotation;
            ring.tubeAngleDuration = Random.Range(4f, 6f);
        }
    }

    /// <summary>
    /// Seven full rings that, once, spin by ten times randomRotation while their arc closes to 270
    /// and their top goes to 2. All three changes share the 4 s eased curve, so they end together.
    /// </summary>
    public static void FastRotatingRingsLevel() {
        int numberOfRings = 7;
        float prepTime = 4f;
        for (int i = 0; i < numberOfRings; i++) {
            z += i == 0 ? 0 : 100 + intraLevelZSpacingIncrement;
            RandomizeTubeAngle();
            TubeObject ring = CreateRing(360f, 18f, 0f, 15f);
            ring.tubeAngleEnd = ring.tubeAngle + (randomRotation * 10);
            ring.tubeAngleDuration = prepTime;
            ring.tubeAngleCurve = EaseInOutCubic;
            ring.tubeAngleRepeatMode = RepeatMode.triggeredOnce;
            ring.arcEnd = 270f;
            ring.arcDuration = prepTime;
            ring.arcCurve = EaseInOutCubic;
            ring.arcRepeatMode = RepeatMode.triggeredOnce;
            ring.topEnd = 2f;
            ring.topDuration = prepTime;
            ring.topCurve = EaseInOutCubic;
            ring.topRepeatMode = RepeatMode.triggeredOnce;
            // 4 * 100 = 400.
            ring.animationDistance = ring.tubeAngleDuration * 100;
        }
    }

    /// <summary>
    /// Seven half rings, each rocking 180 degrees in a random direction and back.
    /// </summary>
    public static void RockingRingsLevel() {
        int numberOfRings = 7;
        for (int i = 0; i < numberOfRings; i++) {
            z += i == 0 ? 0 : 100 + intraLevelZSpacingIncrement;
            RandomizeTubeAngle();
            TubeObject ring = CreateRing(180f, 10f, 0f, 3f);
            ring.tubeAngleEnd = ring.tubeAngle + (randomBool ? 180 : -180);
            // Scales with gameSpeed: 2 s at 100, 3 s at 150.
            ring.tubeAngleDuration = 2 * gameSpeed/100;
            ring.tubeAngleRepeatMode = RepeatMode.pingPong;
            ring.tubeAngleCurve = EaseInOutCubic;
           // A random phase below duration * 100, which is 0 to 200 for a 2 s rock.
           ring.animationDistance = Random.Range(0f, ring.tubeAngleDuration * 100);  
        }
    }

    /// <summary>
    /// Five 290-degree rings, 150 plus the increment apart, each swinging by randomRotation and
    /// back every 2 s on an exponential ease.
    /// </summary>
    public static void FullSwingRingsLevel() {
        int numberOfRings = 5;
        for (int i = 0; i < numberOfRings; i++) {
            z += i == 0 ? 0 : 150 + intraLevelZSpacingIncrement;
            RandomizeTubeAngle();
            TubeObject ring = CreateRing(290, 6f, 0f, 10f);
            ring.tubeAngleEnd = ring.tubeAngle + randomRotation;
            ring.tubeAngleDuration = 2f;
            ring.tubeAngleRepeatMode = RepeatMode.pingPong;
            ring.tubeAngleCurve = EaseInOutExpo;
            // Phases of 400, 393, 386, 379 and 372, stepping by 7 per ring.
            ring.animationDistance = 400 - i * 7;
        }
    }

    /// <summary>
    /// Five 290-degree rings that each snap once, by 90 to 180 degrees in a random direction, over
    /// 1 s with an exponential ease-out.
    /// </summary>
    public static void RandomSwitchRingsLevel() {
        int numberOfRings = 5;
        for (int i = 0; i < numberOfRings; i++) {
            z += i == 0 ? 0 : 125 + intraLevelZSpacingIncrement;
            RandomizeTubeAngle();
            TubeObject ring = CreateRing(290, 6f, 0f, 10f);
            ring.tubeAngleEnd = ring.tubeAngle + Random.Range(90f, 180f) * (randomBool ? -1 : 1);
            ring.tubeAngleDuration = 1f;
            ring.tubeAngleRepeatMode = RepeatMode.triggeredOnce;
            ring.tubeAngleCurve = EaseOutExpo;
            ring.animationDistance = 110;
            // The shaking values are set apart from the switch: a distance of 250 instead of 110,
            // and an amount of 10.
            ring.tubeAngleShakingDistance = 250f;
            ring.tubeAngleShakingAmount = 10f;
        }
    }

    /// <summary>
    /// Eight 270-degree rings at random angles, each lunging forward once by zSpacing over 1.25 s
    /// with a quadratic ease-out.
    /// </summary>
    public static void RunningRingsLevel() {
        RandomizeTubeAngle();
        int numberOfRings = 8;
        // zSpacing is 75 plus the increment. z moves zSpacing + 6 per ring, which is 6 more than
        // each ring's forward run.
        float zSpacing = 75 + intraLevelZSpacingIncrement;
        for (int i = 0; i < numberOfRings; i++) {
            // The integer Random.Range gives 60 to 299 degrees.
            tubeAngle += Random.Range(60, 300);
            TubeObject ring = CreateRing(270f, 6f, 0f, 15f);
            ring.animationDistance = 50f;
            
            ring.zPositionEnd = ring.zPosition + zSpacing;
            ring.zPositionDuration = 1.25f;
            ring.zPositionCurve = EaseOutQuad;
            ring.zPositionRepeatMode = RepeatMode.triggeredOnce;
            // Only the first ring shakes along x.
            if (i == 0) {
                ring.xPositionShakingDistance = 200f;
                ring.xPositionShakingAmount = 2f;
            }
            
            z += zSpacing + 6;
        }
    }

    /// <summary>
    /// Five 270-degree rings, each inside a container. The container and the ring each make a
    /// single z move, each started at its own animationDistance.
    /// </summary>
    public static void ChargingRingsLevel() {
        int numberOfRings = 5;
        float zSpacing = 400f;
        // sectionLength is 480. The level starts 0.8 of it (384) ahead and gives back 0.4 of it
        // (192) at the end.
        float sectionLength = zSpacing * 1.2f;
        z += sectionLength * 0.8f;
        for (int i = 0; i < numberOfRings; i++) {
            z += i == 0 ? 0 : 170 + intraLevelZSpacingIncrement;
            RandomizeTubeAngle();
            TubeObject ringContainer = CreateContainer();
            // The container moves to 125 beyond the current z, once, over 1 s, with an
            // animationDistance of 0.97 * 400 = 388.
            ringContainer.zPositionEnd = z + 125f;
            ringContainer.zPositionDuration = 1f;
            ringContainer.zPositionCurve = EaseInOutQuad;
            ringContainer.zPositionRepeatMode = RepeatMode.triggeredOnce;
            ringContainer.animationDistance = zSpacing * 0.97f;
            TubeObject ring = CreateRing(270f, 6f, 0f, 15f);
            ringContainer.AddChild(ring);
            // The ring is a child of the container and moves to -400 over 2.5 s, with a larger
            // animationDistance of 1.2 * 400 = 480.
            ring.zPositionEnd = -zSpacing;
            ring.zPositionDuration = 2.5f;
            ring.zPositionCurve = EaseOutExpo;
            ring.zPositionRepeatMode = RepeatMode.triggeredOnce;
            ring.animationDistance = zSpacing * 1.2f;
        }
        z -= sectionLength * 0.4f;
    }

    /// <summary>
    /// A channel of 25 rings of 250 degrees that sway 100 degrees and back.
    /// </summary>
    public static void WavingChannelLevel() {
        RandomizeTubeAngle();
        int numberOfRings = 25;
        float spacing = 20f;
        for (int i = 0; i < numberOfRings; i++) {
            // Rings sit 21 apart, one more than the spacing passed to CreateRing.
            z += spacing + 1f;
            TubeObject ring = CreateRing(250f, 4f, 0f, spacing);
            ring.tubeAngleEnd = ring.tubeAngle + 100f;
            ring.tubeAngleDuration = 1.5f;
            ring.tubeAngleCurve = EaseInOutQuad;
            ring.tubeAngleRepeatMode = RepeatMode.pingPong;
            // The phase grows by 1.5 * 21 = 31.5 per ring, so the sway travels along the channel.
            ring.animationDistance = 1.5f * i * (spacing + 1);
        }
    }

    /// <summary>
    /// Fifteen pairs of half rings built at the same tubeAngle. One swings to tubeAngle - 72.5 and
    /// the other to tubeAngle + 72.5, since 90 - 35 / 2 = 72.5, and both swing back every 0.75 s.
    /// </summary>
    public static void FlappingChannelLevel() {
        RandomizeTubeAngle();
        int numberOfRings = 15;
        float spacing = 20f;
        float rotationOffset = 35;
        float flapDuration = 0.75f;
        for (int i = 0; i < numberOfRings; i++) {
            z += spacing + 1f;
            TubeObject ring = CreateRing(180f, 4f, 0f, spacing);
            ring.tubeAngleEnd = tubeAngle - (90f - rotationOffset / 2);
            ring.tubeAngleDuration = flapDuration;
            ring.tubeAngleCurve = EaseInOutQuad;
            ring.tubeAngleRepeatMode = RepeatMode.pingPong;
            // Both rings of a pair share the phase i * 27, so they open and close together, 27
            // apart from the previous pair.
            ring.animationDistance = i * (spacing + 7);
            ring = CreateRing(180f, 4f, 0f, spacing);
            ring.tubeAngleEnd = tubeAngle + (90f - rotationOffset / 2);
            ring.tubeAngleDuration = flapDuration;
            ring.tubeAngleCurve = EaseInOutQuad;
            ring.tubeAngleRepeatMode = RepeatMode.pingPong;
            ring.animationDistance = i * (spacing + 7);
        }
    }

    /// <summary>
    /// Sixty 290-degree rings, 11 apart, in three runs of twenty that turn 10 degrees per ring and
    /// reverse direction each run.
    /// </summary>
    public static void SpiralChannelLevel() {
        RandomizeTubeAngle();
        int numberOfRings = 20;
        float spacing = 10f;
        float increment = 10 * (randomBool ? -1 : 1);
        for (int j = 0; j < 3; j++) {
            // The flip comes before each run, so the first run turns against the initial random
            // sign. Each run turns 200 degrees, so the total is 200 degrees in one direction.
            increment = increment * -1f;
            for (int i = 0; i < numberOfRings; i++) {
                z += spacing + 1f;
                CreateRing(290f, 4f, 0f, spacing);
                tubeAngle = tubeAngle + increment;
            }
        }
    }

    /// <summary>
    /// Five series of twelve 260-degree rings, 11 apart. Each series zigzags 84 degrees (12 * 7)
    /// the opposite way from the series before.
    /// </summary>
    public static void CollapsingZigZagChannelLevel() {
        RandomizeTubeAngle();
        int numberOfRingSeries = 5;
        int numberOfRings = 12;
        float spacing = 10f;
        float increment = 5f;
        for (int j = 0; j < numberOfRingSeries; j++) {
            increment = increment * -1;
            float tubeAngleIncrement = increment;
            // Adds 2 degrees of extra turn: each step is 7 degrees, the other way from the last
            // series.
            tubeAngleIncrement = tubeAngleIncrement < 0 ? tubeAngleIncrement - 2 : tubeAngleIncrement + 2;
            for (int i = 0; i < numberOfRings; i++) {
                z += spacing + 1f;
                TubeObject ring = CreateRing(260f, 4f, 0f, spacing);
                // Runs once (triggeredOnce) over 0.6 s, growing the arc from 260 to a full 360 and
                // so closing the ring's gap. The animationDistance is 12 * 2 = 24.
                ring.arcEnd = 360;
                ring.animationDistance = 12 * 2;
                ring.arcDuration = 0.6f;
                ring.arcRepeatMode = RepeatMode.triggeredOnce;
                tubeAngle = tubeAngle + tubeAngleIncrement;
            }
        }
    }

    /// <summary>
    /// Twelve pillar triangles at a shared tubeAngle, each rocking 180 degrees and back every 2.5
    /// s.
    /// </summary>
    public static void RockingTriangleLevel() {
        int numberOfTriangles = 12;
        RandomizeTubeAngle();
        for (int i = 0; i < numberOfTriangles; i++) {
            // After the first, the triangles are 50 apart plus a fifth of the increment.
            float distance = i == 0 ? 0 : 50 + intraLevelZSpacingIncrement / 5;
            z += distance;
            TubeObject triangle = CreateCubePillarTriangle();
            triangle.tubeAngleEnd = triangle.tubeAngle + 180;
            triangle.tubeAngleDuration = 2.5f;
            triangle.tubeAngleRepeatMode = RepeatMode.pingPong;
            triangle.tubeAngleCurve = EaseInOutQuad;
            // The phase steps by 56 per triangle.
            triangle.animationDistance = i * 56;
        }
    }

    /// <summary>
    /// Three 35-long pillars, 120 degrees apart, each turned 90 about z and lowered to -10. They
    /// sit in one container so the group rotates as one.
    /// </summary>
    private static TubeObject CreateCubePillarTriangle() {
        TubeObject container = CreateContainer();

        for (int i = 0; i < 3; i++) {
            TubeObject pillar = CreateCubePillar(3f, 35f, 3f);
            pillar.tubeAngle = i * 120;
            pillar.zRotation = 90;
            pillar.yPosition = -10;
            container.AddChild(pillar);
        }

        return container;
    }

    /// <summary>
    /// Same layout as CreateCubePillarTriangle, with 2-unit pillars instead of 3-unit ones.
    /// </summary>
    private static TubeObject CreateSkinnyCubePillarTriangle() {
        TubeObject container = CreateContainer();

        for (int i = 0; i < 3; i++) {
            TubeObject pillar = CreateCubePillar(2f, 35f, 2f);
            pillar.tubeAngle = i * 120;
            pillar.zRotation = 90;
            pillar.yPosition = -10;
            container.AddChild(pillar);
        }

        return container;
    }

    /// <summary>
    /// Twelve pillar squares, each rocking 140 degrees and back every 2.5 s with phases 56 apart.
    /// They are spaced 50 plus half the increment apart.
    /// </summary>
    public static void RockingSquareLevel() {
        int numberOfSquares = 12;
        RandomizeTubeAngle();
        for (int i = 0; i < numberOfSquares; i++) {
            z += i == 0 ? 0 : 50 + intraLevelZSpacingIncrement / 2;
            TubeObject square = CreateCubePillarSquare(3f, 29f, 3f);
            square.tubeAngleEnd = square.tubeAngle + 140;
            square.tubeAngleDuration = 2.5f;
            square.tubeAngleRepeatMode = RepeatMode.pingPong;
            square.tubeAngleCurve = EaseInOutQuad;
            square.animationDistance = i * 56;
        }
    }

    /// <summary>
    /// Four pillars of size x, y, z, 90 degrees apart at -13. The parameter z shadows the class's
    /// z, so this helper does not read the shared depth.
    /// </summary>
    private static TubeObject CreateCubePillarSquare(float x, float y, float z) {
        TubeObject container = CreateContainer();

        for (int i = 0; i < 4; i++) {
            TubeObject pillar = CreateCubePillar(x, y, z);
            pillar.tubeAngle = i * 90;
            pillar.zRotation = 90;
            pillar.yPosition = -13;
            container.AddChild(pillar);
        }

        return container;
    }

    /// <summary>
    /// Eight pairs of skinny pillar triangles that loop full turns in opposite directions at
    /// different speeds.
    /// </summary>
    public static void RotatingStarLevel() {
        int numberOfStars = 8;
        float intraLevelZSpacing = 150 + intraLevelZSpacingIncrement;
        // i is a float, so i / numberOfStars gives fractions from 0 to 0.875 rather than integer
        // 0.
        for (float i = 0; i < numberOfStars; i++) {
            // There is no i == 0 case, so even the first star advances z. Spacing shrinks by 2.5
            // per star: 150, 147.5, down to 132.5, plus the increment.
            z += intraLevelZSpacing - 20 * (i / numberOfStars);
            TubeObject star1 = CreateSkinnyCubePillarTriangle();
            star1.tubeAngleEnd = star1.tubeAngle + 360f;
            // From 6 s for the first star down to 5.125 s for the last. star2 goes from 10 down to
            // 7.375 s.
            star1.tubeAngleDuration = 6f - i / numberOfStars;
            star1.tubeAngleRepeatMode = RepeatMode.triggeredLoop;
            star1.tubeAngleCurve = EaseInOutQuad;
            star1.animationDistance = Random.Range(0, 10000);
            TubeObject star2 = CreateSkinnyCubePillarTriangle();
            // This level neither randomizes nor advances tubeAngle, so every star2 starts at the
            // same angle.
            star2.tubeAngle = tubeAngle;
            star2.tubeAngleEnd = star2.tubeAngle - 360f;
            star2.tubeAngleDuration = 10f - 3 * (i / numberOfStars);
            star2.tubeAngleRepeatMode = RepeatMode.triggeredLoop;
            star2.tubeAngleCurve = EaseInOutQuad;
            star2.animationDistance = Random.Range(0, 10000);
        }
    }

    /// <summary>
    /// Six pairs of pillar squares looping full turns. After the first, spacing is 150 - 5i: 145
    /// down to 125.
    /// </summary>
    public static void RotatingStar8PointLevel() {
        int numberOfStars = 6;
        for (float i = 0; i < numberOfStars; i++) {
            RandomizeTubeAngle();
            z += i == 0 ? 0 : 150 - i * 30 / numberOfStars;
            TubeObject star1 = CreateCubePillarSquare(2f, 28f, 2f);
            star1.tubeAngleEnd = star1.tubeAngle + 360f;
            // From 4 s down to about 3.17 s (4 - 5/6). star2's time is (10 - 5i/6) scaled by
            // gameSpeed, about 5.83 s for the last pair at 100.
            star1.tubeAngleDuration = 4f - i / numberOfStars;
            star1.tubeAngleRepeatMode = RepeatMode.loop;
            star1.animationDistance = Random.Range(0, 20);
            TubeObject star2 = CreateCubePillarSquare(2f, 28f, 2f);
            star2.tubeAngle = tubeAngle;
            star2.tubeAngleEnd = star1.tubeAngle - 360f;
            star2.tubeAngleDuration = (10f - 5 * (i / numberOfStars)) * gameSpeed / 100;
            star2.tubeAngleRepeatMode = RepeatMode.loop;
            star2.animationDistance = Random.Range(0, 20);
        }
    }

    /// <summary>
    /// Thirty cylinders at random angles that bob, stretch and rock in random phase.
    /// </summary>
    public static void CylinderForestLevel() {
        float numberOfCylinders = 30;
        float finalLength = 4;
        float originalLength = 12;
        for (float i = 0; i < numberOfCylinders; i++) {
            // Spacing starts near 30 and shrinks by 8 * i / 30, plus a quarter of the increment.
            z += i == 0 ? 0 : 30 - 8 * (i / numberOfCylinders) + intraLevelZSpacingIncrement / 4;
            tubeAngle += Random.Range(45, 160);
            TubeObject cylinder1 = CreateCylinder(2f, finalLength, originalLength);
            // -20 + 12 / 2 = -14, bobbing to -18 and back.
            cylinder1.yPosition = -20 + originalLength / 2;
            cylinder1.xRotation = 90;
            cylinder1.yPositionEnd = -18;
            cylinder1.yPositionDuration = 1f;
            cylinder1.yPositionCurve = EaseInOutQuad;
            cylinder1.yPositionRepeatMode = RepeatMode.pingPong;
            // xScale and zScale follow the same 1 s curve as the bob, toward 12 and 2.
            cylinder1.xScaleEnd = originalLength;
            cylinder1.xScaleDuration = 1f;
            cylinder1.xScaleCurve = EaseInOutQuad;
            cylinder1.xScaleRepeatMode = RepeatMode.pingPong;
            cylinder1.zScaleEnd = 2f;
            cylinder1.zScaleDuration = 1f;
            cylinder1.zScaleCurve = EaseInOutQuad;
            cylinder1.zScaleRepeatMode = RepeatMode.pingPong;
            cylinder1.tubeAngleEnd = cylinder1.tubeAngle + (randomBool ? -45 : 45);
            // The rocking period shrinks from 1.5 s to 1.21 s for the last cylinder (i = 29).
            cylinder1.tubeAngleDuration = 1.5f - 0.3f * (i / numberOfCylinders);
            cylinder1.tubeAngleRepeatMode = RepeatMode.pingPong;
            cylinder1.tubeAngleCurve = EaseInOutQuad;
            cylinder1.animationDistance = Random.Range(0, 100);
        }
    }

    /// <summary>
    /// Thirty-nine trees, each a trunk topped by a sphere whose size pulses, 20 plus a tenth of the
    /// increment apart.
    /// </summary>
    public static void TreeForestLevel() {
        for (int i = 0; i < 39; i++) {
            z += i == 0 ? 0 : 20 + intraLevelZSpacingIncrement / 10;
            tubeAngle += Random.Range(25, 335);
            TubeObject tree = CreateCylinder(2f, 7f, 2f);
            // Adding half the trunk's yScale to -20 puts its bottom at -20. The ball, centred at
            // -20 + yScale, sits at the trunk's top.
            tree.yPosition = -20 + tree.yScale / 2;
            TubeObject ball = CreateSphere(7f);
            ball.yPosition = -20 + tree.yScale;
            // The ball swells from 7 to 14 and back. yScaleEnd and zScaleEnd copy xScaleEnd, so
            // all three axes stay equal.
            ball.xScaleEnd = 14f;
            ball.xScaleDuration = 1f;
            ball.xScaleCurve = EaseInOutQuad;
            ball.xScaleRepeatMode = RepeatMode.pingPong;
            ball.yScaleEnd = ball.xScaleEnd;
            ball.yScaleDuration = 1f;
            ball.yScaleCurve = EaseInOutQuad;
            ball.yScaleRepeatMode = RepeatMode.pingPong;
            ball.zScaleEnd = ball.xScaleEnd;
            ball.zScaleDuration = 1f;
            ball.zScaleCurve = EaseInOutQuad;
            ball.zScaleRepeatMode = RepeatMode.pingPong;
            ball.animationDistance = Random.Range(0, 100);
        }
    }

    /// <summary>
    /// Thirty spheres centred at -20, each shrinking from 20 to 3 and back, spaced 12 plus a
    /// quarter of the increment apart.
    /// </summary>
    public static void DomeForestLevel() {
        float finalBallScale = 3f;
        float originalBallScale = 20f;
        RandomizeTubeAngle();
        for (int i = 0; i < 30; i++) {
            z += i == 0 ? 0 : 12 + intraLevelZSpacingIncrement / 4;
            tubeAngle += Random.Range(90f, 270f);
            // Each sphere draws its own duration of 1 to 2 s for all three axes, and a phase below
            // duration * 100.
            float animationDuration = Random.Range(1f, 2f);
            TubeObject ball = CreateSphere(originalBallScale);
            ball.yPosition = -20;
            ball.xScaleEnd = finalBallScale;
            ball.xScaleDuration = animationDuration;
            ball.xScaleCurve = EaseInOutQuad;
            ball.xScaleRepeatMode = RepeatMode.pingPong;
            ball.yScaleEnd = finalBallScale;
            ball.yScaleDuration = animationDuration;
            ball.yScaleCurve = EaseInOutQuad;
            ball.yScaleRepeatMode = RepeatMode.pingPong;
            ball.zScaleEnd = finalBallScale;
            ball.zScaleDuration = animationDuration;
            ball.zScaleCurve = EaseInOutQuad;
            ball.zScaleRepeatMode = RepeatMode.pingPong;
            ball.animationDistance = Random.Range(0, animationDuration * 100f);
        }
    }

    /// <summary>
    /// Thirty cylinder pillars, each rising through the tube from below to the mirror position
    /// above and back.
    /// </summary>
    public static void FlyingCylindersLevel() {
        float cylinderScale = 3f;
        float cylinderLength = 40f;
        for (float i = 0; i < 30; i++) {
            z += i == 0 ? 0 : 24 - 8 * (i / 30);
            RandomizeTubeAngle();
            TubeObject cylinder = CreateCylinderPillar(cylinderScale, cylinderLength, cylinderScale);
            cylinder.shadowType = ShadowType.radial;
            cylinder.shadingType = ShadingType.radial;
            // With length 40 this is -tubeRadius - 18. The End value is its negation, tubeRadius +
            // 18.
            cylinder.yPosition = -tubeRadius - cylinderLength / 2 + 2;
            cylinder.xPosition = 5f;
            cylinder.yPositionEnd = -cylinder.yPosition;
            // The sum of two draws lies between 1 and 4 s and falls more often near the middle.
            cylinder.yPositionDuration = Random.Range(0.5f, 2f) + Random.Range(0.5f, 2f);
            cylinder.yPositionCurve = EaseInOutQuad;
            cylinder.yPositionRepeatMode = RepeatMode.pingPong;
            cylinder.animationDistance = Random.Range(0, 1000);
        }
    }

    /// <summary>
    /// Three groups of four two-blade fans, 100 plus the increment apart.
    /// </summary>
    public static void LittleFansLevel() {
        int numberOfSegments = 3;
        for (int i = 0; i < numberOfSegments; i++) {
            z += i == 0 ? 0 : 100 + intraLevelZSpacingIncrement;
            RandomizeTubeAngle();
            CreateLittleFans(4, 2);
        }
    }

    /// <summary>
    /// Four big fans, each a ring or solid disk with blades. Each spins about z while the whole fan
    /// swivels 60 degrees and back.
    /// </summary>
    public static void BigFansLevel() {
        int numberOfSegments = 4;
        int numberOfFans = 15;
        int fanWidth = 3;
        int fanHeight = 3;
        float fanLip = 3f;
        for (int i = 0; i < numberOfSegments; i++) {
            z += i == 0 ? 0 : 150;
            RandomizeTubeAngle();
            // The integer Random.Range gives 3 + i or 4 + i blades, so later fans have more. The
            // duration is 6 or 7.
            float numberOfBlades = Random.Range(3 + i, 5 + i);
            float duration = Random.Range(6, 8);
            bool clockwise = randomBool;
            TubeObject container = CreateContainer();
            float ringWidth = fanLip / 2f;
            // When 15 + 1.5 reaches tubeRadius, a cylinder sized (tubeRadius - 13.5) * 2 takes the
            // ring's place. Otherwise a full ring with arguments 16.5 and 13.5 and a depth of 5.4
            // is used.
            if (numberOfFans + ringWidth >= tubeRadius) {
                float cylinderRadius = (tubeRadius - (numberOfFans - ringWidth)) * 2;
                TubeObject cylinder = CreateCylinder(cylinderRadius, fanHeight, cylinderRadius);
                cylinder.xRotation = 90;
                container.AddChild(cylinder);
            } else {
                TubeObject ring = CreateRing(360, numberOfFans + ringWidth, numberOfFans - ringWidth, fanHeight * 1.8f);
                container.AddChild(ring);
            }
            for (int j = 0; j < numberOfBlades; j++) {
                // Blades are 3 wide, 14.25 (15 - 0.75) long and 3 deep. Each is placed at -20.5
                // plus half its yScale and tilted 35 degrees about y.
                TubeObject blade = CreateCubePillar(fanWidth, numberOfFans - ringWidth * 0.5f, fanHeight);
                container.AddChild(blade);
                blade.yPosition = -20 - 0.5f + blade.yScale / 2;
                blade.tubeAngle = j * (360f / numberOfBlades);
                blade.yRotation = 35f;
            }
            container.zRotationEnd = container.zRotation + randomRotation;
            container.zRotationDuration = duration;
            TubeObject swivelContainer = CreateContainer();
            swivelContainer.AddChild(container);
            // clockwise sets only the swivel direction; the spin uses randomRotation.
            swivelContainer.tubeAngleEnd = clockwise ? -60 : 60;
            // numberOfBlades is a float, so 4 blades give 2 + 4/6 ≈ 2.67 s.
            swivelContainer.tubeAngleDuration = 2f + numberOfBlades / 6;
            swivelContainer.tubeAngleCurve = EaseInOutQuad;
            swivelContainer.tubeAngleRepeatMode = RepeatMode.pingPong;
            swivelContainer.animationDistance = Random.Range(0, 1000);
        }
    }

    /// <summary>
    /// Five trios of big fans in which the middle fan turns against its two neighbours.
    /// </summary>
    public static void BigFanTriosLevel() {
        int numberOfAmigos = 5;
        bool clockwise = randomBool;
        for (int i = 0; i < numberOfAmigos; i++) {
            z += i == 0 ? 0 : 175 + intraLevelZSpacingIncrement;
            RandomizeTubeAngle();
            CreateBigFan(3f, 15, 3, 3, 35f, Random.Range(4, 6), Random.Range(6f, 10f), clockwise);
            z += Random.Range(15, 30);
            // Random.Range(4, 4) returns 4, so the middle fan always has four blades and a shorter
            // 4 to 6 s turn.
            CreateBigFan(3f, 15, 3, 3, 35f, Random.Range(4, 4), Random.Range(4f, 6f), !clockwise);
            z += Random.Range(15, 30);
            CreateBigFan(3f, 15, 3, 3, 35f, Random.Range(4, 6), Random.Range(6f, 10f), clockwise);
            // Flipping the flag per trio alternates the outer fans' direction from one trio to the
            // next.
            clockwise = !clockwise;
        }
    }

    /// <summary>
    /// Builds the same fan as BigFansLevel from parameters. The hub is a ring, or a solid cylinder
    /// when yScale + ringHeight / 2 reaches tubeRadius. Blades are spaced 360 / numberOfBlades
    /// apart and tilted by bladeRotation, and the container makes one full turn over
    /// rotationDuration.
    /// </summary>
    private static TubeObject CreateBigFan(float xScale, float yScale, float zScale, float ringHeight, float bladeRotation, int numberOfBlades, float rotationDuration, bool clockwise) {
        TubeObject container = CreateContainer();
        float ringWidth = ringHeight / 2f;
        if (yScale + ringWidth >= tubeRadius) {
            float cylinderRadius = (tubeRadius - (yScale - ringWidth)) * 2;
            TubeObject cylinder = CreateCylinder(cylinderRadius, zScale, cylinderRadius);
            cylinder.xRotation = 90;
            container.AddChild(cylinder);
        } else {
            TubeObject ring = CreateRing(360, yScale + ringWidth, yScale - ringWidth, zScale);
            container.AddChild(ring);
        }
        for (int j = 0; j < numberOfBlades; j++) {
            TubeObject blade = CreateCubePillar(xScale, yScale - ringWidth * 0.5f, zScale);
            container.AddChild(blade);
            blade.yPosition = -20f + blade.yScale / 2 - 0.5f;
            blade.tubeAngle = j * (360f / numberOfBlades);
            blade.yRotation = bladeRotation;
            // Shifts each blade 0.5 along z after placement.
            blade.zPosition += 0.5f;
        }
        container.zRotationEnd = clockwise ? 360 : -360;
        container.zRotationDuration = rotationDuration;
        return container;
    }

    /// <summary>
    /// Uses the 3, 15, 3, 3 dimensions with untilted blades.
    /// </summary>
    private static TubeObject CreateBigFan(int numberOfBlades, float rotationDuration, bool clockwise) {
        return CreateBigFan(3, 15, 3, 3, 0, numberOfBlades, rotationDuration, clockwise);
    }

    /// <summary>
    /// Six 270-degree rings that turn by randomRotation while their arc and top pulse.
    /// </summary>
    public static void CrazyRingsLevel() {
        int numberOfRings = 6;
        for (int i = 0; i < numberOfRings; i++) {
            z += i == 0 ? 0 : Random.Range(95, 110) + intraLevelZSpacingIncrement;
            RandomizeTubeAngle();
            TubeObject ring = CreateRing(270, 3f, 0f, 10f);
            ring.tubeAngleEnd = ring.tubeAngle + randomRotation;
            // Dividing by difficultyFactor shortens the time as the factor grows: 5 to 10 s
            // becomes 2.5 to 5 s at a factor of 2. topDuration is not scaled.
            ring.tubeAngleDuration = Random.Range(5f, 10f) / difficultyFactor;
            ring.arcEnd = 90;
            ring.arcCurve = EaseInOutQuad;
            ring.arcDuration = Random.Range(1f, 3f) / difficultyFactor;
            ring.arcRepeatMode = RepeatMode.pingPong;
            ring.topEnd = ring.top + 10f;
            ring.topCurve = EaseInOutQuad;
            ring.topDuration = Random.Range(1f, 1.8f);
            ring.topRepeatMode = RepeatMode.pingPong;
            ring.animationDistance = Random.Range(0f, 1000f);
        }
    }

    /// <summary>
    /// Thirty-five pairs of ellipsoids, 10 apart, on opposite sides of the tube, each swinging half
    /// a turn and back.
    /// </summary>
    public static void SnakesLevel() {
        // Fixes tubeAngle at 0, so ellipsoidAngle alone sets where the pairs start.
        tubeAngle = 0f;
        int numberOfPairs = 35;
        float ellipsoidAngle = randomAngle;
        float ellipsoidOtherAngle = 180;
        float animationDistance = Random.Range(0f, 300f);
        for (int i = 0; i < numberOfPairs; i++) {
            z += i == 0 ? 0 : 10;
            TubeObject smallEllipsoid = CreateEllipsoid(15f, 5f, 10f);
            smallEllipsoid.yPosition = -20 + smallEllipsoid.yScale / 2;
            smallEllipsoid.tubeAngle = ellipsoidAngle;
            smallEllipsoid.tubeAngleEnd = smallEllipsoid.tubeAngle + ellipsoidOtherAngle;
            smallEllipsoid.tubeAngleDuration = 2f;
            smallEllipsoid.tubeAngleRepeatMode = RepeatMode.pingPong;
            smallEllipsoid.tubeAngleCurve = EaseInOutExpo;
            // Phases grow by 20 and 21 per pair, and the durations differ (2 and 2.05 s), so the
            // two lines drift out of step along the row.
            smallEllipsoid.animationDistance = animationDistance + i * 20;
            TubeObject largeEllipsoid = CreateEllipsoid(15f, 5f, 8f);
            largeEllipsoid.yPosition = -20 + smallEllipsoid.yScale / 2;
            largeEllipsoid.tubeAngle = ellipsoidAngle + 180;
            largeEllipsoid.tubeAngleEnd = largeEllipsoid.tubeAngle + ellipsoidOtherAngle;
            largeEllipsoid.tubeAngleDuration = 2.05f;
            largeEllipsoid.tubeAngleRepeatMode = RepeatMode.pingPong;
            largeEllipsoid.tubeAngleCurve = EaseInOutQuad;
            largeEllipsoid.animationDistance = animationDistance + i * 21;
        }
    }

    public static void TeethLevel() {
        float numberOfTeethSets = 5;
        for (int i = 0; i < numberOfTeethSets; i++) {
            // After the first, spacing is 114, 108, 102 and 96.
            z += i == 0 ? 0 : 120f - 30 * (i / numberOfTeethSets);
            RandomizeTubeAngle();
            // numberOfTeethSets is a float, so i / 5 gives 0, 0.2, 0.4, 0.6 and 0.8. RoundToInt
            // makes the counts 5, 5, 5, 6 and 6.
            TubeObject teeth = CreateTeeth(5 + Mathf.RoundToInt(1f * (i / numberOfTeethSets)));
            teeth.tubeAngleEnd = teeth.tubeAngle + randomRotation;
            // The integer draw gives 5 to 9 s.
            teeth.tubeAngleDuration = Random.Range(5, 10);
        }
    }
}
