/*
 * Builds obstacle layouts for a tube, one static method per layout, all writing into static state
 * shared across the Levels class. The z cursor is advanced between layers, and tubeAngle is reset,
 * randomized or stepped in many methods. Each method creates objects with helpers such as
 * CreateRing, CreateContainer and CreateCubePillar, and nests some of them with AddChild. It then
 * sets paired start and End values with a Duration, RepeatMode, curve and animationDistance. Most
 * layouts add no z before their first layer, and the methods are linked only through shared fields
 * such as z, tubeAngle and intraLevelZSpacingIncrement.
 */
using System;
using UnityEngine;

public partial class Levels
{
    /// <summary>
    /// Builds a six-chamber cylinder of discs and bullets on 60-degree slots inside one spinning
    /// container, which itself sits in a door container that slides along z. One slot index, drawn
    /// from 0 to 5, gets a bullet but no disc.
    /// </summary>
    public static void RussianRouletteLevel()
    {
        int numberOfBullets = 6;
        float tubeRadius = 55;
        float bulletScale = 18;
        float discHeight = 22;

        // Places the whole cylinder 250 past the cursor's current value.
        z += 250;

        // One random sign sets which way the cylinder spins; it multiplies the whole turn computed
        // below.
        int shootingDirection = randomBool ? 1 : -1;

        // Resets the shared angle before any object here is created, rather than keeping whatever
        // value the previous layout left.
        tubeAngle = 0;
        TubeObject container = CreateContainer();

        // Both bounds are ints, so Unity's int overload excludes the upper one: 0 to 5, one of the
        // six slots.
        int bulletHoleIndex = UnityEngine.Random.Range(0, numberOfBullets);
        for (int i = 0; i < numberOfBullets; i++)
        {
            // Every slot but the chosen index gets a disc, turned by i times 60 degrees: 0, 60,
            // ..., 300.
            if (i != bulletHoleIndex)
            {
                TubeObject disc = CreateRing(tubeRadius, bulletScale, 0, discHeight / 2);
                disc.tubeAngle += i * (360f / numberOfBullets);
                container.AddChild(disc);
                disc.zPosition = discHeight / 4;
            }

            TubeObject bullet = CreateRing(tubeRadius, bulletScale, 0, discHeight);
            // yPositionEnd is captured before the raise on the next line, so the bullet starts 19
            // (bulletScale + 1) above its created y and returns to it once, over 0.5 seconds.
            bullet.yPositionEnd = bullet.yPosition;
            bullet.yPosition += bulletScale + 1;
            bullet.yPositionDuration = 0.5f;
            bullet.yPositionRepeatMode = RepeatMode.triggeredOnce;
            bullet.animationDistance = 165;

            // Each bullet gets its own container, which holds the slot rotation and a second y
            // move ending 19 higher over 0.2 seconds, with animationDistance -165 against the
            // bullet's 165.
            TubeObject bulletContainer = CreateContainer();
            bulletContainer.AddChild(bullet);

            bulletContainer.tubeAngle += i * (360f / numberOfBullets);
            bulletContainer.yPositionEnd = bulletContainer.yPosition + bulletScale + 1;
            bulletContainer.yPositionDuration = 0.2f;
            bulletContainer.yPositionRepeatMode = RepeatMode.triggeredOnce;
            bulletContainer.animationDistance = -165;
            container.AddChild(bulletContainer);
        }

        // A random whole number of 60-degree slots, 0 to 300 degrees, added to the spin.
        float rotationOffset = (360f / numberOfBullets) * UnityEngine.Random.Range(0, numberOfBullets);

        // 540 is nine slots of 60 and rotationOffset is whole slots, so the spin ends with the
        // chambers on the same 60-degree grid. Example: offset 120 with shootingDirection -1 puts
        // the end angle 660 degrees below the start.
        container.tubeAngleEnd = container.tubeAngle + (540 + rotationOffset) * shootingDirection;
        container.tubeAngleDuration = 2.5f;
        container.tubeAngleRepeatMode = RepeatMode.triggeredOnce;
        container.tubeAngleCurve = EaseInOutQuad;
        container.animationDistance = 100;

        // The door container starts 200 back along z and moves forward 200, matching the spin's
        // 2.5-second duration, curve and animationDistance.
        TubeObject doorContainer = CreateContainer();
        doorContainer.zPosition -= 200;
        doorContainer.zPositionEnd = doorContainer.zPosition + 200;
        doorContainer.zPositionDuration = 2.5f;
        doorContainer.zPositionRepeatMode = RepeatMode.triggeredOnce;
        doorContainer.zPositionCurve = EaseInOutQuad;
        doorContainer.AddChild(container);
        doorContainer.animationDistance = 100;
    }

    /// <summary>
    /// Builds five layers, each a container of nine pillars 40 degrees apart with three ring
    /// segments per pillar. Each container is turned to a random angle, scaled to 0.9 and raised
    /// 2.2.
    /// </summary>
    public static void SpiderwebsLevel()
    {
        tubeAngle = 0;
        int ringLayers = 5;
        int pillarsPerLayer = 9;
        int cracksPerRing = 3;

        float layerThicknessBorder = 0.5f;

        float pillarAngle = 360f / pillarsPerLayer;
        // 20 / cracksPerRing is integer division before the value becomes float, so with 3 cracks
        // this is 6, not 6.67; ring steps sit at inward offsets 0, 6 and 12.
        float ringThickness = 20 / cracksPerRing;

        for (int layer = 0; layer < ringLayers; layer++)
        {
            // Layer gaps shrink by 20 each time: 0, 130, 110, 90, 70.
            z += (layer == 0 ? 0 : 150 - (layer * 20));

            TubeObject container = CreateContainer();
            container.tubeAngle = randomAngle;
            container.xScale = container.yScale = 0.9f;
            container.yPosition = 2.2f;

            for (int p = 0; p < pillarsPerLayer; p++)
            {
                TubeObject pillar = CreateCubePillar(layerThicknessBorder, 25, layerThicknessBorder);
                container.AddChild(pillar);
                pillar.tubeAngle = p * pillarAngle;
                pillar.yPosition = pillar.yScale / 2;

                for (float ringStep = 0; ringStep < cracksPerRing; ringStep++)
                {
                    float ringInward = ringThickness * ringStep;
                    float thisRingOutward = ringInward + layerThicknessBorder;
                    float thisRingInward = ringInward;

                    // Scales what is left after the inward offset by sin(90 - pillarAngle / 2),
                    // which is sin 70 = 0.9397 here. For step 0: (20 - 0 - 0.5) * 0.9397 = 18.32.
                    float botttomOffset = ((20 - ringInward - layerThicknessBorder) * Mathf.Sin((90 - (pillarAngle / 2)) * Mathf.Deg2Rad));

                    // Each segment gets as its first CreateRing argument the same 40 degrees used
                    // as pillar spacing, and it copies its pillar's tubeAngle, so segment p lines
                    // up with pillar p.
                    TubeObject ring = CreateRing(pillarAngle, thisRingOutward, thisRingInward, layerThicknessBorder);
                    ring.tubeAngle = pillar.tubeAngle;
                    // Worked for step 0: -40 + 0.5 + (20 - 0.5 - 18.32) * 2 = -37.14. Step 1 gives
                    // a smaller botttomOffset (12.69) and so a higher position, -25.88.
                    ring.yPosition = -40 + (layerThicknessBorder) + ((20 - layerThicknessBorder - botttomOffset) * 2);
                    container.AddChild(ring);
                }
            }
        }
    }

