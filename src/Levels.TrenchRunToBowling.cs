/*
 * Builds fourteen obstacle levels, each a static method of the partial Levels class. Each one
 * creates tube objects through the Create helpers, nests them with AddChild under containers, and
 * sets start values, end values, durations, repeat modes, curves and animationDistance on them.
 * The methods share the static z and tubeAngle values: they set tubeAngle and step z forward
 * between creations, so the value of each at a Create call depends on every step before it. Most
 * methods leave z advanced past their last obstacle, while the levels built from repeated groups
 * add their spacing only between groups. Many levels use Random, so each call builds a different
 * layout.
 */
using UnityEngine;

public partial class Levels
{
    // Level one: Trench Run
    public static void TrenchRunLevel()
    {
        /// Trench run lever with two moving panels going opposite ways

        float levelLength = 640f;
        
        // Width of the opening between the two panels. Keep it below the 30-unit span from minimum
        // to max so that max - gapSize stays above minimum.
        float gapSize = 15f;
        // Counts down the remaining length; with 640 and 80-unit slices the loop runs eight times.
        float levelZ=levelLength;

        while (levelZ > 0)
        {
            // Depth of each slice. z gets half of it before the cubes are made and the other half
            // after, so the Create calls happen with z at the slice's midpoint.
            float s = 80f;

            z += s / 2;

            float minimum = -15;
            float max = 15f;

            // Random float for the gap's left edge, between -15 and 0; posEndX is gapSize further
            // right. For example, posX -5 gives a gap from -5 to 10.
            float posX = Random.Range(minimum, max - gapSize);
            float posEndX = posX + gapSize;

            TubeObject o = CreateCube(40, 40, s);
            o.xPositionEnd = minimum - 20;
            // The 20-unit offsets are half of the 40-unit cube size. With posX = -5, this cube
            // starts centred at -25 with its right face at -5, and slides out to -35.
            o.xPosition = posX - 20;

            TubeObject o2 = CreateCube(40, 40, s);
            o2.xPositionEnd = max + 20;
            // The same offset on the other side: with posEndX = 10 this cube starts centred at 30
            // (left face at 10) and slides out to 35, so the pair opens away from each other.
            o2.xPosition = posEndX + 20;


            // Both panels share duration, ping-pong mode and animationDistance (30 - 10 = 20), so
            // they open and close in step.
            o.xPositionDuration = o2.xPositionDuration = 1f;
            o.xPositionRepeatMode = o2.xPositionRepeatMode = RepeatMode.pingPong;
            o.animationDistance = o2.animationDistance = 30-10;

            z += s / 2;
            levelZ -= s;
        }
    }

    // Level two: Phaser gun
    public static void PhaserGunLevel()
    {
        // Phaser gun
        float startlength = 600f;

        // Resets the shared angle so the gun is built at angle zero.
        tubeAngle = 0;

        TubeObject container = CreateContainer();
        // Once triggered, the whole assembly travels 600 units forward over 600 / 100 = 6; its
        // animationDistance is 30 - 30 = 0.
        container.zPositionEnd = container.zPosition + startlength;
        container.zPositionDuration = startlength / 100;
        container.zPositionRepeatMode = RepeatMode.triggeredOnce;
        container.animationDistance = 30f - 30f;

        // Rail ring with a 170-degree arc; its arc field is read below to bound the gun's sweep.
        TubeObject rail = CreateRing(170, 2, 0, 1);
        container.AddChild(rail);

        TubeObject gunContainer = CreateContainer();
        container.AddChild(gunContainer);
        gunContainer.xScale = gunContainer.yScale = gunContainer.zScale = 0.4f;
        gunContainer.yPosition = 16f;

        // The gun sweeps back and forth between minus and plus half the rail's arc, centred on
        // zero, with a random period from 1.5 to 2.25.
        gunContainer.tubeAngle = -rail.arc / 2f;
        gunContainer.tubeAngleEnd = rail.arc / 2f;
        gunContainer.tubeAngleDuration = Random.Range(1.5f, 2.25f);
        gunContainer.tubeAngleRepeatMode = RepeatMode.pingPong;
        gunContainer.tubeAngleCurve = Linear;
        // Random.Range with int arguments returns an int from -10000 up to 9999.
        gunContainer.animationDistance = Random.Range(-10000, 10000);

        // Gun parts stack along y inside gunContainer: cube at 4, wide cylinder at -2.5, thin
        // cylinder at -12.5, sphere at -17.5, and the shot ring starting at -18 just below the
        // sphere. The container's 0.4 scale applies to all of them.
        TubeObject cube = CreateCube(1, 3, 2.5f);
        gunContainer.AddChild(cube);
        cube.yPosition = 4f;

        TubeObject wideCylinder = CreateCylinder(4, 10, 4);
        gunContainer.AddChild(wideCylinder);
        wideCylinder.yPosition = -2.5f;

        TubeObject thinCylinder = CreateCylinder(1, 10, 1);
        gunContainer.AddChild(thinCylinder);
        thinCylinder.yPosition = -2.5f - 10f;

        TubeObject s = CreateSphere(3);
        gunContainer.AddChild(s);
        s.yPosition = -2.5f - 10f - 5f;


        // The shot ring is turned 90 degrees about x and loops from -18 down to -100 every 0.5.
        // Meanwhile its x and y scale ping-pong between 0.0625 and 0.25 every 0.15; 40 * 0.05
        // gives it a depth of 2.
        TubeObject ring = CreateRing(360, 5, 0, 40 * 0.05f);
        gunContainer.AddChild(ring);
        ring.xRotation = 90;
        ring.yPosition = -18f;
        ring.yPositionEnd = -100f;
        ring.yPositionDuration = 0.5f;
        ring.yPositionRepeatMode = RepeatMode.loop;
        ring.yPositionCurve = Linear;

        ring.yScale = ring.xScale = 0.0625f;
        ring.yScaleEnd = ring.xScaleEnd = 1f / 4;
        ring.yScaleDuration = ring.xScaleDuration = 0.15f;
        ring.yScaleRepeatMode = ring.xScaleRepeatMode = RepeatMode.pingPong;
        ring.xScaleCurve = ring.yScaleCurve = EaseInOutQuad;

        // Moves z past the 600 units the container travels.
        z += startlength;
    }

