/*
 * Each static method builds one level by moving the shared z and tubeAngle values between calls to
 * the Create* helpers, and by nesting the returned TubeObjects under containers with AddChild.
 * Motion comes from setting an end value, a duration, a repeat mode, an optional easing curve and
 * an animationDistance for each animated property, and a child's motion combines with its parents'
 * motion. Most methods advance z between repeated groups, so the spacing values set how far apart
 * obstacles sit. Randomness comes from UnityEngine.Random and the class's randomAngle, randomBool
 * and randomRotation values, so two builds of the same level differ.
 */
using System;
using System.Linq;
using UnityEngine;

public partial class Levels
{
    /// <summary>
    /// Places nothing and only moves z forward 50 units.
    /// </summary>
    public static void EmptyLevel()
    {
        z += 50;
    }

    /// <summary>
    /// Builds two partial rings (arc 270) 50 units and then a further 100 units along z. Each ring
    /// is turned 180 degrees from the one before it, so the gap swaps sides.
    /// </summary>
    public static void SimpleRingsTutorialLevel()
    {
        int rings = 2;
        for (int i = 0; i < rings; i++)
        {
            // For the first ring the cursor moves 50, and for later rings it moves 100.
            z += i == 0 ? 50 : 100;

            // The angle is added to, not set, so the rings alternate relative to whatever angle
            // the previous level left behind.
            tubeAngle += 180;
            CreateRing(270, 6, 0, 15);
        }
    }

    /// <summary>
    /// Builds three partial rings that each turn from a random start angle by randomRotation. The
    /// first ring sits at the current z, and each later ring is 100 units further on.
    /// </summary>
    public static void RotatingRingsTutorialLevel()
    {
        int rings = 3;
        for (int i = 0; i < rings; i++)
        {
            z += i == 0 ? 0 : 100;

            RandomizeTubeAngle();
            var ring = CreateRing(250, 6, 0, 15);
            ring.tubeAngleEnd = ring.tubeAngle + randomRotation;
            // Later rings get shorter durations (9, 8, then 7), so each ring turns faster than the
            // one before it.
            ring.tubeAngleDuration = 9 - i;
        }
    }

    /// <summary>
    /// Builds a face from two small partial rings (eyes at 290 and 70 degrees) and a wider one
    /// (mouth at 180) at one z position. The face sits 200 units behind the incoming cursor, and
    /// the method leaves z a net 200 units ahead of where it started.
    /// </summary>
    public static void EvilGrin()
    {
        TubeObject eye1 = null;
        TubeObject eye2 = null;
        TubeObject mouth = null;

        // Steps back before creating the rings, so the face lands behind the cursor position the
        // caller passed in.
        z -= 200;

        eye1 = CreateRing(32, 18, 3, 5);
        eye1.tubeAngle = 290;

        eye2 = CreateRing(29, 18, 3, 5);
        eye2.tubeAngle = 70;

        mouth = CreateRing(150, 5, 3, 5);
        mouth.tubeAngle = 180;

        z += 400;
    }