    /// <summary>
    /// Builds ten full rings spaced 90 apart. Each makes one full turn in a freshly drawn
    /// direction, a little faster than the ring before, from a random animationDistance.
    /// </summary>
    public static void ViciousCyclesLevel()
    {
        float numRings = 10;
        float gapHeight = 4;
        float thickness = 4;
        float height = 11;
        float intraLevelZSpace = 90;

        float timingSkip = 1.5f;

        int rotateDir = randomBool ? 1 : -1;

        // i is a float so that i / (numRings - 1) below is float division, running from 0 to 1.
        for (float i = 0; i < numRings; i++)
        {
            z += (i == 0 ? 0 : intraLevelZSpace);

            // Ring sizes come from height and gapHeight, 9.5 and 5.5, and the ring is then lowered
            // by half of height, 5.5.
            TubeObject ring = CreateRing(360, (height / 2) + gapHeight, (height / 2), thickness);
            ring.yPosition -= (height / 2);
            ring.tubeAngle = tubeAngle;
            ring.tubeAngleEnd = ring.tubeAngle - (360 * rotateDir);
            ring.tubeAngleCurve = EaseInOutQuad;
            // Duration falls linearly from 1.5 for the first ring to 1.5 - 0.375 = 1.125 for the
            // tenth.
            ring.tubeAngleDuration = timingSkip - timingSkip * 0.25f * (i / (numRings - 1));
            // Both bounds are ints, so Unity's int overload gives 0 to 299.
            ring.animationDistance = UnityEngine.Random.Range(0, 300);
            // Drawn after use, so the first ring takes the roll made before the loop and each
            // later ring takes the roll from the previous iteration.
            rotateDir = randomBool ? 1 : -1;
        }

        // Trailing space after the last ring: one ring gap plus 30.
        z += intraLevelZSpace + 30;
    }

    /// <summary>
    /// Builds two runs of ten full rings, with 100 between the runs. The first run is spaced 20
    /// apart and turns once every 4 seconds; the second is spaced 10 apart and turns the other way
    /// every 2 seconds.
    /// </summary>
    public static void CircleTunnelLevel()
    {
        float numRings = 10;
        float gapHeight = 3;
        float thickness = 3;
        float totalHeight = 11;
        float interRingZ = 20;
        float angleStep = 15;

        int rotateDir = randomBool ? 1 : -1;

        for (int i = 0; i < numRings; i++)
        {
            z += (i == 0 ? 0 : interRingZ);
            TubeObject ring = CreateRing(360, (totalHeight / 2) + gapHeight, (totalHeight / 2), thickness);
            ring.yPosition -= (totalHeight / 2);
            // Start angles step by 15 degrees in the run's direction, so ring 9 starts at 135
            // degrees, staggering the same full turn across the run.
            ring.tubeAngle = i * angleStep * rotateDir;
            ring.tubeAngleEnd = ring.tubeAngle - (360 * rotateDir);
            ring.tubeAngleDuration = 4;
        }

        // Flipping the sign makes the second run both stagger and turn the other way.
        rotateDir *= -1;
        z += 100;

        for (int i = 0; i < numRings; i++)
        {
            // interRingZ - 10 halves the spacing to 10 for the second run.
            z += (i == 0 ? 0 : interRingZ - 10);
            TubeObject ring = CreateRing(360, (totalHeight / 2) + gapHeight, (totalHeight / 2), thickness);
            ring.yPosition -= (totalHeight / 2);
            ring.tubeAngle = i * angleStep * rotateDir;
            ring.tubeAngleEnd = ring.tubeAngle - (360 * rotateDir);
            ring.tubeAngleDuration = 2;
        }
    }

    /// <summary>
    /// Builds four rows, 200 apart, of fourteen pillars side by side across the tube. Each pillar
    /// sits in its own container that rocks between -60 and 60 degrees on x. One random angle turns
    /// the whole row.
    /// </summary>
    public static void ShuttersLevel()
    {
        tubeAngle = 0;
        int ringLayers = 4;
        int pillarsPerLayer = 14;

        // The pillars split a 40-wide span evenly: with 14 pillars each slot is about 2.86 wide,
        // and each pillar below fills 70% of it.
        float pillarWidth = 40f / pillarsPerLayer;

        // Kept in a local so every container in every row gets the same easing function.
        System.Func<float, float> outCurve = EaseInOutQuad;

        for (int layer = 0; layer < ringLayers; layer++)
        {
            z += (layer == 0 ? 0 : 200);

            float pillarAngle = randomAngle;

            // Float bounds give a random base from 0 to 300 per row; each pillar adds 16 more, so
            // the row's last pillar is 208 past its first.
            float rizeOffset = UnityEngine.Random.Range(0f, 300f);
            for (int p = 0; p < pillarsPerLayer; p++)
            {
                // The rotation is set on the container, not on the pillar; the pillar is offset 20
                // above the container's origin, and the container is placed at -20.
                TubeObject container = CreateContainer();
                TubeObject pillar = CreateCubePillar(pillarWidth * 0.7f, 40, 0.5f);
                container.AddChild(pillar);
                pillar.shadowType = ShadowType.radial;
                pillar.yPosition = 20;
                container.tubeAngle = pillarAngle;
                container.yPosition = -20;
                // Centres pillar p in slot p: p = 0 gives -20 + 1.43 = -18.57 and p = 13 gives
                // 18.57, symmetric about 0.
                container.xPosition = -20 + (pillarWidth / 2) + (p * pillarWidth);

                container.xRotation = -60;
                container.xRotationEnd = 60;
                container.xRotationDuration = 1.5f;
                container.xRotationRepeatMode = RepeatMode.pingPong;
                container.xRotationCurve = outCurve;
                container.animationDistance = rizeOffset + p * 16;
            }
        }


    }