    // Level Three: Roulette wheels
    public static void RouletteLevel()
    {
        // This level starts by picking a number between 0 and 5 for one of the rings to go through
        int ringCount = 6;
        // The 600 sets the container's travel (over 6 time units), the crossing ring's trigger
        // distance and the final z step.
        float startlength = 600f;

        float rad = 2f;

        // Index from 0 to 5 (int Random.Range excludes the upper bound) of the ring that will lift
        // out of the way.
        int crossingRing = Random.Range(0, ringCount);

        // Picks one of the six ring angles, 0 to 300 in steps of 60, as the base angle.
        tubeAngle = Random.Range(0, ringCount) * (360f / ringCount);

        // Build a container for the level
        TubeObject container = CreateContainer();
        container.zPositionEnd = container.zPosition + startlength;
        container.zPositionDuration = startlength / 100;
        container.zPositionRepeatMode = RepeatMode.triggeredOnce;

        // The container triggers at 30 - 10 = 20.
        container.animationDistance = 30f - 10f;

        for (int i = 0; i < ringCount; i++)
        {

            // Build each ring for the level
            TubeObject g = CreateRing(360 / ringCount - 10, 18, 0, 2);
            container.AddChild(g);

            g.tubeAngle = 360 / ringCount * i;

            // Make it rise if it's the crossing ring
            if (i == crossingRing)
            {
                // Only the chosen ring lifts to y = 40, once, over 0.25, at animationDistance -600
                // + 20 = -580.
                g.yPositionEnd = 40f;
                g.yPositionDuration = 0.25f;
                g.yPositionRepeatMode = RepeatMode.triggeredOnce;
                g.animationDistance = -startlength + 20f;
            }

            // Add a small ring for every ring
            TubeObject r2 = CreateRing(5, 8, 0, 4);
            container.AddChild(r2);

            // Small rings sit 3 units back at 60 * i + 30 degrees, in the middle of each 10-degree
            // gap between big rings.
            r2.zPosition -= 3f;
            r2.tubeAngle = 360 / ringCount * i + 180 / ringCount;
        }

        // Build the center ring that pushes the ball up
        TubeObject gX = CreateRing(360, 10 - 1, 8, 4);
        container.AddChild(gX);
        gX.zPosition -= 3f;

        // Build the ball
        TubeObject b = CreateSphere(rad * 2);
        container.AddChild(b);

        // With rad 2, the ball sits at y = 9 and 3 units back.
        b.yPosition = 11 - rad;
        b.zPosition = -3f;

        // Adds four full turns plus crossingRing * 60 to the ball's end angle. For crossingRing 2
        // that is 120 + 1440 = 1560 degrees over 6 with ease-in-out, ending 120 degrees past its
        // start, the same offset that ring 2 has from ring 0.
        b.tubeAngleEnd += crossingRing * (360 / ringCount);
        b.tubeAngleEnd += 360 * 4;
        b.tubeAngleDuration = 6;
        b.tubeAngleRepeatMode = RepeatMode.triggeredOnce;
        b.tubeAngleCurve = EaseInOutQuad;

        z += startlength;
    }