    /// <summary>
    /// Builds five cradle stations 125 units apart. Each station has a full backing ring and five
    /// pendulum balls hung from a randomly rotated container. Only the two outer balls swing: each
    /// is driven by two pairs of nested containers that fire one after another as the player
    /// approaches.
    /// </summary>
    public static void NewtonsCradleLevel()
    {
        int barCount = 5;
        int balls = 5;
        float ballRadius = 4;
        float centerLength = 5;
        float sideLength = 4;

        for (int i = 0; i < barCount; i++)
        {
            z += i == 0 ? 0 : 125;

            tubeAngle = 0;

            // The backing ring's arguments work out to (360, 16, 15, 1) from centerLength 5 and
            // sideLength 4.
            var container0 = CreateRing(360, 20 - sideLength, 20 - centerLength, centerLength - sideLength);

            var container1 = CreateContainer();
            // All five balls of a station hang from container1, so the random angle turns the
            // whole cradle as one unit.
            container1.tubeAngle = UnityEngine.Random.Range(0, 360);
            // Sets how far the player must travel before the swing sequence fires. A new value is
            // drawn per station and used only by the end balls.
            float barLength = UnityEngine.Random.Range(50f, 100f);

            for (int j = 0; j < balls; j++)
            {
                //Moveable container to contain string, sphere, and cylinder
                var container2 = CreateContainer();
                // The chain container1 > 2 > 3 > 4 > 5 > 6 gives the end balls two separate
                // swing-out/swing-back pairs (4 with 5, then 2 with 3). The geometry always sits
                // in the innermost container, 6.
                container1.AddChild(container2);

                //Another moveable container for the sphere and its string
                var container3 = CreateContainer();
                container2.AddChild(container3);

                //Another moveable container - the sphere's intangible container
                var container4 = CreateContainer();
                container3.AddChild(container4);

                //An intangible container for the sphere and its string
                var container5 = CreateContainer();
                container4.AddChild(container5);

                //An intangible container for the line and sphere
                var container6 = CreateContainer();
                container5.AddChild(container6);

                //The line's length is 20 minus the center length, minus the ball's radius
                float cylinderDistance = 20 - centerLength - ballRadius;

                //Cylinder for the line
                var cylinder = CreateCylinder(1, cylinderDistance, 1);
                // The string's midpoint is at -20 + 5 + 5.5 = -9.5, so it spans from -15 to -4.
                container6.AddChild(cylinder);
                //The line goes from behind the ball to above the tube
                cylinder.yPosition = -20 + centerLength + (cylinderDistance / 2);

                //Sphere
                var sphere = CreateSphere(ballRadius * 2);
                // At yPosition -16 with radius 4, the sphere's bottom touches -20.
                container6.AddChild(sphere);
                //Sphere goes on the end of the line
                sphere.yPosition = -20 + ballRadius;

                float ballSpacing = 28;

                // Spreads the five balls 28 degrees apart: 0, 28, 56, 84 and 112.
                container6.tubeAngle = j * ballSpacing;

                // Only the first and last balls animate, and they swing in opposite directions
                // (+150 for the first, -150 for the last).
                if(j == 0 || j == balls - 1)
                {
                    // The value is +150 when j is 0 and -150 when j is balls - 1.
                    float deltaAngle = 150 * (j == 0 ? 1 : -1);
                    // Pass q = 0 sets up the inner pair (4 and 5), and pass q = 1 sets up the
                    // outer pair (2 and 3), which fires 160 units later.
                    for(int q = 0; q < 2; q++)
                    {
                        var endContainer = q == 0 ? container4 : container2;
                        var outContainer = q == 0 ? container5 : container3;

                        // The end container swings out with ease-in, and its child swings back by
                        // the same amount with ease-out. Because the child cancels the parent's
                        // turn, the ball returns to its start angle.
                        endContainer.tubeAngleEnd = endContainer.tubeAngle + deltaAngle;
                        endContainer.tubeAngleDuration = 0.4f;
                        endContainer.tubeAngleCurve = EaseInQuad;
                        endContainer.tubeAngleRepeatMode = RepeatMode.triggeredOnce;
                        // For the first ball, the inner pair fires at barLength and the outer pair
                        // at barLength + 160. For the last ball both are 80 earlier (barLength -
                        // 80 and barLength + 80), so the two end balls take turns.
                        endContainer.animationDistance = barLength - (j == 0 ? 0 : (endContainer.tubeAngleDuration * 2 * 100)) + (q == 0 ? 0 : (endContainer.tubeAngleDuration * 4 * 100));

                        outContainer.tubeAngleEnd = outContainer.tubeAngle - deltaAngle;
                        outContainer.tubeAngleDuration = endContainer.tubeAngleDuration;
                        outContainer.tubeAngleCurve = EaseOutQuad;
                        outContainer.tubeAngleRepeatMode = RepeatMode.triggeredOnce;
                        // The return swing starts 40 units after the outward swing (0.4 × 100),
                        // plus 2, so it begins once the outward swing has ended.
                        outContainer.animationDistance = endContainer.animationDistance + (outContainer.tubeAngleDuration * 100) + 2;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Builds three snakes 200 units apart, plus the snake's own length. Each snake is twelve
    /// spheres that slide back and forth 100 units along z while circling the tube. Six bars mark
    /// the snake's path at its two ends and its middle.
    /// </summary>
    public static void SnakesOnATubeLevel()
    {
        int snakeCount = 3;
        int snakeLength = 12;
        float snakeWidth = 100;
        float snakeDuration = 1.75f;

        for (int i = 0; i < snakeCount; i++)
        {
            z += i == 0 ? 0 : 200;

            tubeAngle = randomAngle;
            // Sets which way around the tube this snake circles.
            int direction = randomBool ? 1 : -1;

            // Gives each snake a random phase, so the three snakes are not in step.
            int startingDistance = UnityEngine.Random.Range(-10000, 10000);

            TubeObject part = null;

            for (int j = 0; j < snakeLength; j++)
            {
                // The last part is the larger head (radius 3), and the other parts are body
                // (radius 2).
                float snakeRadius = j == (snakeLength - 1) ? 3 : 2;
                part = CreateSphere(snakeRadius * 2);
                // Sitting at -20 plus its radius puts every part's bottom at -20, whatever its
                // size.
                part.yPosition = -20 + snakeRadius;
                part.zPositionEnd = part.zPosition + snakeWidth;
                part.zPositionDuration = snakeDuration;
                part.zPositionRepeatMode = RepeatMode.pingPong;
                part.zPositionCurve = EaseInOutSin;
                // One full turn per 1.75-unit loop, in the snake's chosen direction, while z
                // ping-pongs over the same duration.
                part.tubeAngleEnd = part.tubeAngle + (360 * direction);
                part.tubeAngleDuration = snakeDuration;
                part.tubeAngleRepeatMode = RepeatMode.loop;
                // Each part lags the one before it by 5 units of phase, which strings the spheres
                // out into a trailing body.
                part.animationDistance = startingDistance + (5 * j);
            }

            float barSpacing = 6;
            float barSize = 2;
            float barOffset = 10;
            float barHeight = 17.5f;

            // Bars go at z offsets -6 and +6 (low), +50 at x ±6 (high), and 94 and 106 (low),
            // measured from the snake's starting z.
            part = CreateCube(barSize, barOffset, barSize);
            part.zPosition -= barSpacing;
            part.yPosition = -barHeight;

            part = CreateCube(barSize, barOffset, barSize);
            part.zPosition += barSpacing;
            part.yPosition = -barHeight;

            part = CreateCube(barSize, barOffset, barSize);
            part.zPosition += snakeWidth / 2;
            part.xPosition -= barSpacing;
            part.yPosition = barHeight;

            part = CreateCube(barSize, barOffset, barSize);
            part.zPosition += snakeWidth / 2;
            part.xPosition += barSpacing;
            part.yPosition = barHeight;

            part = CreateCube(barSize, barOffset, barSize);
            part.zPosition += snakeWidth - barSpacing;
            part.yPosition = -barHeight;

            part = CreateCube(barSize, barOffset, barSize);
            part.zPosition += snakeWidth + barSpacing;
            part.yPosition = -barHeight;

            // Moves the cursor past the snake's travel range, so the next snake's 200-unit step is
            // measured from the far end.
            z += snakeWidth;
        }
    }

    /// <summary>
    /// Builds twenty hanging slabs 30 units apart, each above a 120-degree floor ring. Each slab
    /// hangs from a pivot at y = 20 and swings ±15 degrees about x with a random phase.
    /// </summary>
    public static void MeatLockerLevel()
    {
        int meatCount = 20;
        float meatSpacing = 30;

        TubeObject part = null;
        TubeObject part2 = null;

        for (int i = 0; i < meatCount; i++)
        {
            z += i == 0 ? 0 : meatSpacing;

            tubeAngle = 0;
            int direction = randomBool ? 1 : -1;

            // The floor strip's depth equals meatSpacing, so consecutive strips meet with no gap.
            part = CreateRing(120, 1, 0, meatSpacing);
            part2 = CreateContainer();
            // The pivot at y = 20 is the top of the 40-unit tube, so the slab hangs from the
            // ceiling.
            part2.yPosition = 20;

            // The pivot's x offset is 6 to 15 units from the center, on a random side.
            float xPosition = UnityEngine.Random.Range(6f, 15f) * (randomBool ? 1 : -1);
            // Sets the slab to the length of the chord of a radius-21 circle at that x offset,
            // 2·sqrt(21² - x²). For example, x = 6 gives about 40.3, and x = 15 gives about 29.4.
            float height = 42 * Mathf.Sin(Mathf.Acos(Mathf.Abs(xPosition) / 21));

            part = CreateCubePillar(5, height, 1);
            part.shadingType = ShadingType.radial;
            part2.AddChild(part);
            // Shifting the slab down by half its height puts its top edge at the pivot.
            part.yPosition = -height / 2;

            part2.xPosition = xPosition;

            part2.yRotation = UnityEngine.Random.Range(-75f, 75f);
            part2.xRotation = -15 * direction;
            part2.xRotationEnd = (15 * direction);
            part2.xRotationDuration = 1.25f;
            part2.xRotationRepeatMode = RepeatMode.pingPong;
            part2.xRotationCurve = EaseInOutQuad;
            // A random phase keeps the slabs from swinging in unison.
            part2.animationDistance = UnityEngine.Random.Range(-10000, 10000);
        }

    }

    /// <summary>
    /// Builds thirty tires that bounce along the tube floor and roll toward the player. Each tire
    /// is a full ring turned on its side, nested so that the bounce, the side-to-side sway and the
    /// wobble are on separate objects. A z move of 400 units starts once the player comes within
    /// range.
    /// </summary>
    public static void RunawayTiresLevel()
    {
        // Kept as a float so that i / tireCount below divides in floating point.
        float tireCount = 30;
        float tireSpacing = 400;

        float sideLength = 4;
        float middleLength = 6;
        float offset = 4;

        float tireAngle = 0;
        tubeAngle = 0;

        TubeObject outerObject = null;
        TubeObject innerObject = null;
        TubeObject tire = null;

        for (float i = 0; i < tireCount; i ++)
        {
            // The first tire sits 240 units ahead, and later ones are packed tighter along the
            // run: i = 1 adds about 19.8, and i = 29 adds about 15.2.
            z += i == 0 ? tireSpacing * 0.6f : 20 - (5 * (i / tireCount));
            // Each tire's angle moves 60 to 300 degrees from the previous one, so neighbouring
            // tires never share a lane.
            tireAngle += UnityEngine.Random.Range(60f, 300f);
            int direction = randomBool ? 1 : -1;

            outerObject = CreateContainer();

            innerObject = CreateContainer();
            outerObject.AddChild(innerObject);

            tire = CreateRing(360, 20 - sideLength, 20 - middleLength, offset);
            tire.shadowType = ShadowType.directional;
            innerObject.AddChild(tire);

            // The 90-degree yaw stands the ring on edge so it faces along x like a wheel.
            tire.yRotation += 90;

            innerObject.yPosition = -20 + middleLength;
            // Bounces from -14 up to -8 or -9, since the integer Random.Range excludes its upper
            // bound 4.
            innerObject.yPositionEnd = -middleLength - UnityEngine.Random.Range(2, 4);
            innerObject.yPositionDuration = UnityEngine.Random.Range(0.3f, 0.4f);
            innerObject.yPositionRepeatMode = RepeatMode.pingPong;
            innerObject.yPositionCurve = EaseOutQuad;
            innerObject.animationDistance = 0;

            outerObject.tubeAngle = tireAngle;
            outerObject.tubeAngleEnd = outerObject.tubeAngle - (45 * direction);
            outerObject.tubeAngleRepeatMode = RepeatMode.pingPong;
            // The sway takes two bounce durations, so it stays tied to the bounce rhythm.
            outerObject.tubeAngleDuration = innerObject.yPositionDuration * 2;
            outerObject.animationDistance = 0;

            // Starts the wobble -10 degrees in the chosen direction and swings it to +10.
            tire.yRotation -= 10 * direction;
            tire.yRotationEnd = tire.yRotation + (20 * direction);
            tire.yRotationDuration = innerObject.yPositionDuration * 2;
            tire.yRotationRepeatMode = RepeatMode.pingPong;
            tire.yRotationCurve = EaseInOutQuad;

            tire.zPositionEnd = tire.zPosition - tireSpacing;
            tire.zPositionDuration = 2;
            tire.zPositionRepeatMode = RepeatMode.triggeredOnce;
            // The roll toward the player begins 296 to 325 units before the tire, and it covers
            // its full 400 units in 2.
            tire.animationDistance = tireSpacing - UnityEngine.Random.Range(75, 105);
        }

        // Pulls the cursor back 125 units, so the next level starts inside the tire run.
        z -= 125;
    }

    /// <summary>
    /// Builds twelve pulsing spheres on random angles, all nested under one container that makes a
    /// single turn around the tube. Each sphere's mech container slides 600 units forward along z
    /// from the point where the level starts. A cable container scales up and down while the pulse
    /// container bobs, and the sphere's own scale moves against the cable's scale so that its size
    /// on screen stays smaller than the scaled layer.
    /// </summary>
    public static void EntropyBeastLevel()
    {
        float mechWallLength = 600;
        int mechCount = 12;

        float cableOffset = 1.25f;
        float pulseLayerHeight = 2.5f;

        tubeAngle = 0;
        // Advances z first, so that the mech containers, offset by -600, start at the level's
        // entry point.
        z += mechWallLength;

        TubeObject container = CreateContainer();
        // Turns once in a random direction over 8 units. No repeat mode is set here.
        container.tubeAngleEnd = container.tubeAngle + (360 * (randomBool ? 1 : -1));
        container.tubeAngleDuration = 8;

        for (int i = 0; i < mechCount; i++)
        {
            TubeObject mechContainer = CreateContainer();
            container.AddChild(mechContainer);
            mechContainer.zPosition -= mechWallLength;
            mechContainer.zPositionEnd = mechContainer.zPosition + mechWallLength;
            // 600 units over 6, which is 100 units per duration unit, the same ratio used
            // throughout these levels.
            mechContainer.zPositionDuration = mechWallLength / 100;
            mechContainer.zPositionRepeatMode = RepeatMode.triggeredOnce;
            mechContainer.animationDistance = 0;

            TubeObject cableContainer = CreateContainer();
            mechContainer.AddChild(cableContainer);
            cableContainer.tubeAngle = randomAngle;

            // Gives (40 - 1.25) / (2.5 × 2) = 7.75, the factor that stretches the ±2.5 bob to
            // nearly the tube's full 40-unit width.
            float pulseLayerScale = (40 - cableOffset) / (pulseLayerHeight * 2);
            cableContainer.xScale = cableContainer.yScale = cableContainer.zScale = 1;
            cableContainer.xScaleEnd = cableContainer.yScaleEnd = cableContainer.zScaleEnd = pulseLayerScale;
            // 1.5 per half-cycle (a quarter of the 6-unit slide).
            cableContainer.xScaleDuration = cableContainer.yScaleDuration = cableContainer.zScaleDuration = (mechWallLength / 100) * 0.25f;
            cableContainer.xScaleRepeatMode = cableContainer.yScaleRepeatMode = cableContainer.zScaleRepeatMode = RepeatMode.pingPong;
            cableContainer.xScaleCurve = cableContainer.yScaleCurve = cableContainer.zScaleCurve = Linear;
            cableContainer.animationDistance = 0;

            TubeObject pulseContainer = CreateContainer();
            cableContainer.AddChild(pulseContainer);
            // Copies the cable's angle onto the pulse container, which is also nested under the
            // cable container.
            pulseContainer.tubeAngle = cableContainer.tubeAngle;
            pulseContainer.yPosition = pulseLayerHeight;
            pulseContainer.yPositionEnd = -pulseLayerHeight;
            pulseContainer.yPositionDuration = UnityEngine.Random.Range(2.25f, 2.75f);
            pulseContainer.yPositionRepeatMode = RepeatMode.pingPong;
            pulseContainer.yPositionCurve = EaseInOutQuad;
            pulseContainer.animationDistance = UnityEngine.Random.Range(-10000, 10000);

            TubeObject sphere = CreateSphere(cableOffset * 2);
            sphere.meshType = MeshType.highDensitySphere;
            pulseContainer.AddChild(sphere);
            sphere.shadingType = ShadingType.radial;

            // 2.5 / 7.75 is about 0.32, so the sphere shrinks as its parent grows, which limits
            // its final size.
            sphere.xScaleEnd = sphere.yScaleEnd = sphere.zScaleEnd = (cableOffset * 2) / pulseLayerScale;
            sphere.xScaleDuration = sphere.yScaleDuration = sphere.zScaleDuration = (mechWallLength / 100) * 0.25f;
            sphere.xScaleRepeatMode = sphere.yScaleRepeatMode = sphere.zScaleRepeatMode = RepeatMode.pingPong;
            sphere.xScaleCurve = sphere.yScaleCurve = sphere.zScaleCurve = EaseOutQuad;
        }
    }

    /// <summary>
    /// Builds eight sets of four small rings 80 units apart. In each set the rings grow from a
    /// quarter of their size while sliding 24 units out in four directions (up, down, and to either
    /// side), and then spin about two axes as the player approaches.
    /// </summary>
    public static void SpinningRingDropLevel()
    {
        int ringSetCount = 8;

        float dropDuration = 2;
        // 200 units: the drop lasts 2 at 100 units per duration unit.
        float dropDistance = (dropDuration * 100) + 0;

        float dropMin = 0;
        float dropMax = dropMin + 100;

        float nextDrop = 0;

        for (int i = 0; i < ringSetCount; i++)
        {
            z += i == 0 ? 0 : 80;
            tubeAngle = 0;

            // Each set's angle moves 60 to 299 degrees on from the last one, because the integer
            // Random.Range excludes 300.
            nextDrop = nextDrop + UnityEngine.Random.Range(60, 300);

            float ringOffsetAngle = randomAngle;

            for (int j = 0; j < 4; j++)
            {
                var parent = CreateContainer();
                var ring = CreateRing(360, 8, 0, 0.5f);

                parent.AddChild(ring);

                ring.xRotation = 90;
                ring.xRotationEnd = ring.xRotation + 360;
                // (200 - 100) / 100 = 1 for the flip about x. The yaw below takes 1.15.
                ring.xRotationDuration = (dropDistance - dropMax) / 100;
                ring.xRotationRepeatMode = RepeatMode.triggeredOnce;
                ring.xRotationCurve = EaseInOutQuad;

                // The yaw adds a shared random offset on top of the full turn, so all four rings
                // in a set end at the same random heading.
                ring.yRotationEnd = ring.yRotation + 360 + ringOffsetAngle;
                ring.yRotationDuration = (dropDistance - dropMax + 15) / 100;
                ring.yRotationRepeatMode = RepeatMode.triggeredOnce;
                ring.yRotationCurve = EaseInOutQuad;

                // The spin fires 200 units out, 115 units before the growth and slide, which fire
                // at 85.
                ring.animationDistance = dropDistance;

                parent.tubeAngle = nextDrop;
                // Rings 2 and 3 are rolled 90 degrees, so that they face along the x axis they
                // slide on.
                parent.zRotation = j >= 2 ? 90 : 0;

                // The scale grows from 0.25 to 1 over dropMax / 100 = 1.
                parent.zScale = parent.yScale = parent.xScale = 0.25f;
                parent.zScaleEnd = parent.yScaleEnd = parent.xScaleEnd = 1f;
                parent.zScaleDuration = parent.yScaleDuration = parent.xScaleDuration = dropMax / 100;
                parent.zScaleRepeatMode = parent.yScaleRepeatMode = parent.xScaleRepeatMode = RepeatMode.triggeredOnce;
                parent.xScaleCurve = parent.yScaleCurve = parent.zScaleCurve = EaseInQuad;

                if (j >= 2)
                {
                    // Even j slides to +24 and odd j to -24, giving up/down for j 0 and 1 and
                    // right/left for j 2 and 3.
                    parent.xPositionEnd = ((j % 2) == 0 ? 24 : -24);
                    parent.xPositionDuration = parent.xScaleDuration;
                    parent.xPositionRepeatMode = RepeatMode.triggeredOnce;
                    parent.xPositionCurve = EaseInQuad;
                }
                else
                {
                    parent.yPositionEnd = ((j % 2) == 0 ? 24 : -24);
                    parent.yPositionDuration = parent.xScaleDuration;
                    parent.yPositionRepeatMode = RepeatMode.triggeredOnce;
                    parent.yPositionCurve = EaseInQuad;
                }

                parent.animationDistance = dropMax - 15; 
            }
        }
    }

    /// <summary>
    /// Builds one pendulum that rides forward with a 170-degree floor ring over 600 units. The
    /// pendulum's top slides across the ring's arc while its arm swings ±arc/3 about x.
    /// </summary>
    public static void MovingPendulumLevel()
    {
        float pingpongDistance = 600;
        float pendulumPoleRadius = 3;

        tubeAngle = 0;

        TubeObject outerContainer = CreateContainer();
        outerContainer.zPositionEnd = outerContainer.zPosition + pingpongDistance;
        outerContainer.zPositionDuration = pingpongDistance / 100;
        outerContainer.zPositionRepeatMode = RepeatMode.triggeredOnce;
        // The forward ride fires 15 units out, and the ring's depth below is derived from this
        // value.
        outerContainer.animationDistance = 15;

        TubeObject mainRing = CreateRing(170, 2, 0, 1 + outerContainer.animationDistance);
        outerContainer.AddChild(mainRing);
        // Shifting the 16-unit ring back by 8 centers it on the container.
        mainRing.zPosition -= (outerContainer.animationDistance + 1) / 2;

        TubeObject pendulumTopContainer = CreateContainer();
        outerContainer.AddChild(pendulumTopContainer);
        pendulumTopContainer.yPosition = 19;
        // The top slides across the ring's arc with a 2-degree margin at each end.
        pendulumTopContainer.tubeAngle = -mainRing.arc / 2 + 2;
        pendulumTopContainer.tubeAngleEnd = mainRing.arc / 2 - 2;
        pendulumTopContainer.tubeAngleDuration = UnityEngine.Random.Range(2.5f, 3.5f);
        pendulumTopContainer.tubeAngleRepeatMode = RepeatMode.pingPong;
        pendulumTopContainer.tubeAngleCurve = EaseInOutQuad;
        pendulumTopContainer.animationDistance = UnityEngine.Random.Range(-10000, 10000);

        TubeObject pendulumContainer = CreateContainer();
        pendulumTopContainer.AddChild(pendulumContainer);
        pendulumContainer.xRotation = -mainRing.arc / 3;
        pendulumContainer.xRotationEnd = mainRing.arc / 3;
        pendulumContainer.xRotationDuration = 1;
        pendulumContainer.xRotationRepeatMode = RepeatMode.pingPong;
        pendulumContainer.xRotationCurve = EaseInOutQuad;

        var sphere = CreateSphere(pendulumPoleRadius * 2);
        pendulumContainer.AddChild(sphere);
        // With radius 3, the bob sits at -37, 40 units below the ceiling pivot.
        sphere.yPosition = -40 + pendulumPoleRadius;

        var cylinder = CreateCylinder(1, 38 - pendulumPoleRadius , 1);
        cylinder.shadowType = ShadowType.none;
        pendulumContainer.AddChild(cylinder);
        // Works out to (18 - 17) / 2 - 36 / 2 = -17.5, the midpoint of a 35-unit arm.
        cylinder.yPosition = (18 + (-20 + pendulumPoleRadius)) / 2 - (39 - pendulumPoleRadius) / 2;

        var base2 = CreateCylinder(1, 15, 1);
        pendulumContainer.AddChild(base2);
        base2.shadingType = ShadingType.none;
        // The base is placed from the bob's position plus half its own yScale, so it follows any
        // change to either value.
        base2.yPosition = sphere.yPosition + base2.yScale / 2;

        // Moves z past the pendulum's full 600-unit ride plus 20.
        z += pingpongDistance + 20;
    }

    /// <summary>
    /// Builds eight rows 100 units apart, each with three ceiling columns. Each row leaves a
    /// different column open from the row before, and the two remaining columns slam down to the
    /// floor and rise again.
    /// </summary>
    public static void CeilingSlamLevel()
    {
        int slamCount = 8;
        int columnCount = 3;
        float spacing = 100;

        // Each column covers 40 / 3, about 13.3, units of the tube's width.
        float pillarArc = 40f / columnCount;

        int columnX = UnityEngine.Random.Range(0, columnCount);

        for (int i = 0; i < slamCount; i++)
        {
            z += i == 0 ? 0 : spacing;
            tubeAngle = 0;

            // Adding 1 or 2 modulo 3 always moves the gap to a different column from the previous
            // row.
            columnX = (columnX + UnityEngine.Random.Range(1, columnCount)) % columnCount;

            for (int j = 0; j < columnCount; j++)
            {
                if (j != columnX)
                {
                    var column = CreateCubePillar(pillarArc, spacing, 1);
                    column.shadingType = ShadingType.radial;
                    column.shadowType = ShadowType.radial;
                    column.xRotation = 90;

                    // Column centers are at about -13.3, 0 and 13.3.
                    column.xPosition = -20 + pillarArc / 2 + pillarArc * j;
                    column.yPosition = 15.5f;
                    column.yPositionEnd = -19;
                    column.yPositionDuration = spacing / 100 / 2;
                    column.yPositionRepeatMode = RepeatMode.triggeredPingPong;
                    column.yPositionCurve = EaseInCubic;
                    
                    // The slam triggers 50 units plus (i + 2) rows before the column, for example
                    // 250 for the first row. The slam takes 0.5 each way.
                    column.animationDistance = column.yPositionDuration * 100 + ((i + 2) * spacing);
                }
            }
        }

        // Adds one more spacing after the last row.
        z += spacing;
    }

    /// <summary>
    /// Builds five formations 150 units apart. Each formation has six lines of invaders that loop
    /// from near the ceiling to below the floor, and each line of four lanes leaves one lane empty.
    /// </summary>
    public static void InvadersLevel()
    {
        float invaderRows = 5;
        int invaderColumns = 6;
        int invadersPerRow = 4;

        tubeAngle = 0;

        // Tracks the empty lane across all lines and formations.
        int holeColumn = UnityEngine.Random.Range(0, invadersPerRow);

        for (float i = 0; i < invaderRows; i++)
        {
            z += i == 0 ? 0 : 150;
            float initialDistance = UnityEngine.Random.Range(-10000, 10000);
            for (int j = 0; j < invaderColumns; j ++)
            {
                // Adding 1 to 3 and wrapping at 4 always moves the empty lane to a different slot
                // from the previous line.
                holeColumn += UnityEngine.Random.Range(1, invadersPerRow);
                while (holeColumn >= invadersPerRow)
                {
                    holeColumn -= invadersPerRow;
                }

                for (int k = 0; k < invadersPerRow; k ++)
                {
                    if (k != holeColumn)
                    {
                        var container = CreateContainer();
                        var body = CreateCube(6, 4, 2);
                        var leg1 = CreateCube(3, 1, 1);
                        var leg2 = CreateCube(3, 1, 1);

                        container.AddChild(body);
                        container.AddChild(leg1);
                        container.AddChild(leg2);

                        leg1.zRotation = -30;
                        leg1.xPosition = -2;
                        leg1.yPosition = -3;

                        leg2.zRotation = 30;
                        leg2.xPosition = 2;
                        leg2.yPosition = -3;

                        // Lane centers are at -15, -5, 5 and 15.
                        container.xPosition = -20 + 40f / invadersPerRow * (k + 0.5f);
                        container.yPosition = 40f - (80f / (invaderColumns + 1));
                        // Falls from about 28.6 to about -45.7, a drop of 6.5 line spacings (80 /
                        // 7 each).
                        container.yPositionEnd = container.yPosition - (80f / (invaderColumns + 1) * (invaderColumns + 0.5f));
                        // Loop time goes from 6 for the first formation to 3 for the last (i = 4).
                        container.yPositionDuration = 6 - (3 * (i / (invaderRows - 1)));
                        container.yPositionRepeatMode = RepeatMode.loop;

                        // Each line's phase is offset by one sixth of the loop, so the six lines
                        // fall one behind another like rows of invaders. A random base offset is
                        // shared by each formation.
                        container.animationDistance = (container.yPositionDuration * 100) / invaderColumns * (j + 1) + initialDistance;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Builds three rounds of full rings whose gaps (opened to 270 degrees when triggered) show a
    /// sequence of quarter-turn moves, and then repeat that sequence shifted to continue from where
    /// it ended. Rounds 1 to 3 have 2, 3 and 4 steps.
    /// </summary>
    public static void SimonSaysLevel()
    {
        int simonSaysLevels = 4;

        // Picks a starting angle of 0, 90, 180 or 270.
        int currentTubeAngle = 90 * UnityEngine.Random.Range(0, 4);
        int leftoverTubeAngle = 0;

        for (int i = 1; i < simonSaysLevels; i ++)
        {
            z += i == 0 ? 0 : 120;

            int[] simonNumbers = new int[i + 1];
            for (int j = 0; j < simonNumbers.Length; j++)
            {
                if(j > 0)
                {
                    // Each step turns 90 degrees either way from the previous step.
                    simonNumbers[j] = simonNumbers[j - 1] + 90 * (randomBool ? 1 : -1);
                }
                else
                {
                    simonNumbers[j] = currentTubeAngle;
                }
            }

            // The next round starts where this round's sequence ends.
            currentTubeAngle = simonNumbers[simonNumbers.Length - 1];
            // The net turn of this round is used to shift the repeat pass.
            leftoverTubeAngle = currentTubeAngle - simonNumbers[0];

            for(int j = 0; j < 2; j ++)
            {
                // Pass j = 0 shows the sequence, and pass j = 1 replays it shifted. Together the
                // passes add 75 units plus 50 per ring.
                z += j == 0 ? 0 : 75;
                for(int k = 0; k <= i; k ++)
                {
                    z += (j == 0 && k == 0) ? 0 : 50;
                    var emptyRing = CreateRing(360, 4, 0, 1);

                    if(j == 0)
                    {
                        emptyRing.tubeAngle = simonNumbers[k];
                    }
                    else
                    {
                        emptyRing.tubeAngle = leftoverTubeAngle + simonNumbers[k];
                    }
                    Debug.Log(emptyRing.tubeAngle);

                    emptyRing.arcEnd = 270;
                    emptyRing.arcDuration = 0.125f;
                    emptyRing.arcRepeatMode = RepeatMode.triggeredOnce;

                    // All first-pass rings, and the first ring of the repeat, open 1000 units out.
                    // The other repeat rings open only 50 units before the player.
                    if (j == 0 || k == 0)
                    {
                        emptyRing.animationDistance = 1000;
                    }
                    else
                    {
                        emptyRing.animationDistance = 50;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Builds three volleys of ten arrows. Each arrow rises, arcs and falls back toward the player
    /// over 250 units, and its start is staggered by a shuffled order so the arrows launch one
    /// after another.
    /// </summary>
    public static void ArcheryLevel()
    {
        int platformCount = 3;
        float platformDistance = 250;

        int archerArrowCount = 10;

        float archerHeight = 30;
        float arrowDiameter = 0.5f;

        float arrowHeadLength = 6;
        float arrowHeadDiameter = 3;
        float arrowHeadPoint = 0.2f;

        float upperFinLength = 3;
        float upperFinWidth = 8;
        float upperFinThickness = 0.1f;

        int[] selectedArchers = new int[archerArrowCount];

        for (int i = 0; i < selectedArchers.Length; i++)
        {
            selectedArchers[i] = i;
        }

        // Fisher–Yates shuffle: each archer gets a distinct launch slot from 0 to 9.
        for (int i = 0; i < selectedArchers.Length; i ++)
        {
            int swapPosition = UnityEngine.Random.Range(i, selectedArchers.Length);
            int placeHolder = selectedArchers[i];
            selectedArchers[i] = selectedArchers[swapPosition];
            selectedArchers[swapPosition] = placeHolder;
        }

        tubeAngle = 0;
        z += 80;

        for (int i = 0; i < platformCount; i ++)
        {
            z += i == 0 ? 0 : 325;

            for (int j = 0; j < archerArrowCount; j ++)
            {
                TubeObject platform = CreateContainer();
                TubeObject platformFinal = CreateContainer();
                platform.AddChild(platformFinal);
                
                // platformFinal is pushed forward half the distance and platformInitial back by
                // the same amount. Their positions cancel, but platformFinal's rotation pivot sits
                // 125 units ahead of the arrow.
                platformFinal.zPosition += (platformDistance / 2);

                TubeObject platformInitial = CreateContainer();
                platformFinal.AddChild(platformInitial);
                platformInitial.zPosition -= (platformDistance / 2);

                TubeObject platformOffset = CreateContainer();
                platformInitial.AddChild(platformOffset);

                TubeObject arrowShaft = CreateCylinder(arrowDiameter, archerHeight - arrowHeadLength, arrowDiameter);
                platformOffset.AddChild(arrowShaft);
                arrowShaft.yPosition = -arrowHeadLength / 2;

                TubeObject arrowHead = CreatePyramid(arrowHeadDiameter, arrowHeadLength, arrowHeadPoint);
                platformOffset.AddChild(arrowHead);
                // The head sits at the top of the 30-unit arrow, above a 24-unit shaft.
                arrowHead.yPosition = (archerHeight / 2) - (arrowHeadLength / 2);

                TubeObject fin1 = CreatePyramid(upperFinLength, upperFinWidth, upperFinThickness);
                platformOffset.AddChild(fin1);
                fin1.yPosition = -(archerHeight / 2) + (upperFinWidth / 2) + 1;

                TubeObject fin2 = CreatePyramid(upperFinLength, upperFinWidth, upperFinThickness);
                platformOffset.AddChild(fin2);
                fin2.yPosition = -(archerHeight / 2) + (upperFinWidth / 2) + 1;
                // The second fin is turned 90 degrees, so the two fins form a cross.
                fin2.yRotation = 90;

                platformOffset.yRotation = 90;
                platformOffset.yRotationEnd = platformOffset.yRotation + (UnityEngine.Random.Range(-180, 180));
                platformOffset.yRotationDuration = platformDistance / 100;
                platformOffset.yRotationRepeatMode = RepeatMode.triggeredOnce;
                platformOffset.yRotationCurve = EaseInOutQuad;
                platformOffset.animationDistance = 50;

                platformInitial.yPosition = -15.5f - (0 * Mathf.Abs(((archerArrowCount - 1) * 0.5f) - (j)));
                
                // Spreads the ten arrows 36 degrees apart, starting at -18.
                platform.tubeAngle = (360f / archerArrowCount) * (j - 0.5f);
                platform.tubeAngleEnd = platform.tubeAngle + (UnityEngine.Random.Range(30f, 60f)) * (randomBool ? 1 : -1);
                platform.tubeAngleDuration = platformDistance / 100;
                platform.tubeAngleRepeatMode = RepeatMode.triggeredOnce;
                platform.tubeAngleCurve = EaseInOutQuad;

                // The outer container rises 6 to 12 units with ease-out, and platformFinal then
                // drops by that amount plus 1 to 4 more with ease-in, which gives an arc that ends
                // lower than it began.
                platform.yPositionEnd = UnityEngine.Random.Range(6f, 12f);
                platform.yPositionDuration = (platformDistance / 100) / 2;
                platform.yPositionRepeatMode = RepeatMode.triggeredOnce;
                platform.yPositionCurve = EaseOutQuad;

                // Pushes each arrow 0 to 72 units further back by its shuffled slot, which
                // staggers the arrival times.
                platform.zPosition -= 8 * selectedArchers[j];
                platform.zPositionEnd = platform.zPosition + platformDistance;
                platform.zPositionDuration = platformDistance / 100;
                platform.zPositionRepeatMode = RepeatMode.triggeredOnce;
                platform.zPositionCurve = EaseInCubic;

                platform.animationDistance = platformOffset.animationDistance;

                platformFinal.yPositionEnd = -platform.yPositionEnd - (UnityEngine.Random.Range(1, 5));
                platformFinal.yPositionDuration = platform.yPositionDuration;
                platformFinal.yPositionRepeatMode = RepeatMode.triggeredOnce;
                platformFinal.yPositionCurve = EaseInQuad;

                platformFinal.animationDistance = platform.animationDistance;

                // platformInitial tilts from 70 to 110 degrees about x with no trigger distance,
                // which points the arrow along its flight.
                platformInitial.xRotation = 70;
                platformInitial.xRotationEnd = 110;
                platformInitial.xRotationDuration = platformDistance / 100;
                platformInitial.xRotationRepeatMode = RepeatMode.triggeredOnce;

                platformInitial.animationDistance = 0;
            }
        }

        z += platformDistance;
    }

    /// <summary>
    /// Builds five mines 150 units apart. Each is a spinning core with 14 spikes. When triggered at
    /// 55 units, the core shrinks to nothing while the spikes shoot outward. The whole mine also
    /// shakes in x, and the core container later makes two random turns around the tube.
    /// </summary>
    public static void SpikyMinesLevel()
    {
        int spikyBalls = 5;
        float coreRadius = 6;
        float coneWidth = 4;
        float coneHeight = 6;
        float spawnDuration = 0.1f;
        float spawnDistance = 55;

        for(int i = 0; i < spikyBalls; i ++)
        {
            z += i == 0 ? 0 : 150;
            tubeAngle = 0;

            TubeObject mineContainer = CreateContainer();
            TubeObject coreContainer = CreateContainer();

            mineContainer.AddChild(coreContainer);

            TubeObject core = CreateSphere(coreRadius * 2);
            coreContainer.AddChild(core);
            core.shadingType = ShadingType.radial;

            core.xScaleEnd = core.yScaleEnd = core.zScaleEnd = 0;
            core.xScaleDuration = core.yScaleDuration = core.zScaleDuration = spawnDuration;
            core.xScaleRepeatMode = core.yScaleRepeatMode = core.zScaleRepeatMode = RepeatMode.triggeredOnce;
            core.xScaleCurve = core.yScaleCurve = core.zScaleCurve = EaseInQuad;

            core.animationDistance = spawnDistance;

            for (int j = 0; j < 4; j++)
            {
                // The rings of spikes are: j = 0 and j = 3 have one spike each (at 0 and 180
                // degrees of pitch), and j = 1 and j = 2 have six each (at 60 and 120 degrees, 60
                // degrees apart in yaw).
                int coneCount = (j == 0 || j == 3) ? 1 : 6;

                for (int k = 0; k < coneCount; k ++)
                {
                    var angleContainer = CreateContainer();
                    coreContainer.AddChild(angleContainer);

                    var cone = CreatePyramid(coneWidth, coneHeight, coneWidth);
                    angleContainer.AddChild(cone);
                    cone.yPosition = coreRadius;

                    angleContainer.xRotation = 60 * j;
                    // Integer division gives 60 for the six-spike rings and 360 for the single
                    // spikes.
                    angleContainer.yRotation = (360 / coneCount) * k;

                    float coneDistance = 0;

                    // Travel works out to 12 for the two pole spikes, 32 for spikes k = 0 and k =
                    // 3 in the middle rings, and 14 for the rest, after subtracting half the cone
                    // height and adding 1.
                    if(j == 0 || j == 3)
                    {
                        coneDistance = 20 - cone.yPosition;
                    }
                    else if(k == 0 || k == 3)
                    {
                        coneDistance = 40 - cone.yPosition;
                    }
                    else
                    {
                        coneDistance = 22 - cone.yPosition;
                    }

                    coneDistance = coneDistance - (coneHeight / 2) + 1;

                    cone.yPositionEnd = cone.yPosition + coneDistance;
                    // Duration scales with distance relative to 14 units, so all spikes move at
                    // the same speed. For example, 32 units takes about 0.23.
                    cone.yPositionDuration = spawnDuration * (coneDistance / (20 - cone.yPosition));
                    cone.yPositionRepeatMode = RepeatMode.triggeredOnce;
                    cone.yPositionCurve = EaseInQuad;

                    cone.animationDistance = spawnDistance;
                }
            }


            coreContainer.tubeAngle = randomAngle;
            coreContainer.tubeAngleEnd = coreContainer.tubeAngle + (720 * (randomBool ? 1 : -1));
            coreContainer.tubeAngleDuration = 8;
            // The double turn fires only at 850, long after the spikes have burst.
            coreContainer.animationDistance = 850;
            coreContainer.tubeAngleRepeatMode = RepeatMode.triggeredOnce;

            mineContainer.xPositionShakingAmount = 2;
            mineContainer.xPositionShakingDistance = 500;

            mineContainer.animationDistance = spawnDistance;
        }
    }

    /// <summary>
    /// Builds three rotating doors 275 units apart. Each door is three copies of a panel set, 120
    /// degrees apart, spinning about an x axis at y = 10, and each copy leaves out a different
    /// panel. The panel in slot 1 is split into two halves placed at the center.
    /// </summary>
    public static void RotatingPanelDoorLevel()
    {
        int doorCount = 3;
        int panelsPerDoor = 3;
        float panelSpacing = 2;
        // (40 - 4 × 2) / 3 gives about 10.67 per panel.
        float panelWidth = (40 - ((panelsPerDoor + 1) * panelSpacing)) / panelsPerDoor;

        for(float i = 0; i < doorCount; i++)
        {
            z += i == 0 ? 0 : 275;

            tubeAngle = 0;

            int direction = randomBool ? 1 : -1;
            // Rotates which panel slot falls in the center for this door.
            int startSpinOffset = UnityEngine.Random.Range(0, 4);

            for (int j = 0; j < panelsPerDoor; j ++)
            {
                TubeObject degreeContainer = CreateContainer();
                TubeObject doorContainer = CreateContainer();

                degreeContainer.AddChild(doorContainer);
                degreeContainer.yPosition = 10;

                for (int k = 0; k < panelsPerDoor; k ++)
                {
                    if(k != j)
                    {
                        // Maps panel k to a slot, shifted by the door's random offset.
                        int skipPanel = (startSpinOffset + k) % panelsPerDoor;
                        if(skipPanel == 1)
                        {
                            TubeObject leftSide = CreateCubePillar(panelWidth / 2, 30, 2);
                            doorContainer.AddChild(leftSide);
                            leftSide.xPosition = panelWidth / 4;
                            leftSide.shadowType = ShadowType.none;

                            TubeObject rightSide = CreateCubePillar(panelWidth / 2, 30, 2);
                            doorContainer.AddChild(rightSide);
                            rightSide.xPosition = -panelWidth / 4;
                            rightSide.shadowType = ShadowType.none;
                        }
                        else
                        {
                            TubeObject panel = CreateCubePillar(panelWidth, 30, 2);
                            doorContainer.AddChild(panel);
                            // Slots 0 and 2 land at about -12.67 and 12.67, mirrored when
                            // direction is -1.
                            panel.xPosition = -20 + panelSpacing + panelWidth / 2 + (panelWidth + panelSpacing) * skipPanel;
                            panel.xPosition *= direction;
                        }
                    }
                }

                // Hangs the panel set 15 below the pivot, so the panels sweep through the tube as
                // the pivot turns.
                doorContainer.yPosition = -15;
                degreeContainer.xRotation = 120 * j;
                // All three copies start 10 degrees back from their 120-degree steps and turn a
                // full -360.
                degreeContainer.xRotation += -10;
                degreeContainer.xRotationEnd = degreeContainer.xRotation - 360;
                // One turn takes 3.5, then 3, then 2.5 for the three doors, since i is a float.
                degreeContainer.xRotationDuration = 3.5f - (i / (doorCount - 1));
            }

            TubeObject axle1 = CreateCylinderPillar(3, 19, 3);
            axle1.zRotation = 90;
            axle1.xPosition = -axle1.yScale / 2;
            axle1.yPosition = 10;
            axle1.shadowType = ShadowType.radial;

            TubeObject axle2 = CreateCylinderPillar(3, 19, 3);
            axle2.zRotation = 90;
            axle2.xPosition = axle2.yScale / 2;
            axle2.yPosition = 10;
            axle2.shadowType = ShadowType.radial;
        }
    }

    /// <summary>
    /// Builds a trench of about 35 segments along 900 units. Each segment has two wall pillars
    /// leaving a 30-unit gap, plus an upper and a lower column inside that gap. The segment rocks
    /// 45 degrees around the tube, and because of the staggered phases the motion travels along the
    /// trench as a wave.
    /// </summary>
    public static void TrenchRun2Level()
    {
        int dividerCount = 35;
        int totalLevelLength = 900;

        float gapSize = 30;

        // About 25.7 units per segment.
        float dividerLength = (float)totalLevelLength / dividerCount;
        int trenchCount = (int)(totalLevelLength / dividerLength);

        int direction = randomBool ? 1 : -1;

        for (int i = 0; i < trenchCount; i++)
        {
            z += i == 0 ? 0 : dividerLength;

            TubeObject container = CreateContainer();
            TubeObject leftPillar = CreateCubePillar((40 - gapSize) / 2, 30, dividerLength);
            TubeObject rightPillar = CreateCubePillar((40 - gapSize) / 2, 30, dividerLength);

            container.AddChild(leftPillar);
            container.AddChild(rightPillar);

            if (i > 0)
            {
                // After the first segment, the pillars swap their y and z scales and tilt 90
                // degrees about x.
                leftPillar.yScale = rightPillar.yScale = dividerLength;
                leftPillar.zScale = rightPillar.zScale = 30;
                leftPillar.xRotation = rightPillar.xRotation = 90; 
            }

            // Each wall is 5 units wide, centered at -17.5 and 17.5.
            leftPillar.xPosition = -20 + (40 - gapSize) / 4;
            rightPillar.xPosition = 20 - (40 - gapSize) / 4;

            // Places the columns 5 units to one side of the gap's center.
            float dangerRadius = gapSize / 6 * (randomBool ? 1 : -1);
            float dangerOffset = UnityEngine.Random.Range(-80, 80);

            TubeObject upperColumn = CreateCylinderPillar(4, 20, 4);
            container.AddChild(upperColumn);
            upperColumn.tubeAngle = dangerOffset;
            upperColumn.xPosition = dangerRadius;
            // The columns stack at y 0 to 20 and -20 to 0, so together they span the full tube
            // height at one x.
            upperColumn.yPosition = upperColumn.yScale / 2;

            TubeObject lowerColumn = CreateCylinderPillar(4, 20, 4);
            container.AddChild(lowerColumn);
            lowerColumn.tubeAngle = dangerOffset;
            lowerColumn.xPosition = dangerRadius;
            lowerColumn.yPosition = -lowerColumn.yScale / 2;

            container.tubeAngleEnd = container.tubeAngle + (15 * 3 * direction);

            // 2.25 per swing, a quarter of the level's 9-unit length.
            container.tubeAngleDuration = (totalLevelLength / 100f) / 4;
            container.tubeAngleRepeatMode = RepeatMode.pingPong;
            container.tubeAngleCurve = EaseInOutQuad;

            // Each segment's phase trails the one before it by one segment length, which makes the
            // swing move along the trench as the player advances.
            container.animationDistance = 25 + (dividerLength * i);
        }

        // Adds one segment length after the last segment.
        z += dividerLength;
    }
}