    /// <summary>
    /// Builds seven layers 90 apart. Each is a looping, spinning ring plus twenty dots that
    /// ping-pong their scale to zero while moving toward y -15. The dots' animationDistance is
    /// staggered and signed by the ring's direction.
    /// </summary>
    public static void WakaWakaWakaLevel()
    {
        RandomizeTubeAngle();
        int layers = 7;
        float ringHeight = 8;
        float ringWidth = 1;
        float ringRadius = 250;
        int dotsPerRing = 20;
        float wakaDotMaxSize = 2.5f;
        float rotationDuration = 3;
        float animOffset = 25;
        System.Func<float, float> outCurve = EaseInOutExpo;

        for (int layer = 0; layer < layers; layer++)
        {
            z += (layer == 0 ? 0 : 90);
            int rotateDir = randomBool ? 1 : -1;

            // Int overload: the shared angle moves on by 60 to 299 degrees each layer.
            tubeAngle += UnityEngine.Random.Range(60, 300);

            TubeObject ring = CreateRing(ringRadius, 20 - 0.001f, 20 - ringHeight / 2, ringWidth);
            ring.shadowType = ShadowType.directional;
            ring.zRotation = 90 * rotateDir;
            ring.yPosition = -20 + (ringHeight / 2);
            // The start offset depends on direction: -61 when turning positive, 142 when negative.
            ring.tubeAngle = tubeAngle + (rotateDir == 1 ? -61 : 142);
            // The arc ping-pongs to 360 every 0.2 seconds while the ring loops one full turn every
            // rotationDuration, 3 seconds.
            ring.arcEnd = 360;
            ring.arcDuration = 0.2f;
            ring.arcRepeatMode = RepeatMode.pingPong;
            ring.tubeAngleEnd = ring.tubeAngle + 360 * rotateDir;
            ring.tubeAngleDuration = rotationDuration;
            ring.tubeAngleRepeatMode = RepeatMode.loop;

            for (int i = 0; i < dotsPerRing; i++)
            {
                TubeObject dot = CreateCylinder(wakaDotMaxSize, ringWidth, wakaDotMaxSize);
                // 360 / (dotsPerRing - 1) is int division, 360 / 19 = 18, so dots sit at 0, 18,
                // ..., 342 degrees past the layer angle.
                dot.tubeAngle = tubeAngle + (360 / (dotsPerRing - 1)) * i;
                dot.xRotation = 90;
                dot.yPosition = -20 + ringHeight * 0.5f;

                float dotScaleEnd = 0;
                // Half the ring's turn time, 1.5 seconds, is used for every scale and y move of
                // the dot.
                float dotScaleDuration = ring.tubeAngleDuration * 0.5f;

                // 280 / dotsPerRing is int 14, so offsets run 25, 11, -3, ... down to 25 - 266 =
                // -241 for dot 19, then take the layer's sign.
                float dotAnimDistance = (animOffset - (280 / dotsPerRing) * i) * rotateDir;


                dot.xScaleEnd = dotScaleEnd;
                dot.xScaleDuration = dotScaleDuration;
                dot.xScaleRepeatMode = RepeatMode.pingPong;
                dot.xScaleCurve = outCurve;

                dot.yScaleEnd = dotScaleEnd;
                dot.yScaleDuration = dotScaleDuration;
                dot.yScaleRepeatMode = RepeatMode.pingPong;
                dot.yScaleCurve = outCurve;

                dot.zScaleEnd = dotScaleEnd;
                dot.zScaleDuration = dotScaleDuration;
                dot.zScaleRepeatMode = RepeatMode.pingPong;
                dot.zScaleCurve = outCurve;

                // Dots start at -20 + 4 = -16 and ping-pong toward -15 on the same duration and
                // curve as the shrink.
                dot.yPositionEnd = -15;
                dot.yPositionDuration = dotScaleDuration;
                dot.yPositionCurve = outCurve;
                dot.yPositionRepeatMode = RepeatMode.pingPong;

                dot.animationDistance = dotAnimDistance;
            }
        }
    }

    /// <summary>
    /// Builds five layers 150 apart, each two 120-degree rings whose zRotation starts 180 apart.
    /// Both loop a full zRotation turn in the same random direction every 6 seconds and loop
    /// yRotation every 3 seconds, one adding 360 and the other subtracting it.
    /// </summary>
    public static void FloatySpinnyFansLevel()
    {
        int numberOfLayers = 5;
        float ringWith = 2;

        float arch = 120;
        float zDuration = 3;
        float yDuration = 6;

        float animDistance = 100;

        for (int layer = 0; layer < numberOfLayers; layer++)
        {
            z += (layer == 0 ? 0 : 150);
            // Int overload: 60 to 299 degrees added per layer.
            tubeAngle += UnityEngine.Random.Range(60, 300);
            int rotateDir = randomBool ? 1 : -1;

            TubeObject ring = CreateRing(arch, ringWith, 0, ringWith);
            // 90 + 60 = 150 here and -90 + 60 = -30 for ring2, so the two arcs start half a turn
            // apart.
            ring.zRotation = 90 + arch / 2;
            ring.yRotationEnd = ring.xRotation + 360;
            // zDuration (3) drives the yRotation here, and yDuration (6) drives the zRotation.
            ring.yRotationDuration = zDuration;
            ring.yRotationRepeatMode = RepeatMode.loop;
            ring.zRotationEnd = ring.zRotation + 360 * rotateDir;
            ring.zRotationRepeatMode = RepeatMode.loop;
            ring.zRotationDuration = yDuration;
            ring.animationDistance = animDistance;

            TubeObject ring2 = CreateRing(arch, ringWith, 0, ringWith);
            ring2.zRotation = -90 + arch / 2;
            ring2.yRotationEnd = ring2.xRotation - 360;
            ring2.yRotationDuration = zDuration;
            ring2.yRotationRepeatMode = RepeatMode.loop;
            ring2.zRotationEnd = ring2.zRotation + 360 * rotateDir;
            ring2.zRotationRepeatMode = RepeatMode.loop;
            ring2.zRotationDuration = yDuration;
            ring2.animationDistance = animDistance;
        }
    }

    /// <summary>
    /// Builds three rings 250 apart. Each shrinks from scale 2 to 1 and slides its x from 13 to 17
    /// and back every second, with a spin chosen by index: one slow move, a quick back-and-forth,
    /// or a single multi-turn spin.
    /// </summary>
    public static void HoleInOneLevel()
    {
        int ringCount = 3;



        float xMax = 20;


        for (int i = 0; i < ringCount; i++)
        {
            z += (i == 0 ? 0 : 250);

            TubeObject ring = CreateRing(360, xMax - 4, xMax - 40, 10);
            // zScale stays at 2; only x and y scale ping-pong down to 1.
            ring.xScale = ring.yScale = 2;
            ring.zScale = 2;

            ring.xScaleEnd = ring.yScaleEnd = 1;

            // xMax - 7 = 13 to xMax - 3 = 17.
            ring.xPosition = xMax - 7;
            ring.xPositionEnd = xMax - 3;

            // Chained assignment gives x position and x and y scale the same 1-second duration,
            // ping-pong mode and curve, so they move together.
            ring.xPositionDuration = ring.xScaleDuration = ring.yScaleDuration = 1;
            ring.xPositionRepeatMode = ring.xScaleRepeatMode = ring.yScaleRepeatMode = RepeatMode.pingPong;

            ring.xPositionCurve = ring.xScaleCurve = ring.yScaleCurve = EaseInOutQuad;

            RandomizeTubeAngle();
            int rotationSign = randomBool ? -1 : 1;

            switch (i)
            {
                case 0:
                    // Ring 0 makes one move by randomRotation over 5 to 10 seconds; its repeat
                    // mode and curve are left as created.
                    ring.tubeAngleEnd = ring.tubeAngle + randomRotation;
                    ring.tubeAngleDuration = (UnityEngine.Random.Range(5f, 10f));
                    break;
                case 1:
                    // Ring 1 swings 45 to 90 degrees in the drawn sign and back, once a second.
                    ring.tubeAngleEnd = ring.tubeAngle + (UnityEngine.Random.Range(45f, 90f) * rotationSign);
                    ring.tubeAngleDuration = 1;
                    ring.tubeAngleCurve = EaseInOutSin;
                    ring.tubeAngleRepeatMode = RepeatMode.pingPong;
                    break;
                case 2:
                    // Ring 2 makes a single turn of 540 to 720 degrees, 1.5 to 2 full turns,
                    // easing out over 2 seconds.
                    ring.tubeAngleEnd = ring.tubeAngle + (UnityEngine.Random.Range(540f, 720f) * rotationSign);
                    ring.tubeAngleDuration = 2;
                    ring.tubeAngleCurve = EaseOutQuad;
                    ring.tubeAngleRepeatMode = RepeatMode.triggeredOnce;
                    ring.animationDistance = 200;
                    break;

            }
        }
    }