    // Level Four: Dueling cannons
    public static void DuelingCannonsLevel()
    {
        // Dueling cannons level.

        float ringSize = 150f;

        float startlength = 600f;

        float ballRad = 3.2f;

        tubeAngle = 0;

        // Create a parent container for everything
        TubeObject container = CreateContainer();

        // The container travels 600 over 6 once triggered; its animationDistance is -30 + 150 / 2
        // = 45.
        container.zPositionEnd = container.zPosition + startlength;
        container.zPositionDuration = startlength / 100;
        container.zPositionRepeatMode = RepeatMode.triggeredOnce;
        container.animationDistance = -30 + ringSize / 2;

        // Build two cannons
        for (int side = 0; side < 2; side++)
        {
            // Each pass adds 75 to z, so the loop adds 150 in all before the final 600.
            z += ringSize / 2;

            // Build a container for each side
            TubeObject childContainer = CreateContainer();
            container.AddChild(childContainer);


            // Build the big octagon backing
            TubeObject ringbacktop = CreateRing(360, 4, 0, 30);
            childContainer.AddChild(ringbacktop);

            ringbacktop.xScale = ringbacktop.yScale = 0.1f;

            // Build a semi-hub rotator
            TubeObject ringelTop = CreateRing(360, 5, 0, 1);
            childContainer.AddChild(ringelTop);

            ringelTop.xScale = ringelTop.yScale = 0.11f;
            ringelTop.zPosition += 14.5f;

            // Build a semi-hub rotator
            TubeObject ring2 = CreateRing(360, 5, 0, 1 * 0.5f);
            childContainer.AddChild(ring2);

            ring2.xScale = ring2.yScale = 0.1075f;

            ring2.zPosition += 4.75f;

            // Build a semi-hub rotator
            TubeObject ring3 = CreateRing(360, 5, 0, 1 * 0.5f);
            childContainer.AddChild(ring3);

            ring3.xScale = ring3.yScale = 0.1075f;
            ring3.zPosition -= 6;

            // Build a semi-hub rotator
            TubeObject ring4 = CreateRing(360, 5, 0, 1 * 0.5f);
            childContainer.AddChild(ring4);

            ring4.xScale = ring4.yScale = 0.1075f;
            ring4.zPosition -= 14.75f;

            // Build a long pipe
            TubeObject sphere2 = CreateSphere(8 / 2);
            childContainer.AddChild(sphere2);
            sphere2.zScale = 2f;
            sphere2.zPosition -= (7.5f + 7.5f);

            // Build a circle at the end of the pipe
            TubeObject sphere1 = CreateSphere(1.5f);
            childContainer.AddChild(sphere1);

            sphere1.zPosition -= 7.5f + 7.5f + 1.5f;

            // Build a battery underneath
            TubeObject battery = CreateCube(ringbacktop.xScale * 40, 2f, 20);
            childContainer.AddChild(battery);

            battery.yPosition = -2.75f;
            battery.zPosition -= 5f;

            // Lowers each cannon to y = -16.5. The ball's end height below is computed from this
            // value, so it must be set first.
            childContainer.yPosition = -16.5f;

            // Turning the second cannon 180 degrees about y points it back toward the first.
            if (side == 1)
                childContainer.yRotation = 180;

            // Create the ball
            TubeObject ball = CreateSphere((ballRad));
            childContainer.AddChild(ball);

            ball.zPosition -= 13;
            // ringelTop.yPosition is never changed above, so the ball takes that ring's starting
            // height.
            ball.yPosition = ringelTop.yPosition;

            // After triggering, the ball shoots 250 units along the cannon's local z in 0.625 and
            // repeats, falling and shrinking to zero over the same time.
            ball.zPositionEnd = ball.zPosition + 250f;
            ball.zPositionDuration = 0.625f;
            ball.zPositionRepeatMode = RepeatMode.triggeredLoop;

            // With ballRad 3.2, the end y is -20 + 1.6 + 16.5 = -1.9 in the cannon's space, which
            // is -18.4 once the cannon's -16.5 offset is added; EaseInQuad makes the drop start
            // slowly.
            ball.yPositionEnd = -20 + ballRad / 2 - childContainer.yPosition;
            ball.yPositionDuration = ball.zPositionDuration;
            ball.yPositionRepeatMode = RepeatMode.triggeredLoop;
            ball.yPositionCurve = EaseInQuad;

            ball.zScaleEnd = ball.yScaleEnd = ball.xScaleEnd = 0;
            ball.zScaleDuration = ball.yScaleDuration = ball.xScaleDuration = ball.zPositionDuration;
            ball.xScaleRepeatMode = ball.yScaleRepeatMode = ball.zScaleRepeatMode = RepeatMode.triggeredLoop;
            ball.xScaleCurve = ball.yScaleCurve = ball.zScaleCurve = EaseInExpo;

            if (side == 0)
            {
                // Trigger distances are -43 for the first cannon and 150 - 43 = 107 for the
                // second, which differ by the 150 ringSize between cannons.
                ball.animationDistance = -13 - 30;

                // The two cannons turn in opposite directions, each by 300 to 420 degrees,
                // ping-ponging with a random period of 3 to 5.
                childContainer.tubeAngleEnd = childContainer.tubeAngle +
                    Random.Range(300f, 420f);
            }
            else
            {
                ball.animationDistance = ringSize - 13 - 30;

                childContainer.tubeAngleEnd = childContainer.tubeAngle -
                    Random.Range(300f, 420f);
            }

            childContainer.tubeAngleDuration = Random.Range(3f, 5f);
            childContainer.tubeAngleRepeatMode = RepeatMode.pingPong;
            childContainer.tubeAngleCurve = EaseInOutQuad;

            // Moves the first cannon back 75 and the second forward 75, so they face each other
            // 150 apart.
            childContainer.zPosition += ringSize / 2 * (side == 1 ? 1 : -1);
        }

        z += startlength;
    }

    // Level Five: Springs
    public static void SpringsLevel()
    {
        // Level 5 Run and Squeeze

        int levelCount = 6;

        int ringsPerSpring = 7;

        float ringSize = 0.5f;
        float gap = 0.5f;

        for (int i = 0; i < levelCount; i++)
        {
            // Groups are 100 apart; the first group uses z as it stands.
            z += i == 0 ? 0 : 100;

            tubeAngle = 0;

            int direction = randomBool ? 1 : -1;

            TubeObject container = CreateContainer();
            TubeObject childContainer = CreateContainer();

            // With these values, totalHeight is 7 * 0.5 + 6 * 0.5 = 6.5.
            float totalHeight = ringSize * ringsPerSpring + gap * (ringsPerSpring - 1);

            for (int j = 0; j < ringsPerSpring; j++)
            {
                TubeObject spring = CreateRing(360, 4, 0, ringSize, 40);

                childContainer.AddChild(spring);

                spring.xRotation = 90;

                spring.xScale = spring.yScale = 0.5f;
                // Integer division makes ringsPerSpring/2 equal 3, so ring indices map to offsets
                // -3..3 around the middle.
                spring.yPosition = ringSize / 2 + (gap + ringSize) * (j-ringsPerSpring/2);

                // Each ring ping-pongs every 0.25 between its packed offset (from -2.75 at j = 0
                // to 3.25 at j = 6) and a spread offset of gap * 8 * (j - 3), from -12 to 12, so
                // the spring stretches and compresses.
                spring.yPositionEnd = gap * 8 * (j - ringsPerSpring / 2);
                spring.yPositionDuration = 0.25f;
                spring.yPositionRepeatMode = RepeatMode.pingPong;
                spring.yPositionCurve = EaseInOutQuad;  
            }

            container.AddChild(childContainer);

            // The whole spring bobs between y = -13.5 and 13.5 every 0.5.
            childContainer.yPosition = -20 + totalHeight;
            childContainer.yPositionEnd = 20 - totalHeight;
            childContainer.yPositionDuration = 0.5f;
            childContainer.yPositionRepeatMode = RepeatMode.pingPong;
            childContainer.yPositionCurve = EaseInOutQuad;

            // The outer container makes one full turn in the random direction from a random start,
            // with a duration of 0.5 * 18 = 9.
            container.tubeAngle = randomAngle;
            container.tubeAngleEnd = container.tubeAngle + 360 * direction;
            container.tubeAngleDuration = childContainer.yPositionDuration * 18f;
        }
    }