    /// <summary>
    /// Builds three containers, each holding a spinning pillar and a ring, spaced 200 plus
    /// intraLevelZSpacingIncrement. Each container moves by randomRotation over 7 to 10 seconds.
    /// </summary>
    public static void HoleInOneWindmillLevel()
    {
        int ringCount = 3;

        tubeAngle = 0;

        for (int i = 0; i < ringCount; i++)
        {
            z += (i == 0 ? 0 : 200 + intraLevelZSpacingIncrement);

            TubeObject container = CreateContainer();

            TubeObject pillar = CreateCylinderPillar(2, 20, 2);
            container.AddChild(pillar);
            TubeObject ring = CreateRing(360, 9, -12, 2);
            container.AddChild(ring);

            pillar.yPosition += pillar.yScale / 2;
            pillar.zRotation = 45;
            pillar.zRotationEnd = pillar.zRotation + randomRotation;
            pillar.zRotationDuration = 2.5f;
            // Every pillar but the last loops its spin; the last ping-pongs instead, eased, over
            // 2.5 + 0.5 = 3 seconds.
            if (i < ringCount - 1)
            {
                pillar.zRotationRepeatMode = RepeatMode.loop;
            }
            else
            {
                pillar.zRotationRepeatMode = RepeatMode.pingPong;
                pillar.zRotationCurve = EaseInOutQuad;
                pillar.zRotationDuration += 0.5f;
            }
            // Int overload: 0 to 999, drawn per pillar, so each pillar gets its own
            // animationDistance.
            pillar.animationDistance = UnityEngine.Random.Range(0, 1000);

            ring.shadowType = ShadowType.none;
            ring.yPosition = 10.25f;

            container.tubeAngleEnd = ring.tubeAngle + randomRotation;
            container.tubeAngleDuration = UnityEngine.Random.Range(7f, 10f);
        }
    }

    /// <summary>
    /// Builds five containers of twenty bars across the tube. Each bar's length is fitted to a
    /// circle of radius 20 and bounces up and down, staggered by bar. Each container also swings 90
    /// to 180 degrees and back every 3 seconds.
    /// </summary>
    public static void EqualizerLevel()
    {
        int rings = 5;

        int barsPerRing = 20;

        float barWidth = 0.75f;
        // Twenty bars of 0.75 take 15 of the 40 width, leaving 25 split into 21 gaps of about
        // 1.19.
        float barGap = (40 - barsPerRing * barWidth) / (barsPerRing + 1);

        for (int i = 0; i < rings; i++)
        {
            z += (i == 0 ? 0 : 150 + intraLevelZSpacingIncrement);

            float animDistance = UnityEngine.Random.Range(0, 300);

            int direction = randomBool ? 1 : -1;

            RandomizeTubeAngle();
            TubeObject container = CreateContainer();
            container.tubeAngleEnd = container.tubeAngle + UnityEngine.Random.Range(90f, 180f) * (randomBool ? 1 : -1);
            container.tubeAngleDuration = 3;
            container.tubeAngleRepeatMode = RepeatMode.pingPong;
            container.tubeAngleCurve = EaseInOutSin;

            for (int b = 0; b < barsPerRing; b++)
            {
                // Bar b sits after b + 1 gaps and b bar widths: b = 0 gives -18.44 and b = 19
                // gives 18.44.
                float barX = -20 + (b + 1) * barGap + barWidth / 2 + b * barWidth;
                // 2 * sqrt(400 - x * x) is the chord of a radius-20 circle at x: about 15.5 for
                // the outer bars and about 39.95 near the centre, at x = -0.97.
                float barHeight = 2 * Mathf.Sqrt(400 - (Mathf.Abs(barX)) * (Mathf.Abs(barX)));

                TubeObject bar = CreateCylinderPillar(barWidth, barHeight, barWidth);
                bar.xPosition = barX;
                bar.yPositionEnd = barHeight * 0.75f;
                // barsPerRing / 12 is int division, 20 / 12 = 1, so each bounce takes 1 second.
                bar.yPositionDuration = barsPerRing / 12;
                bar.yPositionRepeatMode = RepeatMode.pingPong;
                bar.yPositionCurve = EaseInQuad;
                // Each bar is 20 past the one before, from a per-ring base of 0 to 299, and
                // direction flips the sign of all of it; this sign is drawn separately from the
                // container's swing sign.
                bar.animationDistance = (b * 20 + animDistance) * direction;

                container.AddChild(bar);
            }
        }
    }

    /// <summary>
    /// Builds three stations, each a half ring that drops from y 7 to -20 in a quarter second. The
    /// ring sits inside an arm container that moves up 27, and a ball container turns the whole
    /// set. The last station's ball container turns exactly two full turns inside a further
    /// container that turns half a turn the other way.
    /// </summary>
    public static void GuillotineLevel()
    {
        int ringCount = 3;

        int barCount = 7;

        for (int i = 0; i < ringCount; i++)
        {
            // The first station sits 100 past the cursor; later ones are 300 plus
            // intraLevelZSpacingIncrement apart.
            z += (i == 0 ? 100 : 300 + intraLevelZSpacingIncrement);

            tubeAngle = 0;
            TubeObject mainRing = CreateRing(180, 16, 0, 1);
            mainRing.xScale = mainRing.yScale = 2;
            // barCount, 7, also serves as the start height of the drop.
            mainRing.yPosition = barCount;
            mainRing.yPositionEnd = -20;
            mainRing.yPositionDuration = 0.25f;
            mainRing.yPositionRepeatMode = RepeatMode.triggeredOnce;
            mainRing.yPositionCurve = EaseInExpo;
            mainRing.animationDistance = 35;
            mainRing.shadowType = ShadowType.none;

            TubeObject armContainer = CreateContainer();
            armContainer.AddChild(mainRing);
            // barCount - mainRing.yPositionEnd = 7 - (-20) = 27.
            armContainer.yPositionEnd = barCount - mainRing.yPositionEnd;
            armContainer.yPositionDuration = 0.35f;
            armContainer.yPositionRepeatMode = RepeatMode.triggeredOnce;
            armContainer.yPositionCurve = EaseInOutExpo;
            armContainer.animationDistance = 10;

            TubeObject ballContainer = CreateContainer();
            ballContainer.AddChild(armContainer);
            ballContainer.tubeAngle = randomAngle;


            if (i == ringCount - 1)
            {
                int leftRight = randomBool ? 1 : -1;

                // Replaces the random angle set above with the ring's own angle before the turn is
                // computed from it.
                ballContainer.tubeAngle = mainRing.tubeAngle;
                ballContainer.tubeAngleEnd = mainRing.tubeAngle + 360 * 2 * leftRight;
                // 2 * 1.5 + 0.75 = 3.75 seconds for the 720-degree turn.
                ballContainer.tubeAngleDuration = 2 * 1.5f + 0.75f;
                ballContainer.tubeAngleCurve = EaseInOutSin;
                ballContainer.tubeAngleRepeatMode = RepeatMode.triggeredOnce;
                ballContainer.animationDistance = 500;

                TubeObject leftRightNudgeRotator = CreateContainer();
                leftRightNudgeRotator.AddChild(ballContainer);
                // Half a turn opposite to leftRight over 1.25 seconds, with animationDistance 150
                // against the ball container's 500.
                leftRightNudgeRotator.tubeAngleEnd = ballContainer.tubeAngle - 180 * leftRight;
                leftRightNudgeRotator.tubeAngleDuration = 1.25f;
                leftRightNudgeRotator.tubeAngleCurve = EaseInOutSin;
                leftRightNudgeRotator.tubeAngleRepeatMode = RepeatMode.triggeredOnce;
                leftRightNudgeRotator.animationDistance = 150;

            }
            else
            {
                // Int overload: 360 to 719 degrees in a random sign, once, over 4 seconds.
                ballContainer.tubeAngleEnd = ballContainer.tubeAngle + UnityEngine.Random.Range(360, 720) * (randomBool ? 1 : -1);
                ballContainer.tubeAngleDuration = 4;
                ballContainer.tubeAngleRepeatMode = RepeatMode.triggeredOnce;
                ballContainer.animationDistance = 500;

            }
        }
    }