    // Level Six: Squeeze Rings
    public static void SqueezeRingsLevel()
    {
        int levelCount = 6;

        float radius = 10;

        float barWidth = 2;

        float squeezeDepth = 5;

        // scaler is 0.5. Bar width and depth are divided by it when the ring is made, giving 4 and
        // 10, and the ring's scale is multiplied by it afterwards.
        float scaler = radius / 20;

        for (int i = 0; i < levelCount; i++)
        {
            z += i == 0 ? 0 : 100;

            tubeAngle = randomAngle;

            int direction = randomBool ? 1 : -1;

            // Six rings per group, each in its own container offset by 60 degrees, so together
            // they are spaced evenly around the tube.
            for (int j = 0; j < 6; j++)
            {
                TubeObject c = CreateContainer();
                TubeObject g = CreateRing(360, barWidth / scaler, 0, squeezeDepth / scaler);

                c.AddChild(g);

                g.xScale *= scaler; g.yScale *= scaler; g.zScale *= scaler;

                g.yPosition = -20;
                // The end x scale copies the full scaled value before xScale is cut to a quarter.
                // This order is what makes each ring ping-pong between narrow and full width every
                // 2.
                g.xScaleEnd = g.xScale;
                g.xScale = g.xScale * 0.25f;
                g.xScaleDuration = 2;
                g.xScaleRepeatMode = RepeatMode.pingPong;

                // Trigger distance grows by 60 per ring: 0, 60, up to 300.
                g.animationDistance = 60 * j;

                c.tubeAngle += 60 * j;
                // Each container makes one full turn in the group's direction over 12.
                c.tubeAngleEnd = c.tubeAngle + 360 * direction;
                c.tubeAngleDuration = 12;
            }
        }
    }

    // Level Seven: Nails
    public static void NailsLevel()
    {
        int nailCount = 24;
        float nailLength = 30f;
        float nailWidth = 2;
        float ringWidth = 10;
        float nailSeparation = 1f;
        float distance = 30;

        tubeAngle = 0;


        float nailAngle = 0;
        float angleDir = 1;

        for (int i = 0; i < nailCount; i++)
        {
            z += i == 0 ? 0 : distance;

            // Nails come in runs of three. The first of each run takes a random angle and
            // direction, and the next two step 30 degrees that way, for example 100, 130, 160 or
            // 100, 70, 40.
            if (i % 3 == 0)
            {
                nailAngle = randomAngle;
                angleDir = randomBool ? 1 : -1;
            }

            else
            {
                nailAngle += 1 * 30 * angleDir;
            }

            TubeObject nail = CreatePyramid(nailWidth, nailLength, nailWidth);
            // A 180-degree turn about z flips the pyramid over.
            nail.zRotation = 180;

            TubeObject ring = CreateRing(360, 20, 0, nailSeparation);

            ring.xRotation = 90;
            // The ring is laid flat by the x rotation and scaled to 10 / 40 = 0.25.
            ring.xScale = ring.yScale = ringWidth / 40;

            // Places the ring just above the nail: half the 30 nail length plus half the ring's
            // 1-unit depth.
            ring.yPosition = nail.yPosition + nailLength / 2 + nailSeparation / 2;

            TubeObject t2 = CreateContainer();
            t2.AddChild(nail);
            t2.AddChild(ring);

            TubeObject container = CreateContainer();
            container.AddChild(t2);

            container.tubeAngle = nailAngle;

            // Each nail first drops from y = 40 to 25 (nailLength / 2 + 10) with ease-out, at
            // trigger distance 130, 160 or 190 depending on its place in the run.
            container.yPosition = nailLength + 10;
            container.yPositionEnd = nailLength / 2 + 10;
            container.yPositionDuration = 0.5f;
            container.yPositionRepeatMode = RepeatMode.triggeredOnce;
            container.yPositionCurve = EaseOutQuad;

            container.animationDistance = 130 + i % 3 * distance;

            // Then the inner container falls to -60 + 1 = -59 with ease-in, at trigger distance
            // 30, 60 or 90, carrying the nail and ring together.
            t2.yPositionEnd = -20 * 3 + nailSeparation;
            t2.yPositionDuration = 0.5f;
            t2.yPositionRepeatMode = RepeatMode.triggeredOnce;
            t2.yPositionCurve = EaseInQuad;

            t2.animationDistance = 30 + i % 3 * distance;
        }
    }

    // Level Eight: Crystals
    public static void CrystalsLevel()
    {
        int pillarCount = 15;
        int pillarRing = 5;
        int pillarOuterRing = 10;

        tubeAngle = 0;

        float crystalAngle = 0;

        for (int i = 0; i < pillarCount; i++)
        {
            // Spacing shrinks as the clusters go on: 75 after the first, then 70, down to 10
            // before the last.
            z += i == 0 ? 0 : 80 - i * 5;

            // Angles accumulate with a random int step of 60 to 179 degrees.
            crystalAngle += (Random.Range(60, 180));

            TubeObject container = CreateContainer();

            // Each cluster has 1 + 5 + 10 = 16 crystals: j = 0 is the centre, 1 to 5 the inner
            // ring and 6 to 15 the outer ring.
            for (int j = 0; j < 1 + pillarRing + pillarOuterRing; j++)
            {
                float side = 0;
                float height = 0;
                float distance = 0;
                float posY = 0;
                float angle = 0;
                float pyramidHeight = 0;

                bool hasCollider = false;

                if (j == 0)
                {
                    side = 4;
                    height = 28f;
                    posY = 0;
                }
                else if (j <= pillarRing)
                {
                    side = Random.Range(2.5f, 3.5f);
                    height = Random.Range(25f, 27f);
                    distance = side / 2;
                    posY = Random.Range(8f, 16f);

                    // 360 / 5 is the integer 72, so inner crystals sit at 0, 72, up to 288 around
                    // the cluster's y axis.
                    angle = 360 / pillarRing * (j - 1);
                }
                else
                {
                    side = Random.Range(1.5f, 2.5f);
                    height = Random.Range(22f, 24f);
                    distance = side;
                    posY = Random.Range(20f, 26f);

                    // 360 / 10 is 36, giving outer crystals from 0 to 324 in 36-degree steps; only
                    // these keep their collider.
                    angle = 360 / pillarOuterRing * (j - pillarRing - 1);

                    hasCollider = true;
                }

                // The pyramid tip is as tall as the crystal is wide, and the cube body takes the
                // rest of the height.
                pyramidHeight = side;
                float cubeHeight = height - pyramidHeight;

                TubeObject baseContainer = CreateContainer();
                TubeObject childContainer = CreateContainer();
                baseContainer.AddChild(childContainer);

                container.AddChild(baseContainer);

                TubeObject pillar = CreateCubePillar(side, cubeHeight, side);
                TubeObject pyramid = CreatePyramidPillar(side, pyramidHeight, side);

                childContainer.AddChild(pillar);
                childContainer.AddChild(pyramid);

                pillar.shadowType = ShadowType.radial;
                pyramid.shadowType = ShadowType.radial;

                pillar.colliderType = hasCollider ? pillar.colliderType : ColliderType.none;
                pyramid.colliderType = ColliderType.none;

                // Puts the tip at the top of the height and the cube directly under it, so
                // together they span -height/2 to height/2 around childContainer.
                pyramid.yPosition = height / 2 - pyramidHeight / 2;
                pillar.yPosition = pyramid.yPosition - pyramidHeight / 2 - cubeHeight / 2;

                // Lifts the crystal so its base sits at -20.
                childContainer.yPosition = -20 + height / 2;

                // posY serves as a tilt in degrees about z, and the x and y shifts follow from it.
                // For posY 12 and height 26, x shifts by -sin(12°) * 13 ≈ -2.70 minus distance,
                // and y drops by (1 - cos(12°)) * 13 ≈ 0.29.
                childContainer.zRotation = posY;
                childContainer.xPosition = -Mathf.Sin(Mathf.Deg2Rad * posY) * height / 2 - distance;

                childContainer.yPosition -=
                    (1 - Mathf.Cos(Mathf.Deg2Rad * posY)) * height / 2;

                // Turns the tilted crystal to its place around the cluster.
                baseContainer.yRotation = angle;
            }

            container.tubeAngle = crystalAngle;

            // Once triggered at animationDistance 550, the cluster rises from y = -40 to 0 over 8.
            container.yPosition = -40;

            container.yPositionEnd = 0;
            container.yPositionDuration = 8;
            container.yPositionRepeatMode = RepeatMode.triggeredOnce;

            container.animationDistance = 550;
        }
    }

    // Level Nine: Marbles
    public static void MarblesLevel()
    {
        int total = 10;
        int marblesPerLevel = 5;

        float rad2 = 2;

        for (int i = 0; i < total; i++)
        {
            // Groups are 60 apart. Each is turned a further random 60 to 299 degrees from the
            // last, because tubeAngle is added to rather than set.
            z += i == 0 ? 0 : 60;

            tubeAngle += Random.Range(60, 300);

            int direction = randomBool ? 1 : -1;

            for (int j = 0; j < marblesPerLevel; j++)
            {
                TubeObject sphere = CreateSphere(rad2 * 2);

                // With rad2 2, the marble sits at x = 18.
                sphere.xPosition = 20 - rad2;

                // Marbles start fanned 12 degrees apart in the group's direction, and each turns a
                // full 360 the opposite way.
                sphere.tubeAngle += 12 * j * direction;
                sphere.tubeAngleEnd = sphere.tubeAngle - 360 * direction;

                // Durations run from 1 + 4 * 0.24 = 1.96 for j = 0 down to 1.0 for j = 4, while
                // trigger distances run from 200 down to 120.
                sphere.tubeAngleDuration = 1f + (marblesPerLevel - j - 1) * 0.24f;
                sphere.tubeAngleRepeatMode = RepeatMode.triggeredOnce;
                sphere.tubeAngleCurve = EaseInOutSin;

                sphere.animationDistance = 200 - j * 20;
            }
        }
    }