    /// <summary>
    /// Builds five layers of five half rings around the tube. Each ring flips its xRotation from 90
    /// to -90 and back every 2.5 seconds, with the timing set per layer: all alike, a forward or
    /// backward sweep, or random.
    /// </summary>
    public static void WobbleRingsLevel()
    {
        int layers = 5;
        int ringsPerLayer = 5;

        // Law of cosines for two points 72 degrees apart on a radius-20 circle: sqrt(800 - 800 *
        // cos 72) = 23.51, times 0.99 = 23.28, slightly less than that chord.
        float pillarWidth = Mathf.Sqrt(800 - (800 * Mathf.Cos(360f / ringsPerLayer * Mathf.Deg2Rad))) * 0.99f;

        float animDistanceOffset = 0;

        RandomizeTubeAngle();

        for (int layer = 0; layer < layers; layer++)
        {
            z += (layer == 0 ? 0 : 100 + intraLevelZSpacingIncrement);
            int rizeDirection = (layer % 2 == 0 ? 1 : -1);

            // 180 / ringsPerLayer is int 36, so each layer is turned a further 36 degrees, half
            // the 72-degree spacing within a layer.
            tubeAngle += 180 / ringsPerLayer;

            for (int i = 0; i < ringsPerLayer; i++)
            {
                TubeObject ring = CreateRing(180, 4, 0, 1);
                ring.shadowType = ShadowType.directional;
                ring.xScale = pillarWidth / 40;
                ring.yScale = pillarWidth / 40;
                ring.yPosition = -20;
                // i * 360 / ringsPerLayer evaluates left to right in int, giving 0, 72, 144, 216,
                // 288.
                ring.tubeAngle = tubeAngle + i * 360 / ringsPerLayer;

                ring.xRotation = 90;
                ring.xRotationEnd = -90;
                ring.xRotationDuration = 2.5f;
                ring.xRotationRepeatMode = RepeatMode.pingPong;

                // Layer 0 gives every ring 180 and layer 1 gives every ring 0, so those layers
                // flip in unison. Layers 2 and 3 step by 36 per ring forward or backward, and
                // layer 4 draws an int from -10000 to 9999 per ring.
                if (layer == 0)
                {
                    animDistanceOffset = 180;
                }
                else if (layer == 1)
                {
                    animDistanceOffset = 0;
                }
                else if (layer == 2)
                {
                    animDistanceOffset = i * (180 / ringsPerLayer);
                }
                else if (layer == 3)
                {
                    animDistanceOffset = -i * (180 / ringsPerLayer);
                }
                else
                {
                    animDistanceOffset = UnityEngine.Random.Range(-10000, 10000);
                }

                // rizeDirection alternates +1 and -1 by layer parity, so layer 3's backward sweep
                // -i * 36 becomes positive.
                ring.animationDistance = animDistanceOffset * rizeDirection;
            }
        }
    }

    /// <summary>
    /// Builds three slowly looping containers, each a grid of three vertical and three horizontal
    /// ribs. The outer ribs slide back and forth, and the middle rib of each set is replaced by two
    /// 22-long stubs at -tubeRadius and +tubeRadius.
    /// </summary>
    public static void CrosshatchLevel()
    {
        int ringCount = 3;

        float ribCount = 3;
        float stepWidth = 1.4f;

        // (40 - 3 * 1.4) / 4 = 8.95.
        float insideStepGap = (40 - ribCount * stepWidth) / (ribCount + 1);

        for (int i = 0; i < ringCount; i++)
        {
            z += (i == 0 ? 0 : 200 + intraLevelZSpacingIncrement);

            float ribGap = 2;
            // ribGap * 100 is float, so the float overload gives 0 to 200. Every rib in one
            // container shares this value.
            float animationDistanceOffset = UnityEngine.Random.Range(0, ribGap * 100);

            RandomizeTubeAngle();
            TubeObject container = CreateContainer();
            container.tubeAngleEnd = container.tubeAngle + randomRotation;
            container.tubeAngleDuration = 15;
            container.tubeAngleRepeatMode = RepeatMode.loop;
            tubeAngle = 0;

            // ribCount is a float; 3 % 2 is 1, so notchRib becomes (int)1.5 = 1, the middle rib.
            // An even count would leave it at -1, and no rib would be replaced.
            int notchRib = -1;
            if (ribCount % 2 == 1)
            {
                notchRib = (int)(ribCount / 2);
            }

            for (int r = 0; r < ribCount; r++)
            {
                if (r == notchRib)
                {
                    TubeObject ribA = CreateCubePillar(stepWidth, 22, stepWidth);
                    // tubeRadius here is the class member, not the 55 local in
                    // RussianRouletteLevel; the stub is offset from it by half its own yScale.
                    ribA.yPosition = -tubeRadius + ribA.yScale / 2;
                    container.AddChild(ribA);

                    ribA = CreateCubePillar(stepWidth, 22, stepWidth);
                    ribA.yPosition = tubeRadius - ribA.yScale / 2;
                    container.AddChild(ribA);

                    continue;
                }

                TubeObject rib = CreateCubePillar(stepWidth, 40, stepWidth);
                // r = 0 gives -20 + 8.95 + 0.7 - 1.4 = -11.75, and r = 2 gives 11.75.
                rib.xPosition = -20 + insideStepGap + stepWidth / 2 + r * (stepWidth + insideStepGap) + (r - 1) * stepWidth;
                // Ends at -1.4 for r = 0 and 1.4 for r = 2, ping-ponging over ribGap, 2 seconds.
                rib.xPositionEnd = stepWidth * (r - 1);
                rib.xPositionDuration = ribGap;
                rib.xPositionRepeatMode = RepeatMode.pingPong;
                rib.xPositionCurve = EaseInOutQuad;
                rib.animationDistance = animationDistanceOffset;

                container.AddChild(rib);
            }

            // Same layout turned 90 degrees on z: here the stubs are placed on x and the sliding
            // ribs move on y.
            for (int r = 0; r < ribCount; r++)
            {
                if (r == notchRib)
                {
                    TubeObject ribA = CreateCubePillar(stepWidth, 22, stepWidth);
                    ribA.zRotation = 90;
                    ribA.xPosition = -tubeRadius + ribA.yScale / 2;
                    container.AddChild(ribA);

                    ribA = CreateCubePillar(stepWidth, 22, stepWidth);
                    ribA.zRotation = 90;
                    ribA.xPosition = tubeRadius - ribA.yScale / 2;
                    container.AddChild(ribA);

                    continue;
                }

                TubeObject rib = CreateCubePillar(stepWidth, 40, stepWidth);
                rib.zRotation = 90;
                rib.yPosition = -20 + insideStepGap + stepWidth / 2 + r * (stepWidth + insideStepGap) + (r - 1) * stepWidth;
                rib.yPositionEnd = stepWidth * (r - 1);
                rib.yPositionDuration = ribGap;
                rib.yPositionRepeatMode = RepeatMode.pingPong;
                rib.yPositionCurve = EaseInOutQuad;
                rib.animationDistance = animationDistanceOffset;

                container.AddChild(rib);
            }
        }
    }

    /// <summary>
    /// Builds five large fans 150 plus intraLevelZSpacingIncrement apart, each at a fresh random
    /// angle. Each fan is scaled 2.75 across and 1.25 deep, raised by 4, and tilted 45 degrees
    /// either way about y.
    /// </summary>
    public static void TiltedGearsLevel()
    {
        int gearLayers = 5;

        for (int i = 0; i < gearLayers; i++)
        {
            z += i == 0 ? 0 : 150 + intraLevelZSpacingIncrement;

            RandomizeTubeAngle();

            // Range(7, 10) is the int overload: 7 to 9.
            TubeObject gear = CreateBigFan(7, UnityEngine.Random.Range(7, 10), randomBool);
            gear.xScale = 2.75f;
            gear.yScale = 2.75f;
            gear.zScale = 1.25f;
            gear.yPosition = 4;
            gear.yRotation = 45 * (randomBool ? 1 : -1);
        }
    }

    /// <summary>
    /// Builds four layers of 80 sphere pairs placed across x. Each pair moves in opposite y and z
    /// ping-pongs bounded by the circle's chord at that x, and every sphere loops a full tube turn
    /// in 6 seconds. animationDistance is staggered by 4 per column.
    /// </summary>
    public static void SeaMonsterLevel()
    {
        int layers = 4;
        float sphereRad = 2;
        int spheresPerLayer = 80;
        // 80 spheres of 2 need 160, more than 40, so this is negative: (40 - 160) / 79 = -1.52,
        // making the step between columns 2 - 1.52 = 0.48.
        float intraSphereDistance = (40 - (spheresPerLayer * sphereRad)) / (spheresPerLayer - 1);

        int rotationSpeed = 2;
        int negativePOV = 4;

        int maxPlacementTime = 6;
        for (int layer = 0; layer < layers; layer++)
        {
            z += (layer == 0 ? 0 : 90);

            RandomizeTubeAngle();
            int isRotationPositive = randomBool ? 1 : -1;
            int sRotationPositive = randomBool ? 1 : -1;

            for (int sphereCount = 0; sphereCount < spheresPerLayer; sphereCount++)
            {
                TubeObject sphere = CreateSphere(sphereRad);

                // Column 0 sits at -19 and column 79 at about 18.97.
                sphere.xPosition = (-20 + sphereRad / 2 + ((intraSphereDistance + sphereRad) * sphereCount));

                // Chord of a radius-20 circle at x: at x = -19 this is 2 * sqrt(39) = 12.49, so
                // that sphere swings between y 6.24 and -6.24.
                float wMax = (2 * Mathf.Sqrt(400 - (Mathf.Abs(sphere.xPosition)) * (Mathf.Abs(sphere.xPosition))));

                sphere.yPosition = (wMax / 2 * isRotationPositive);
                sphere.yPositionEnd = -(wMax / 2 * isRotationPositive);
                sphere.yPositionDuration = rotationSpeed;
                sphere.yPositionRepeatMode = RepeatMode.pingPong;

                sphere.yPositionCurve = EaseInOutSin;

                // Keeps the created zPosition so the z swing is centred on it.
                float zOffset = sphere.zPosition;
                sphere.zPosition = zOffset + (wMax / 2 * isRotationPositive);
                sphere.zPositionEnd = zOffset - (wMax / 2 * isRotationPositive);
                // negativePOV, 4 seconds, is the z period, while y uses rotationSpeed, 2 seconds,
                // so z runs at half the y rate.
                sphere.zPositionDuration = negativePOV;
                sphere.zPositionRepeatMode = RepeatMode.pingPong;

                sphere.zPositionCurve = EaseInOutSin;

                sphere.tubeAngleEnd = sphere.tubeAngle + 360 * sRotationPositive;
                sphere.tubeAngleDuration = maxPlacementTime;
                sphere.tubeAngleRepeatMode = RepeatMode.loop;
                // spheresPerLayer / 2 is 40, so columns run from -160 to 156 in steps of 4, with
                // the sign set by isRotationPositive.
                sphere.animationDistance = (sphereCount - spheresPerLayer / 2) * 4 * isRotationPositive;


                // The partner sphere uses the same x and chord but the opposite start and end in
                // both y and z.
                TubeObject nsphere = CreateSphere(sphereRad);

                nsphere.xPosition = (-20 + sphereRad / 2 + ((intraSphereDistance + sphereRad) * sphereCount));

                nsphere.yPosition = -(wMax / 2 * isRotationPositive);
                nsphere.yPositionEnd = (wMax / 2 * isRotationPositive);
                nsphere.yPositionDuration = rotationSpeed;
                nsphere.yPositionRepeatMode = RepeatMode.pingPong;

                nsphere.yPositionCurve = EaseInOutSin;

                zOffset = nsphere.zPosition;
                nsphere.zPosition = zOffset - (wMax / 2 * isRotationPositive);
                nsphere.zPositionEnd = zOffset + (wMax / 2 * isRotationPositive);
                nsphere.zPositionDuration = negativePOV;
                nsphere.zPositionRepeatMode = RepeatMode.pingPong;

                nsphere.zPositionCurve = EaseInOutSin;

                nsphere.tubeAngleEnd = nsphere.tubeAngle + 360 * sRotationPositive;
                nsphere.tubeAngleDuration = maxPlacementTime;
                nsphere.tubeAngleRepeatMode = RepeatMode.loop;
                nsphere.animationDistance = (sphereCount - spheresPerLayer / 2) * 4 * isRotationPositive;
            }
        }
    }