    // Level Ten: Cube Sphere
    public static void CubeSphereLevel()
    {
        int total = 3;

        float coreLength = 28;

        // With coreLength 28, both values are (40 - 28) / 2 = 6.
        float smallCubeSize = (40 - coreLength) / 2;
        float smallCubeHeight = (40 - coreLength) / 2;

        for (int sphereIndex = 0; sphereIndex < total; sphereIndex++)
        {
            z += sphereIndex == 0 ? 0 : 225;

            // Three nested containers let each one turn about its own axis on its own trigger: x
            // at distance 225, z at 175 and y at 125.
            TubeObject container = CreateContainer();
            TubeObject container2 = CreateContainer();
            TubeObject container3 = CreateContainer();

            container.AddChild(container2);
            container2.AddChild(container3);

            for (int i = 0; i < 3; i++)
            {
                TubeObject container4 = CreateContainer();

                container3.AddChild(container4);

                for (int j = 0; j < 3; j++)
                {
                    // Skips (i, j) = (0, 0) and (1, 0), so 7 of the 9 combinations each add two
                    // cubes, 14 in all, leaving openings.
                    if (!(i <= 1 && j <= 0))
                    {
                        TubeObject cube2 = CreateCube(smallCubeHeight,
                            smallCubeSize, smallCubeSize);

                        TubeObject cube1 = CreateCube(smallCubeHeight,
                            smallCubeSize, smallCubeSize);

                        container4.AddChild(cube2);
                        container4.AddChild(cube1);

                        // j * 360 / 3 gives 0, 120 or 240 degrees; the two cubes of a pair sit
                        // opposite each other at x = -17 and 17.
                        cube2.tubeAngle = cube1.tubeAngle = j * 360 / 3;

                        cube2.xPosition = -20 + smallCubeHeight / 2;
                        cube1.xPosition = 20 - smallCubeHeight / 2;
                    }
                }

                // Each row is then turned 0, 120 or 240 degrees about x.
                container4.xRotation = i * 360 / 3;
            }

            // All three containers share one random tube angle.
            container3.tubeAngle = container2.tubeAngle = container.tubeAngle = randomAngle;

            // Each turn is 180 degrees in a random direction over 0.5.
            container.xRotationEnd = container.xRotation + 180 * (randomBool ? 1 : -1);
            container.xRotationDuration = 0.5f;
            container.xRotationRepeatMode = RepeatMode.triggeredOnce;

            container.animationDistance = 225;

            container2.zRotationEnd = container2.zRotation + 180 * (randomBool ? 1 : -1);
            container2.zRotationDuration = 0.5f;
            container2.zRotationRepeatMode = RepeatMode.triggeredOnce;

            container2.animationDistance = 175;

            container3.yRotationEnd = container3.yRotation + 180 * (randomBool ? 1 : -1);
            container3.yRotationDuration = 0.5f;
            container3.yRotationRepeatMode = RepeatMode.triggeredOnce;

            container3.animationDistance = 125;
        }
    }

    // Level Eleven: Ring Sweep
    public static void RingSweepLevel()
    {
        tubeAngle = 0;

        int levelCount = 5;

        int subRings = 5;

        float ringSize = 2;

        float lowHeight = 0;
        float movingHeight = 30;

        float width = 75f;

        // 120 / 5 = 24 per half-ring.
        float ringLength = (120f / subRings);

        for (int j = 0; j < levelCount; j++)
        {
            // Half a ring length is added before the half-rings and taken off after, so each
            // section of five half-rings advances z by 5 * 24 = 120.
            z += ringLength / 2f;

            for (int i = 0; i < subRings; i++)
            {
                TubeObject ringside = CreateRing(180, 2f, 0, ringLength);
                // Even sections wall the side at 90 degrees and odd sections the side at 270,
                // alternating halves of the tube.
                ringside.tubeAngle = j % 2 == 0 ? (90) : (270);

                z += ringLength;
            }

            z -= ringLength / 2f;

            bool rotationDir = randomBool;

            // The last section gets no sweeping bars; each earlier one is followed by a 30-unit
            // gap, 15 before the bars and 15 after.
            if (j < levelCount - 1)
            {
                z += movingHeight / 2;

                float rotationTime = Random.Range(3f, 5f);

                for (int i = 0; i < 2; i++)
                {
                    TubeObject l1 = CreateRing(width, ringSize, 0, ringSize);
                    // With lowHeight 0, the two bars sit at x = 1 and -1.
                    l1.xPosition += (lowHeight / 2 + ringSize / 2) * (i == 0 ? (1) : (-1));

                    l1.yRotation = 90;

                    // When rotationDir is true, the bars go from 180 to 540; otherwise they go
                    // from 0 to -360. They loop with one shared random period of 3 to 5.
                    l1.zRotation += (rotationDir ? (180) : (0));

                    l1.zRotationEnd = l1.zRotation - 360 * (rotationDir ? (-1) : (1));

                    l1.zRotationDuration = rotationTime;
                    l1.zRotationRepeatMode = RepeatMode.loop;

                    l1.animationDistance = 0;
                }

                z += movingHeight / 2;
            }
        }
    }

    // Level Twelve: Ring Building
    public static void RingBuildingLevel()
    {
        int total = 3;

        int ringCount = 8;

        float length = 20f;
        float size = 4f;

        // Seven slot numbers, 0 to 6, for eight 45-degree slots, so slot 7 is never filled.
        int[] positions = new int[ringCount-1];

        for (int i = 0; i < positions.Length; i++)
            positions[i] = i;

        // Fisher-Yates shuffle: Random.Range(i, Length) with ints picks from i to Length - 1. The
        // one order is reused for all three builds.
        for (int i = 0; i < positions.Length; i++)
        {
            int swapIndex = Random.Range(i,positions.Length);
            int s = positions[i];

            positions[i] = positions[swapIndex];
            positions[swapIndex] = s;
        }

        for (int i = 0; i < total; i++)
        {
            z += i == 0 ? 0:100;

            RandomizeTubeAngle();

            int rotationDir = randomBool ? (1) : (-1);

            for (int ring = 0; ring < ringCount-1; ring++)
            {
                z += ring == 0 ? 0 : length;

                // Each piece spans 360 / 8 = 45 degrees and is placed at its shuffled slot times
                // 45.
                TubeObject g = CreateRing(360 / ringCount, size, 0, 2);

                g.tubeAngle = positions[ring] * 360 / ringCount;

                // Pieces drop from y = 5 to 0 over 0.25 at trigger distance 200.
                g.yPosition = size + 1;
                g.yPositionEnd = 0;
                g.yPositionRepeatMode = RepeatMode.triggeredOnce;
                g.yPositionDuration = 0.25f;

                g.animationDistance = 200f;

                TubeObject container = CreateContainer();
                container.AddChild(g);

                // When piece k is made, z has advanced 20 * k, and the piece travels (8 - k) * 20,
                // so start plus travel is the same for every piece. Piece 0 moves 160 over 160 /
                // 90 ≈ 1.78; piece 6 moves 40 over ≈ 0.44.
                container.zPositionEnd = container.zPosition + (ringCount - ring) * length;
                container.zPositionDuration = (container.zPositionEnd - container.zPosition) / 90f;
                container.zPositionRepeatMode = RepeatMode.triggeredOnce;
                container.zPositionCurve = EaseInOutQuad;

                container.animationDistance = 40f;

                // Only the third build also turns each piece 180 degrees in one direction over
                // 1.25, with trigger distances 40, 60, up to 160, staggered by the 20-unit
                // spacing.
                if (i == 2)
                {
                    container.tubeAngleEnd = container.tubeAngle + 180 * rotationDir;

                    container.tubeAngleDuration = 1.25f;
                    container.tubeAngleRepeatMode = RepeatMode.triggeredOnce;
                    container.tubeAngleCurve = EaseInOutQuad;

                    container.animationDistance = 40f + length * ring;
                }
            }
        }
    }