    /// <summary>
    /// Builds seven layers, each two spheres that swing between mirrored angles inside a container
    /// that loops a full turn every 4 seconds.
    /// </summary>
    public static void BaodingBallsLevel()
    {
        int numberOfLayers = 7;
        float spheresWidth = 18;
        float angle = 50;

        float spheresSpeed = 1;
        float containerSpeed = 4;

        System.Func<float, float> outCurve = EaseInOutSin;

        for (int i = 0; i < numberOfLayers; i++)
        {
            z += (i == 0 ? 0 : 100 + intraLevelZSpacingIncrement);
            float angleOffset = randomAngle;

            TubeObject sphere1 = CreateSphere(spheresWidth);
            // 20 - 9 = 11.
            sphere1.yPosition = 20 - (spheresWidth / 2);
            sphere1.tubeAngle = angle + angleOffset;
            // Swings from 50 to 130 degrees past the layer offset; sphere2 swings from -50 to
            // -130, a mirror about that offset, on the same 1-second ping-pong.
            sphere1.tubeAngleEnd = 180 - angle + angleOffset;
            sphere1.tubeAngleDuration = spheresSpeed;
            sphere1.tubeAngleRepeatMode = RepeatMode.pingPong;
            sphere1.tubeAngleCurve = outCurve;

            TubeObject sphere2 = CreateSphere(spheresWidth);
            sphere2.yPosition = 20 - (spheresWidth / 2);
            sphere2.tubeAngle = -angle + angleOffset;
            sphere2.tubeAngleEnd = -180 + angle + angleOffset;
            sphere2.tubeAngleDuration = spheresSpeed;
            sphere2.tubeAngleRepeatMode = RepeatMode.pingPong;
            sphere2.tubeAngleCurve = outCurve;

            TubeObject baseCointainer = CreateContainer();
            baseCointainer.tubeAngleEnd = baseCointainer.tubeAngle + 360;
            baseCointainer.tubeAngleDuration = containerSpeed;
            baseCointainer.tubeAngleRepeatMode = RepeatMode.loop;
            baseCointainer.AddChild(sphere1);
            baseCointainer.AddChild(sphere2);
        }
    }

    /// <summary>
    /// Builds five layers of pyramid rows. Each row has up to eight x slots and skips two
    /// neighbouring ones. Each pyramid is turned 180 about z and falls once from above to below in
    /// 0.5 seconds.
    /// </summary>
    public static void SurpriseVolleyLevel()
    {
        int numberOfLayers = 5;

        float pillarConstParam = 2.5f;
        float pillarScale = 6;
        float minPlacementTime = 0.5f;

        float minPillarSpawnDistance = 30;
        int pillarMaxDensity = 50;
        int shootCountScale = 3;
        int pillarsPerRing = 9;

        // (40 - 2.5 * 9) / 8 = 2.1875, with varRange 0.729 as the jitter limit.
        float restOfRing = (40 - pillarConstParam * pillarsPerRing) / (pillarsPerRing - 1);
        float varRange = restOfRing / 3;

        for (int i = 0; i < numberOfLayers; i++)
        {
            RandomizeTubeAngle();
            // Int overload: 0 to 7. The gap covers hole and hole + 1, but slots stop at 7, so hole
            // 7 removes only one slot.
            int hole = UnityEngine.Random.Range(0, pillarsPerRing - 1);
            // 50, 47, 44, 41 and 38 rows across the five layers.
            int pillarCount = pillarMaxDensity - (i * shootCountScale);
            for (int count = 0; count < pillarCount; count++)
            {
                float zOffset = (restOfRing + pillarConstParam) * count;
                // Starts at 3.4375 for row 0 and adds 4.6875 per row.
                float animationDistance = restOfRing + pillarConstParam / 2 + zOffset;

                for (int p = 0; p < pillarsPerRing - 1; p++)
                {
                    if (p == hole || p == hole + 1)
                    {
                        continue;
                    }

                    // Drawn once and added to both zPosition and animationDistance, so the
                    // pyramid's z and its animationDistance shift together.
                    float zOffsetVar = UnityEngine.Random.Range(-varRange, varRange);
                    TubeObject pillar = CreatePyramid(pillarConstParam, pillarScale, pillarConstParam);

                    pillar.zRotation = 180;
                    pillar.yRotation = randomAngle;
                    // Slot centres run from p = 0 at -15 - 1.25 = -16.25 to p = 7 at about 16.56,
                    // plus an x jitter within ±0.729.
                    pillar.xPosition = -minPillarSpawnDistance / 2 - pillarConstParam / 2 + (restOfRing + pillarConstParam) * p + UnityEngine.Random.Range(-varRange, +varRange);
                    // Starts at 20 + 3 = 23 and falls to -20 - 6 = -26.
                    pillar.yPosition = 20 + pillarScale / 2;
                    pillar.zPosition += animationDistance + zOffsetVar;
                    pillar.yPositionEnd = -20 - pillarScale;
                    pillar.yPositionDuration = minPlacementTime;
                    pillar.yPositionRepeatMode = RepeatMode.triggeredOnce;
                    pillar.yPositionCurve = EaseInQuad;
                    // On top of the shared offset, each later row adds 3 and each pyramid up to ±5
                    // more.
                    pillar.animationDistance = 25 + (animationDistance + zOffsetVar) + (count * 3) + UnityEngine.Random.Range(-5f, 5f);
                }

            }
            // The cursor moves only after the layer, by 75% of the span of its rows: for 50 rows,
            // (3.4375 + 234.375) * 0.75 = 178.36.
            z += (restOfRing + pillarConstParam / 2 + ((restOfRing + pillarConstParam)) * pillarCount) * 0.75f;
        }
    }

    /// <summary>
    /// Builds five layers, each a random-angle container holding a pair of hoops with a main hoop
    /// between them. All three widen their arc from 120 to 220. The pair swings 100 degrees one way
    /// while the main hoop swings 100 the other, and from the second layer on the whole container
    /// loops.
    /// </summary>
    public static void FalseOpeningLevel()
    {
        int numberOfLayers = 5;

        float pillarWidth = 2;

        float pillarLowHeight = 5;
        float pillarHighHeight = 5;

        float arc = 120;


        float animationSpeed = 1.5f;

        tubeAngle = 0;

        for (int layer = 0; layer < numberOfLayers; layer++)
        {
            z += (layer == 0 ? 0 : 125 + intraLevelZSpacingIncrement);

            TubeObject container = CreateContainer();
            container.tubeAngle = randomAngle;

            TubeObject dualRings = CreateContainer();

            TubeObject lowerHoop = CreateRing(arc, pillarWidth, 0, pillarLowHeight);
            TubeObject highHoop = CreateRing(arc, pillarWidth, 0, pillarHighHeight);

            dualRings.AddChild(lowerHoop);
            dualRings.AddChild(highHoop);

            container.AddChild(dualRings);

            // pillarLowHeight + pillarHighHeight + 2 = 12 along z past the lower hoop; the main
            // hoop is later placed at 6, midway.
            highHoop.zPosition += pillarLowHeight + pillarHighHeight + 2;

            lowerHoop.arcEnd = 220;
            lowerHoop.arcDuration = animationSpeed;
            lowerHoop.arcRepeatMode = RepeatMode.pingPong;
            lowerHoop.arcCurve = EaseInOutQuad;

            highHoop.arcEnd = 220;
            highHoop.arcDuration = animationSpeed;
            highHoop.arcRepeatMode = RepeatMode.pingPong;
            highHoop.arcCurve = EaseInOutQuad;

            dualRings.tubeAngleEnd = dualRings.tubeAngle - 100;
            dualRings.tubeAngleDuration = animationSpeed;
            dualRings.tubeAngleRepeatMode = RepeatMode.pingPong;
            dualRings.tubeAngleCurve = EaseInOutQuad;
            // The pair's animationDistance runs from 110 down to 70 by layer; the main hoop's runs
            // from 140 down to 120.
            dualRings.animationDistance = 110 - layer * 10;


            TubeObject mainRing = CreateRing(arc, pillarWidth, 0, pillarHighHeight);
            mainRing.tubeAngle += 90;

            mainRing.arcEnd = 220;
            mainRing.arcDuration = animationSpeed;
            // The main hoop widens once with EaseInOutExpo, while the pair ping-pong with
            // EaseInOutQuad.
            mainRing.arcRepeatMode = RepeatMode.triggeredOnce;
            mainRing.arcCurve = EaseInOutExpo;

            mainRing.tubeAngleEnd = mainRing.tubeAngle + 100;
            mainRing.tubeAngleDuration = animationSpeed;
            mainRing.tubeAngleRepeatMode = RepeatMode.pingPong;
            mainRing.tubeAngleCurve = EaseInOutExpo;
            mainRing.animationDistance = 140 - layer * 5;

            container.AddChild(mainRing);

            mainRing.zPosition += pillarHighHeight + 1;

            // Layer 0's container keeps its angle; later ones loop by randomRotation every 4
            // seconds.
            if (layer > 0)
            {
                container.tubeAngleEnd = container.tubeAngle + randomRotation;
                container.tubeAngleDuration = 4;
                container.tubeAngleRepeatMode = RepeatMode.loop;
                container.animationDistance = 0;
            }
        }
    }

    /// <summary>
    /// Builds ten layers of nine short cylinders 40 degrees apart, each growing once to yScale 12
    /// in 0.2 seconds. Layers draw closer together along z, and each is turned by a layer-scaled
    /// 137.5 degrees.
    /// </summary>
    public static void PachinkoLevel()
    {
        int layers = 10;
        float intraLayer = 50 + intraLevelZSpacingIncrement / 2;
        int pachWinkoPerLayer = 9;
        float pachWinkoThickness = 2;
        float pachWinkoRadius = 1;
        float pachWinkoScale = 12;

        // 360 / 9 is int 40.
        float pachWinkoOffset = 360 / pachWinkoPerLayer;

        for (int layer = 0; layer < layers; layer++)
        {
            // Used before it shrinks, so gaps run 48, 46, ..., 32, each plus half of
            // intraLevelZSpacingIncrement.
            z += layer == 0 ? 0 : intraLayer;
            // The sign is drawn anew per layer and multiplied by the layer index, so layer 3
            // starts at 412.5 or -412.5; angles do not build on the previous layer's.
            float laverOffset = 137.5f * (randomBool ? -1 : 1);
            intraLayer -= 2;

            for (int i = 0; i < pachWinkoPerLayer; i++)
            {
                TubeObject pachWinko = CreateCylinder(pachWinkoThickness, pachWinkoRadius, pachWinkoThickness);
                pachWinko.tubeAngle = laverOffset * layer + i * pachWinkoOffset;
                // -20 + 6 = -14.
                pachWinko.yPosition = -20 + pachWinkoScale / 2;
                pachWinko.yScaleEnd = pachWinkoScale;
                pachWinko.yScaleDuration = 0.2f;
                pachWinko.yScaleRepeatMode = RepeatMode.triggeredOnce;
                pachWinko.yScaleCurve = EaseOutQuad;
                pachWinko.animationDistance = 100;
            }
        }
    }

    public static void RainStickLevel()
    {
        int segments = 35;
        // Sticks are 14 plus a quarter of intraLevelZSpacingIncrement apart.
        float segmentLength = 14 + intraLevelZSpacingIncrement / 4;
        float maxVariation = 25;
        float centerOffset = 0;
        float pillarWidth = 1;
        float pillarScale = 40;

        for (int i = 0; i < segments; i++)
        {
            z += i == 0 ? 0 : segmentLength;

            TubeObject segmentContainer = CreateContainer();

            // Float overload: 25 to 335. Added to or subtracted from the previous angle, the step
            // taken modulo 360 stays between 25 and 335, so no stick lands within 25 degrees of
            // the one before.
            float setVariation = UnityEngine.Random.Range(maxVariation, 360 - maxVariation);
            segmentContainer.tubeAngle = centerOffset + setVariation * (randomBool ? -1 : 1);
            // Carries the angle forward, so each stick's angle depends on the previous stick, not
            // on the shared tubeAngle.
            centerOffset = segmentContainer.tubeAngle;
            // tubeRadius is the class member here, as this method declares no local of that name.
            segmentContainer.yPosition = -tubeRadius;
            segmentContainer.zRotation = 15 * (randomBool ? -1 : 1);

            TubeObject segmentStick = CreateCubePillar(pillarWidth, pillarScale, pillarWidth);
            segmentContainer.AddChild(segmentStick);
            segmentStick.tubeAngle = 0;
            // Rises from -0.55 * 40 = -22 to 0.49 * 40 = 19.6 in 0.2 seconds, once.
            segmentStick.yPosition = -(pillarScale * 0.55f);
            segmentStick.yPositionEnd = pillarScale * 0.49f;
            segmentStick.yPositionDuration = 0.2f;
            segmentStick.yPositionCurve = EaseOutQuad;
            segmentStick.yPositionRepeatMode = RepeatMode.triggeredOnce;
            // Int overload: 90 to 109.
            segmentStick.animationDistance = UnityEngine.Random.Range(90, 110);
        }


    }

    /// <summary>
    /// Builds four groups of five outer rings joined by three bends. Each bend turns the shared
    /// angle 60, lays five inner rings, then turns 60 more in the same direction.
    /// </summary>
    public static void MazeLevel()
    {

        float height = 2;
        float outerRadius = 320;
        float innerRadius = 200;
        // This local shadows the shared z field, so it is the per-ring step of 12, and Levels.z
        // below is the shared cursor.
        float z = 12;

        int ringsPerGroup = 5;
        int straightRingsPerGroup = 5;

        int numGroups = 4;


        // (320 - 200) / 2 = 60.
        float turningOffset = (outerRadius - innerRadius) / 2;

        // 35 rings in total, advancing the shared cursor by 35 * 12 = 420.
        for (int g = 0; g < numGroups; g++)
        {
            for (int i = 0; i < ringsPerGroup; i++)
            {
                CreateRing(outerRadius, height, 0, z);
                Levels.z += z;
            }

            // The last group has no bend after it, so there are three bends for four groups.
            if (g < numGroups - 1)
            {
                float turningDirection = turningOffset * (randomBool ? -1 : 1);
                // Only the shared tubeAngle changes between CreateRing calls here; no angle is set
                // on the rings themselves.
                tubeAngle += turningDirection;
                for (int i = 0; i < straightRingsPerGroup; i++)
                {
                    CreateRing(innerRadius, height, 0, z);
                    Levels.z += z;
                }
                // The same signed step again, so each bend turns 120 in total, split around the
                // inner rings.
                tubeAngle += turningDirection;
            }
        }
    }
}