    // Level Thirteen: Mirror Ball
    public static void MirrorBallLevel()
    {
        int sections = 6;

        int rings = 10;

        float zDistance = 150f;

        float extraDist = 50;

        float ballRad = 2.25f;

        // One index per section, 0 to 4, choosing which opposite pair of ring pieces lifts.
        int[] leftIndexes = new int[sections];

        tubeAngle = 0;

        TubeObject ball = CreateSphere(ballRad * 2);
        ball.yPosition = 20 - ballRad;

        TubeObject child = null;

        // keep track of indexes to see if it's the same as the last
        // if it is the same, pick a new one
        for (int i = sections - 1; i >= 0; i--) // do the last one first
        {
            // Up to 10 draws try to avoid repeating the next section's index. The last section has
            // no next and keeps its first draw, and after 10 tries a repeat is kept.
            int tries = 10;
            do
            {
                leftIndexes[i] = Random.Range(0, rings / 2);
                tries--;
            } while (i < sections - 1 && leftIndexes[i] == leftIndexes[i + 1] && tries > 0);
        }

        // Containers are built from the last section to the first, each nested in the previous
        // one, so section 0's container is innermost and holds the ball.
        for (int i = sections - 1; i >= 0; i--)
        {
            TubeObject container = CreateContainer();

            if (child != null)
            {
                child.AddChild(container);

                // Add the ball
                if (i == 0)
                    container.AddChild(ball);

                // Each nested container sits 150 back from its parent and moves 150 forward over
                // 1.5 once triggered.
                container.zPosition -= zDistance;

                container.zPositionEnd += container.zPosition + zDistance;
                container.zPositionDuration = zDistance / 100f;
            }

            else
            {
                // The outermost container starts 150 * 5 = 750 ahead and moves a further 200 over
                // 2.
                container.zPosition += zDistance * (sections - 1);
                container.zPositionEnd = container.zPosition + zDistance + extraDist;
                container.zPositionDuration = (zDistance + extraDist) / 100;
            }

            container.zPositionRepeatMode = RepeatMode.triggeredOnce;

            float t;

            // Section 0 turns from the ball's angle to its own index; every other section turns by
            // the difference from the next inner section, at 36 degrees per index. Summed over all
            // six, these values telescope to leftIndexes[5] * 36 - ball.tubeAngle. For example,
            // leftIndexes[0] = 3 and leftIndexes[1] = 1 give section 1 a turn of -72.
            if (i == 0)
                t = leftIndexes[i] * (360 / rings) - ball.tubeAngle;
            else
                t = (leftIndexes[i] - leftIndexes[i-1]) * (360 / rings);

            container.tubeAngleEnd = container.tubeAngle + t;
            container.tubeAngleDuration = 0.75f * zDistance / 100;   
            container.tubeAngleRepeatMode = RepeatMode.triggeredOnce;
            container.tubeAngleCurve = EaseInOutQuad;

            container.animationDistance = 0;

            child = container;

            for (int j = 0; j < rings; j++)
            {
                // Ten 36-degree ring pieces per section, at a z offset of (i + 1) * 150.
                TubeObject r = CreateRing(360 / rings, 15, 0, 2);

                r.zPosition += (i + 1) * zDistance;

                r.tubeAngle = 360 / rings * j;

                // The piece at the section's index and the one 5 slots (180 degrees) across lift
                // by 25 once, opening gaps on opposite sides.
                if (j == leftIndexes[i] || j == leftIndexes[i] + rings / 2)
                {
                    r.yPositionEnd += 25;
                    r.yPositionRepeatMode = RepeatMode.triggeredOnce;

                    // Section 0's pieces lift at distance 150 over 0.5; the others lift at
                    // distance 25 - 15 = 10 over 0.1.
                    if (i == 0)
                    {
                        r.animationDistance = zDistance;
                        r.yPositionDuration = 0.5f;
                    }
                    else
                    {
                        r.animationDistance = 25 - 15;
                        r.yPositionDuration = (25f-15f)/100f;
                    }
                }
            }
        }

        // Advances z past all six sections plus the extra 50: 6 * 150 + 50 = 950.
        z += sections * zDistance + extraDist;
    }

    // Level Fourteen: Bowling
    public static void BowlingLevel()
    {
        // Bowling Level

        float length = 300;
        float ballRad = 4.5f;

        float r2 = 50f;
        float size = 5f;
        float distance = 15f;

        float dist = 8;

        float pillarWidth = 1.5f;
        float pillarHeight = 3.25f;

        // End pins
        float pinSize = 8;
        float pinSize2 = 2;

        float pinProp1 = 4;
        float pinProp2 = 40;

        float pinMin = pinProp2;
        float pinMax = pinProp2 + 70;

        // 110 - 40 = 70 is the spread of pin landing distances.
        float distanceTotal = (pinMax - pinMin);

        // 300 / 50 gives six pairs of side pillars.
        int total = (int)(length / r2);

        float extraDist = 50f;

        tubeAngle = 0;

        // Add the ball

        TubeObject ball = CreateSphere(ballRad);

        // The ball rolls 350 forward once triggered, over 350 / 100 * 1.25 = 4.375 with ease-out,
        // at y = -20 + 2.25.
        ball.zPositionEnd = ball.zPosition + length + extraDist;
        ball.zPositionDuration = (ball.zPositionEnd - ball.zPosition) / 100 * 1.25f;
        ball.zPositionRepeatMode = RepeatMode.triggeredOnce;
        ball.zPositionCurve = EaseOutQuad;
        ball.yPosition = -20 + ballRad / 2;

        ball.animationDistance = 25;

        // Ring of 290 degrees, leaving a 70-degree opening.
        TubeObject ringBG = CreateRing(360 - 70, 2, 0, size / 2);
        ringBG.zPosition += 1.25f;

        for (int i = 0; i < total; i++)
        {
            // Pillars are 50 apart, starting 25 in, and z gets a final 25 after the loop, so the
            // lane covers 6 * 50 = 300.
            z += i == 0 ? r2 / 2 : r2;

            TubeObject left = CreateCubePillar(2f, r2, 2f);
            TubeObject right = CreateCubePillar(2f, r2, 2f);

            // Pillars sit at plus and minus 35 degrees and lie along z after the 90-degree x
            // rotation.
            right.tubeAngle = 35;
            left.tubeAngle = -right.tubeAngle;

            left.xRotation = right.xRotation = 90;

            left.yPosition = right.yPosition = -20 + left.zScale / 2;
        }

        z += r2 / 2;

        int bowlIndex = 0;

        // Rows x = 0 to 3 hold x + 1 pins, 10 in total, and bowlIndex numbers them 1 to 10.
        for (int x = 0; x < 4; x++)
        {
            for (int y = 0; y < x + 1; y++)
            {
                bowlIndex++;

                TubeObject cylinder = CreateCylinder(pillarWidth, dist, pillarWidth);

                TubeObject pinBottom = CreateSphere(1);
                pinBottom.zScale = pinBottom.xScale = pillarHeight;
                pinBottom.yScale = pinSize;
                pinBottom.yPosition = -0.75f;
                // The sphere collider is replaced with a capsule collider. Unity's Destroy takes
                // effect at the end of the frame, so both colliders exist until then.
                UnityEngine.Object.Destroy(pinBottom.GetComponent<SphereCollider>());
                pinBottom.gameObject.AddComponent<CapsuleCollider>();

                TubeObject pinTop = CreateSphere(1);
                pinTop.zScale = pinTop.xScale = pinSize2;
                pinTop.yScale = pinProp1;
                pinTop.yPosition = 4.75f;
                UnityEngine.Object.Destroy(pinTop.GetComponent<SphereCollider>());
                pinTop.gameObject.AddComponent<CapsuleCollider>();

                TubeObject parentContainer = CreateContainer();
                parentContainer.AddChild(cylinder);
                parentContainer.AddChild(pinBottom);
                parentContainer.AddChild(pinTop);

                TubeObject bowlingPin = CreateContainer();
                bowlingPin.AddChild(parentContainer);
                bowlingPin.yPosition = -20 + dist / 2;

                // Pins in a row are 15 degrees apart and centred; row 3 gets -22.5, -7.5, 7.5 and
                // 22.5.
                bowlingPin.tubeAngle = -(x / 2f) * distance + distance * y;
                // Each row sits 5 further along z.
                bowlingPin.zPosition += x * size;

                bowlingPin.zRotationEnd = Random.Range(-90f, 270f);                
                // The inner container spins 3 to 7 half-turns in a random direction plus a random
                // angle, over 0.75 to 2.
                parentContainer.xRotationEnd = 180 * Random.Range(3,8) * (randomBool?1:-1) + randomAngle;

                // Each pin flies to a random angle from -90 to 270 and ends 20 - 1.625 = 18.375
                // out along that angle.
                bowlingPin.yPositionEnd = (20f - pillarHeight / 2) * Mathf.Sin(Mathf.Deg2Rad * bowlingPin.zRotationEnd);
                bowlingPin.xPositionEnd = (20f - pillarHeight / 2) * Mathf.Cos(Mathf.Deg2Rad * bowlingPin.zRotationEnd);

                // The row offset 5 * x cancels the earlier zPosition shift, so each pin ends 40 +
                // 7 * bowlIndex past the rack start: 47 for the first pin and 110 (pinMax) for the
                // tenth.
                bowlingPin.zPositionEnd = bowlingPin.zPosition + (pinMin + distanceTotal / 10 * bowlIndex - size * x);

                // The tube angle returns to 0 during the flight.
                bowlingPin.tubeAngleEnd = 0;

                bowlingPin.tubeAngleDuration = bowlingPin.zPositionDuration = 
                    bowlingPin.yPositionDuration = bowlingPin.xPositionDuration = bowlingPin.zRotationDuration = 
                    bowlingPin.yRotationDuration = bowlingPin.xRotationDuration = 0.75f;
                parentContainer.xRotationDuration = Random.Range(0.75f, 2f);

                bowlingPin.xRotationRepeatMode = bowlingPin.yRotationRepeatMode =
                    bowlingPin.zRotationRepeatMode = bowlingPin.xPositionRepeatMode = bowlingPin.yPositionRepeatMode = 
                    bowlingPin.zPositionRepeatMode = bowlingPin.tubeAngleRepeatMode = parentContainer.xRotationRepeatMode = 
                    RepeatMode.triggeredOnce;

                bowlingPin.xRotationCurve = bowlingPin.yRotationCurve =
                bowlingPin.zRotationCurve = bowlingPin.xPositionCurve =
                bowlingPin.yPositionCurve = bowlingPin.zPositionCurve = bowlingPin.tubeAngleCurve = 
                    parentContainer.xRotationCurve = EaseOutQuad;

                // Pins trigger 32 beyond the ball's distance of 25, at 57.
                bowlingPin.animationDistance = parentContainer.animationDistance = ball.animationDistance + 32;
            }
        }

        // Advances z by pinMax, the farthest pin landing distance.
        z += pinMax;
    }
}
