/*
 * Builds a series of obstacle sections for a level that runs down a tube. Each static method
 * places objects relative to the shared cursor z and usually moves z forward between groups.
 * Several methods also set or read the shared tubeAngle. Objects are grouped by nesting them with
 * AddChild, so animations on parents and children combine. Each animated property is set up the
 * same way: a start value, an End value, a Duration, a RepeatMode, an optional Curve, and an
 * animationDistance that the file's own comments treat as a trigger offset. Variety comes from
 * randomBool, randomAngle and UnityEngine.Random.Range.
 */
using System;
using UnityEngine;

public partial class Levels{

    /// <summary>
    /// Places six rings that shrink and drop. Ring 0 and some random others then rise and grow back
    /// to full size. Ring 1 and the rest bounce on a ping-pong container instead. Each ring's outer
    /// container is turned to a random-walk tube angle.
    /// </summary>
    public static void RingDropLevel(){
        int ringCount = 6;
        float baseDistance = 140f;
        float ringScale = 0.25f;
        float dropDuration = 0.4f;
        float riseDuration = 0.4f;
        float ringAngle = 0f;
        
        // Resets the shared tubeAngle before the rings are created. Each ring's own angle comes
        // from its outer container at the end of the loop.
        tubeAngle = 0f;
        for(int i = 0; i < ringCount; i++){
            // The first ring sits at the current z and the rest follow 120 units apart, so the six
            // rings span 600 units.
            z += (i == 0)?0:120;

            var ring = CreateRing(315f, 10f, 0f, 2f * ringScale);
            ring.zScale = ring.yScale = ring.xScale = ringScale;
            // With ringScale 0.25 this gives a start height of 15 and an end height of -15, so the
            // scaled ring drops from near the top to near the bottom of the 40-unit tube.
            ring.yPosition = 20f - ringScale * 20f;
            ring.yPositionEnd = -20f + ringScale * 20f;
            ring.yPositionDuration = dropDuration;
            ring.yPositionRepeatMode = RepeatMode.triggeredOnce;
            ring.yPositionCurve = EaseInQuad;
            // Later rings trigger earlier. Ring 0 gets 140 and ring 5 gets 115. The bounce branch
            // overrides this value.
            ring.animationDistance = baseDistance - i * 5f;

            var container = CreateContainer();
            // Ring 0 always takes the rise-and-grow branch and ring 1 always bounces. Rings 2 to 5
            // pick a branch at random.
            if (i != 1 && (i == 0 || randomBool)){
                var container2 = CreateContainer();
                container2.AddChild(ring);

                // The rise ends at the negation of the ring's end height, which is +15 with
                // ringScale 0.25.
                container2.yPositionEnd = -ring.yPositionEnd;
                container2.yPositionDuration = riseDuration;
                container2.yPositionRepeatMode = RepeatMode.triggeredOnce;
                container2.yPositionCurve = EaseOutQuart;
                // This triggers dropDuration * 100 = 40 units after the ring's drop trigger. The
                // same factor of 100 appears elsewhere as units per second, so this is about when
                // the 0.4 s drop finishes.
                container2.animationDistance = ring.animationDistance - dropDuration * 100f;

                var container3 = CreateContainer();
                container3.AddChild(container2);
                container3.zScale = container3.yScale = container3.xScale = 1f;
                // The scale grows from 1 to 1/ringScale, which is 4, so the ring's own 0.25 scale
                // is cancelled out as the ring rises.
                container3.zScaleEnd = container3.yScaleEnd = container3.xScaleEnd = 1f / ringScale;
                container3.zScaleDuration = container3.yScaleDuration = container3.xScaleDuration = riseDuration;
                container3.xScaleRepeatMode = container3.yScaleRepeatMode = container3.zScaleRepeatMode = RepeatMode.triggeredOnce;
                container3.xScaleCurve = container3.yScaleCurve = container3.zScaleCurve = EaseInQuad;
                // Uses the same offset as container2, so the rise and the growth start together.
                container3.animationDistance = ring.animationDistance - dropDuration * 100f;

                container.AddChild(container3);
            }else{
                // Every bouncing ring uses 120, whatever its index.
                ring.animationDistance = baseDistance - 20f;
                var container4 = CreateContainer();
                container4.AddChild(ring);
                container4.yPositionEnd = 13f;
                container4.yPositionDuration = 0.4f;
                container4.yPositionRepeatMode = RepeatMode.triggeredPingPong;
                container4.yPositionCurve = EaseOutCubic;
                // This gives 120 - 40 = 80, so the bounce starts 40 units after the drop trigger.
                container4.animationDistance = ring.animationDistance - dropDuration * 100f;
                container.AddChild(container4);
            }

            // The angle steps 30 degrees left or right for each ring. It changes before it is
            // used, so ring 0 already sits at +30 or -30.
            ringAngle += 30 * (randomBool ? 1 : -1);

            container.tubeAngle = ringAngle;
        }
    }

    /// <summary>
    /// Sends a big sphere 750 units forward while it shrinks to nothing over the same 7.5 s. Small
    /// spheres are spread along that path at random tube angles. Each one pops in and falls toward
    /// the floor, and all of them share the big sphere's trigger offset.
    /// </summary>
    public static void BallSpitterLevel(){
        float animationDistance = 100f;
        float spitDistance = 750f;
        float bigRadius = 10f;
        // The factor 4.18879032 is 4π/3, so this is the volume of a sphere with radius 10.
        float bigVolume = 4.18879032f * Mathf.Pow(bigRadius, 3f);
        float smallRadius = 2f;
        float smallVolume = 4.18879032f * Mathf.Pow(smallRadius, 3f);
        // The volume ratio is (10/2)^3 = 125, so 124 small balls are made.
        int ballCount = (int)(bigVolume / smallVolume) - 1;

        var bigBall = CreateSphere(bigRadius * 2f);
        bigBall.shadowType = ShadowType.none;
        // The start scale matches the diameter passed to CreateSphere.
        bigBall.zScale = bigBall.yScale = bigBall.xScale = bigRadius * 2f;
        bigBall.zScaleEnd = bigBall.yScaleEnd = bigBall.xScaleEnd = 0f;
        // spitDistance / 100 gives 7.5 s to cover 750 units, the same 100 units per second used for
        // the z travel.
        bigBall.zScaleDuration = bigBall.yScaleDuration = bigBall.xScaleDuration = spitDistance / 100f;
        bigBall.xScaleRepeatMode = bigBall.yScaleRepeatMode = bigBall.zScaleRepeatMode = RepeatMode.triggeredOnce;
        bigBall.xScaleCurve = bigBall.yScaleCurve = bigBall.zScaleCurve = EaseInCubic;
        bigBall.zPositionEnd = bigBall.zPosition + spitDistance;
        bigBall.zPositionDuration = spitDistance / 100f;
        bigBall.zPositionRepeatMode = RepeatMode.triggeredOnce;
        bigBall.animationDistance = animationDistance;
        for(int ballIndex = 0; ballIndex < ballCount; ballIndex++){
            var smallBall = CreateSphere(smallRadius * 2f);
            smallBall.tubeAngle = randomAngle;
            // Spaces ball k at (k+1)/124 of the path plus one big-ball diameter. The first ball
            // lands about 26.05 units ahead and the last one 770 units ahead.
            smallBall.zPosition += (float)(ballIndex + 1) / ballCount * spitDistance + bigRadius * 2f;
            // Each small ball starts invisible at scale 0 and reaches its 4-unit diameter in 0.1
            // s.
            smallBall.zScale = smallBall.yScale = smallBall.xScale = 0f;
            smallBall.zScaleEnd = smallBall.yScaleEnd = smallBall.xScaleEnd = smallRadius * 2f;
            smallBall.zScaleDuration = smallBall.yScaleDuration = smallBall.xScaleDuration = 0.1f;
            smallBall.xScaleRepeatMode = smallBall.yScaleRepeatMode = smallBall.zScaleRepeatMode = RepeatMode.triggeredOnce;
            smallBall.yPositionEnd = -19f;
            smallBall.yPositionDuration = 0.25f;
            smallBall.yPositionRepeatMode = RepeatMode.triggeredOnce;
            smallBall.yPositionCurve = EaseInQuad;
            // This offset is shared with the big ball, so the spit and every ball's pop and fall
            // use the same trigger value.
            smallBall.animationDistance = animationDistance;
        }
        // Moves the cursor past the end of the spit path, so the next section starts after it.
        z += spitDistance;
    }

    /// <summary>
    /// Carries a small flattened ring near the floor 600 units forward on a container while the
    /// ring flips half a turn. The container swings the ring sideways and back. Both motions take
    /// the full 6 s ride.
    /// </summary>
    public static void TrappedLevel(){
        float animationDistance = 600f;
        float flipDuration = 6f;
        tubeAngle = 0f;
        CreateRing(315f, 2f, 0f, 1f);
        var smallRing = CreateRing(360f, 5f, 0f, 1f);
        // Only x and y are squashed to 0.4. The depth is left unchanged.
        smallRing.xScale = smallRing.yScale = 0.4f;
        smallRing.yPosition = -18f;
        smallRing.xRotationEnd = smallRing.xRotation + 180f;
        smallRing.xRotationDuration = flipDuration;
        smallRing.xRotationRepeatMode = RepeatMode.triggeredOnce;
        smallRing.animationDistance = 15f;
        var container = CreateContainer();
        container.AddChild(smallRing);
        container.zPositionEnd = container.zPosition + animationDistance;
        // The container travels 600 units at 100 units per second (6 s), matching flipDuration, so
        // the flip lasts as long as the ride.
        container.zPositionDuration = animationDistance / 100f;
        container.zPositionRepeatMode = RepeatMode.triggeredOnce;
        // The integer Range excludes its upper bound, so the swing is 30 to 49 degrees, either
        // way.
        container.tubeAngleEnd = container.tubeAngle + UnityEngine.Random.Range(30, 50) * (randomBool ? 1 : -1);
        // A ping-pong of 3 s each way goes out and back in 6 s, which is the length of the ride.
        container.tubeAngleDuration = animationDistance / 100f / 2f;
        container.tubeAngleRepeatMode = RepeatMode.triggeredPingPong;
        container.tubeAngleCurve = EaseInOutQuad;
        // Moves the cursor past the container's travel.
        z += animationDistance;
    }

    /// <summary>
    /// Builds five pairs of rows. Each row has four cubes across the tube that bob up and down,
    /// shrink and grow, and orbit the tube. The second row of each pair sits on the opposite side
    /// of the tube.
    /// </summary>
    public static void CubeWarpLevel(){
        int rowCount = 10;
        int cubeCount = 4;
        float cubeSize = 3f;
        // With four cubes this gives 34/3 ≈ 11.33, so the cube x positions are -17, -5.67, 5.67
        // and 17, symmetric about the centre.
        float cubeSpacing = 34f / (cubeCount - 1);
        // This local variable hides the shared tubeAngle. Each cube gets its angle directly, and
        // the shared field is never changed here.
        float tubeAngle = randomAngle;
        int direction = 1;
        int animationDistance = 0;

        for(int i = 0; i < rowCount; i++){
            // The cursor only moves before even rows after the first, so the two rows of a pair
            // share a z. The five pairs span 640 units.
            z += ((i == 0 || i % 2 == 1)?0:160);
            // Each odd row mirrors its partner on the opposite side of the tube and reuses the
            // partner's spin direction and phase.
            tubeAngle = ((i % 2 == 0) ? randomAngle : (tubeAngle + 180f));
            direction = ((i % 2 == 0) ? (randomBool ? 1 : -1) : direction);
            // Each pair gets a random phase from -10000 up to 9999.
            animationDistance = ((i % 2 == 0)?UnityEngine.Random.Range(-10000, 10000):animationDistance);
            for (int cubeIndex = 0; cubeIndex < cubeCount; cubeIndex++){
                var cube = CreateCube(cubeSize, cubeSize, cubeSize);
                cube.xPosition = -17f + cubeSpacing * cubeIndex;
                // This is 20·cos(asin(|x|/20)): the height of the tube wall above chord x, less the
                // cube size. At x = -17 that is about 10.54 - 3, giving 7.54.
                cube.yPosition = 20f * Mathf.Sin(Mathf.Deg2Rad * (90f - Mathf.Rad2Deg * Mathf.Asin(Mathf.Abs(cube.xPosition) / 20f))) - cubeSize;
                // The cube bobs between matching heights above and below the centre. The outer
                // cubes go from +7.54 to -7.54, and the inner ones from about 16.18 to -16.18.
                cube.yPositionEnd = -cube.yPosition;
                cube.yPositionDuration = 1.5f;
                cube.yPositionRepeatMode = RepeatMode.pingPong;
                cube.yPositionCurve = EaseInOutQuad;
                cube.xRotation = 90f;
                cube.xRotationEnd = 90 + 360 * (randomBool ? 1 : -1);
                cube.xRotationDuration = 1f;
                cube.zScale = cube.yScale = cube.xScale = cubeSize;
                cube.zScaleEnd = cube.yScaleEnd = cube.xScaleEnd = cubeSize / 2f;
                // The scale ping-pongs over 0.75 s, half the bob time, between size 3 and 1.5.
                cube.zScaleDuration = cube.yScaleDuration = cube.xScaleDuration = cube.yPositionDuration / 2f;
                cube.xScaleRepeatMode = cube.yScaleRepeatMode = cube.zScaleRepeatMode = RepeatMode.pingPong;
                cube.xScaleCurve = cube.yScaleCurve = cube.zScaleCurve = EaseInOutQuad;
                cube.tubeAngle = tubeAngle;
                // Makes a full orbit around the tube in 6 s, in the direction chosen for the pair.
                cube.tubeAngleEnd = tubeAngle + 360 * direction;
                cube.tubeAngleDuration = 6f;
                cube.animationDistance = animationDistance;
            }
        }
    }

    /// <summary>
    /// Places 20 rings 50 units apart. Each ring slides across the tube from x -21 to 21 while its
    /// size ping-pongs, and each has a trigger offset further back than the one before.
    /// </summary>
    public static void PhasersLevel(){
        for(int i = 0,n=20; i < n; i++){
            z += ((i == 0)?0:50);

            var ring = CreateRing(360f, 4f, 0f, 1f);
            ring.yRotation = 90f;
            ring.xPosition = -21f;
            ring.xPositionEnd = 21f;
            ring.xPositionDuration = 2f;
            ring.yScale = ring.xScale = 0.5f;
            ring.yScaleEnd = ring.xScaleEnd = 1f;
            // The size ping-pongs between 0.5 and 1 each second, which is half the slide time.
            ring.yScaleDuration = ring.xScaleDuration = ring.xPositionDuration / 2f;
            ring.xScaleRepeatMode = ring.yScaleRepeatMode = RepeatMode.pingPong;
            // Ring i is offset by -25i, from 0 down to -475, so neighbouring rings are out of
            // step.
            ring.animationDistance = -i * 25;
        }
    }

    /// <summary>
    /// Builds four groups of 14 bars standing on the tube floor. Neighbouring bars lean opposite
    /// ways and rock back and forth. Each group's container makes a full turn around the tube, in
    /// alternating directions and at a random speed.
    /// </summary>
    public static void TrickyTrianglesLevel(){
        int groupCount = 4;
        int barCount = 14;
        float barThickness = 0.75f;
        float angleStep = 360f / barCount;
        // This is the chord between neighbouring bars on a circle of radius 20: sqrt(2·20²·(1 −
        // cos θ)). With θ = 360/14 ≈ 25.71° it is about 8.90.
        float chord = Mathf.Sqrt(800f - 800f * Mathf.Cos(Mathf.Deg2Rad * angleStep));
        // Cos(π/4) ≈ 0.7071, so barHeight ≈ 8.90 × 1.6 × 0.7071 ≈ 10.07.
        float barHeight = chord * 1.6f * Mathf.Cos(0.7853982f);
        for(int i = 0; i < groupCount; i++){
            z += ((i == 0)?0:150);

            var container = CreateContainer();
            for (int barIndex = 0; barIndex < barCount; barIndex++){
                var bar = CreateCube(barThickness, barHeight, barThickness);
                bar.tubeAngle = angleStep * barIndex;
                // Puts the bottom of the bar at y -20 by raising its centre half a bar height.
                bar.yPosition = -20f + barHeight / 2f;
                // Even bars lean +30 and odd bars -30. Each rocks to the opposite sign and back
                // every second, so neighbours keep leaning opposite ways.
                bar.zRotation += 30f * ((barIndex % 2 == 0) ? 1 : -1);
                bar.zRotationEnd = bar.zRotation * -1f;
                bar.zRotationDuration = 1f;
                bar.zRotationRepeatMode = RepeatMode.pingPong;
                container.AddChild(bar);
            }
            container.tubeAngle = randomAngle;
            // Even groups turn one way and odd groups the other, over a random 6 to 10 s.
            container.tubeAngleEnd = container.tubeAngle + 360 * ((i % 2 == 0) ? 1 : -1);
            container.tubeAngleDuration = UnityEngine.Random.Range(6f, 10f);
        }
    }

    /// <summary>
    /// Places 20 rings 30 units apart at y 16. Each ring starts at a random tube angle and swings
    /// one and a half turns back and forth over 3 s. All of them share the trigger offset 350.
    /// </summary>
    public static void CheeriosLevel(){
        int ringCount = 20;
        float ringSize = 8f;
        float ringThickness = 2f;
        for(int i = 0; i < ringCount; i++){
            z += ((i == 0)?0:30);

            var ring = CreateRing(360f, 20f - ringThickness, 20f - ringSize / 2f, ringThickness);
            ring.yPosition = 20f - ringSize / 2f;
            ring.tubeAngle = randomAngle;
            // A 540 degree swing is one and a half turns. The direction is random for each ring.
            ring.tubeAngleEnd = ring.tubeAngle + 540 * (randomBool ? 1 : -1);
            ring.tubeAngleDuration = 3f;
            ring.tubeAngleRepeatMode = RepeatMode.pingPong;
            ring.tubeAngleCurve = EaseInOutQuad;
            ring.animationDistance = 350f;
        }
    }

    /// <summary>
    /// Builds three rows of three pillars that fill the tube's width. Each pillar is made of an
    /// upper and a lower half that move together. The pillars in a row thump at staggered times, in
    /// a random order.
    /// </summary>
    public static void ThumpersLevel(){
        int rowCount = 3;
        float pillarWidth = 10f;
        float pillarLength = 41f;
        float margin = 3f;
        // This works out to (40 - 30 - 6)/2 = 2. Three 10-wide pillars, two 2-unit gaps and a
        // 3-unit margin on each side fill the 40-unit width exactly.
        float pillarGap = (40f - 3f * pillarWidth - 2f * margin) / 2f;
        for(int i = 0; i < rowCount; i++){
            z += ((i == 0)?0:250);

            bool reversed = randomBool;
            // The integer Range returns 0, 1 or 2.
            int orderOffset = UnityEngine.Random.Range(0, 3);
            for (int pillarIndex = 0; pillarIndex < 3; pillarIndex++){
                // Gives each pillar a different order from 0 to 2. For example, reversed with
                // offset 1 gives pillar 0 → 0, pillar 1 → 2 and pillar 2 → 1.
                int order = ((reversed ? (2 - pillarIndex) : pillarIndex) + orderOffset) % 3;
                // The delays are 60, 100 and 140, so the pillars fire 40 units apart in the chosen
                // order.
                float delay = 60 + order * 40;

                var lowerPillar = CreateCylinderPillar(pillarWidth, pillarLength / 2f, pillarWidth);
                lowerPillar.shadingType = ShadingType.radial;
                lowerPillar.shadowType = ShadowType.radial;
                // The pillar centres are at x -12, 0 and 12.
                lowerPillar.xPosition = -20f + margin + pillarWidth / 2f + (pillarWidth + pillarGap) * pillarIndex;
                // The lower half moves from 19.75 to -10.25. The upper half moves from 40.25 to
                // 10.25. Their centres stay 20.5 apart, which is one half-length, so the two
                // halves always line up end to end as one 41-long column.
                lowerPillar.yPosition = 30f - pillarLength / 4f;
                lowerPillar.yPositionEnd = -(pillarLength / 4f);
                lowerPillar.yPositionDuration = 0.75f;
                lowerPillar.yPositionRepeatMode = RepeatMode.pingPong;
                lowerPillar.yPositionCurve = EaseInOutQuad;
                lowerPillar.animationDistance = delay;

                var upperPillar = CreateCylinderPillar(pillarWidth, pillarLength / 2f, pillarWidth);
                upperPillar.shadingType = ShadingType.radial;
                upperPillar.shadowType = ShadowType.radial;
                upperPillar.xPosition = -20f + margin + pillarWidth / 2f + (pillarWidth + pillarGap) * pillarIndex;
                upperPillar.yPosition = 30f + pillarLength / 4f;
                upperPillar.yPositionEnd = pillarLength / 4f;
                upperPillar.yPositionDuration = 0.75f;
                upperPillar.yPositionRepeatMode = RepeatMode.pingPong;
                upperPillar.yPositionCurve = EaseInOutQuad;
                // Uses the same delay as the lower half, so the two halves move together.
                upperPillar.animationDistance = delay;
            }
        }
    }

    /// <summary>
    /// Builds eight rings, each cut into four 90-degree segments, with one "opening" segment per
    /// ring. The opening segment widens into a full ring and is carried forward 110 units on a
    /// container. Each later ring snaps from 10x to 1x. The opening position changes from ring to
    /// ring.
    /// </summary>
    public static void ExtrudedRingLevel(){
        int ringCount = 8;
        int segmentCount = 4;
        float ringSpacing = 110f;
        float moveDuration = 1.25f;
        // This value is only read for rings after the first, and by then it holds the previous
        // ring's opening.
        int previousOpening = -1;

        // The first ring's opening is a random index from 0 to 3.
        int opening = UnityEngine.Random.Range(0, segmentCount);
        
        tubeAngle = 0f;
        for(int i = 0; i < ringCount; i++){
            z += ((i == 0)?0f:ringSpacing);

            if (i > 0){
                // Steps 1 or 2 segments either way from the previous opening, so the opening never
                // stays on the same segment twice in a row.
                opening = previousOpening + UnityEngine.Random.Range(1, 3) * (randomBool ? 1 : -1);
                // A single wrap is enough because a step of at most 2 can't leave 0 to 3 by more
                // than 4. For example, 3 + 2 = 5 wraps to 1, and 0 - 1 = -1 wraps to 3.
                if (opening >= segmentCount){
                    opening -= segmentCount;
                }else if (opening < 0){
                    opening += segmentCount;
                }
            }
            for (int segmentIndex = 0; segmentIndex < segmentCount; segmentIndex++){
                // 360 / segmentCount is integer division and gives 90.
                var segment = CreateRing(360 / segmentCount, 10f, 0f, 2f, 60);
                segment.tubeAngle = 360/segmentCount*segmentIndex;

                var container = CreateContainer();

                if (segmentIndex == opening){
                    // On the last ring the end value equals the current arc, so its opening
                    // segment does not widen.
                    segment.arcEnd = ((i == ringCount - 1)?segment.arc:360f);
                    segment.arcDuration = moveDuration * 0.75f;
                    segment.arcRepeatMode = RepeatMode.triggeredOnce;
                    segment.arcCurve = EaseInOutQuad;
                    // This is 82.5, so the widening starts before the container ride's 110 offset.
                    segment.animationDistance = ringSpacing * 0.75f;
                    var container2 = CreateContainer();
                    container2.AddChild(segment);
                    container2.yScale = container2.xScale = 1f;
                    // On the last ring the scale stays at 1, so the final ring is not enlarged.
                    container2.yScaleEnd = container2.xScaleEnd = ((i == ringCount - 1) ? 1 : 10);
                    // An effectively instant jump. It scales the opening segment up 10× just as
                    // the outer container snaps down from 10× to 1×.
                    container2.yScaleDuration = container2.xScaleDuration = 1E-07f;
                    container2.yScaleRepeatMode = container2.xScaleRepeatMode = RepeatMode.triggeredOnce;
                    container2.animationDistance = 0f;
                    container.AddChild(container2);
                    // The outer container carries the whole opening segment stack 110 units
                    // forward in 1.25 s, which is one ring spacing.
                    var container3 = CreateContainer();
                    container3.AddChild(container);
                    container3.zPositionEnd = container3.zPosition + ringSpacing;
                    container3.zPositionDuration = moveDuration;
                    container3.zPositionRepeatMode = RepeatMode.triggeredOnce;
                    container3.zPositionCurve = EaseInOutQuad;
                    container3.animationDistance = ringSpacing;
                }else{
                    container.AddChild(segment);
                }

                if (i > 0){
                    // Every ring after the first starts at 10x and snaps to 1x at offset 110.
                    container.yScale = container.xScale = 10f;
                    container.yScaleEnd = container.xScaleEnd = 1f;
                    container.yScaleDuration = container.xScaleDuration = 1E-07f;
                    container.yScaleRepeatMode = container.xScaleRepeatMode = RepeatMode.triggeredOnce;
                    container.animationDistance = ringSpacing;
                }
            }
            // Saves this ring's opening so the next ring can step away from it.
            previousOpening = opening;
        }
        // Adds 100 units after the last ring.
        z += 100f;
    }

    /// <summary>
    /// Builds four walls, each a 10x10 grid of balls plus a small arc of cover. The balls pop in,
    /// then fly 200 units back toward the wall's z. Balls inside the cover's angular band and
    /// outside a small radius stop at the cover instead. Each wall is rotated by a random angle.
    /// </summary>
    public static void TakeCoverLevel(){
        int wallCount = 4;
        int gridSize = 10;
        float ballSize = 2.5f;
        // Here (40 - 25)/9 ≈ 1.667, so ten 2.5-wide balls and nine gaps fill the 40-unit width.
        float ballSpacing = (40f - gridSize * ballSize) / (gridSize - 1);
        float travel = 200f;
        float coverTravel = 80f;
        float coverArc = 60f;
        float coverRadius = 12f;
        float appearDistance = 250f;

        for(int i = 0; i < wallCount; i++){
            z += ((i == 0)?0:125);
            tubeAngle = 0f;
            var container = CreateContainer();
            for (int row = 0; row < gridSize; row++){
                for (int column = 0; column < gridSize; column++){
                    var container2 = CreateContainer();
                    container.AddChild(container2);
                    var ball = CreateSphere(ballSize);
                    container2.AddChild(ball);
                    // Ball centres run from -18.75 to 18.75 in steps of about 4.17. No ball lands
                    // on x = 0, so the division below never divides by zero.
                    ball.xPosition = -20f + ballSize / 2f + (ballSize + ballSpacing) * column;
                    ball.yPosition = -20f + ballSize / 2f + (ballSize + ballSpacing) * row;
                    ball.zScale = ball.yScale = ball.xScale = 0f;
                    ball.zScaleEnd = ball.yScaleEnd = ball.xScaleEnd = ballSize;
                    ball.zScaleDuration = ball.yScaleDuration = ball.xScaleDuration = 0.5f;
                    ball.xScaleRepeatMode = ball.yScaleRepeatMode = ball.zScaleRepeatMode = RepeatMode.triggeredOnce;
                    ball.xScaleCurve = ball.yScaleCurve = ball.zScaleCurve = EaseOutQuad;
                    ball.animationDistance = appearDistance;
                    float radius = Mathf.Sqrt(ball.xPosition * ball.xPosition + ball.yPosition * ball.yPosition);
                    // Gives the angle measured from +x with y flipped. After the corrections it
                    // lies between 0 and 360, and 270 points toward +y. For example, a ball just
                    // right of the centre line with y > 0 gives atan of a large negative number,
                    // about -90, plus 360, which is 270.
                    float angle = Mathf.Atan(-ball.yPosition / ball.xPosition) * Mathf.Rad2Deg;
                    if (ball.xPosition < 0f){
                        angle += 180f;
                    }else if (ball.yPosition > 0f){
                        angle += 360f;
                    }
                    // Every ball starts 200 units ahead of the wall's z.
                    container2.zPosition = container2.zPosition + travel;
                    // Balls near the centre, or outside 240 to 300 degrees, make the full 200-unit
                    // flight. The rest stop after 80 units.
                    if (radius <= coverRadius - ballSize || angle < 270f - coverArc / 2f || angle > 270f + coverArc / 2f){
                        container2.zPositionEnd = container2.zPosition - travel;
                        container2.zPositionDuration = 1f;
                    }else{
                        container2.zPositionEnd = container2.zPosition - coverTravel;
                        // This gives 80/200 = 0.4 s, the same speed as the full 1 s flight.
                        container2.zPositionDuration = coverTravel / travel;
                    }
                    container2.zPositionRepeatMode = RepeatMode.triggeredOnce;
                    // The flight triggers at 200. The ball pop triggers at 250 and the cover drop
                    // at 170.
                    container2.animationDistance = 200f;
                }
            }

            var cover = CreateRing(coverArc, coverRadius, 0f, 4f);
            container.AddChild(cover);
            // Puts the cover at +120, which is where the shorter flights end.
            cover.zPosition = cover.zPosition + (travel - coverTravel);
            cover.yPosition = 13f;
            cover.yPositionEnd = 0f;
            cover.yPositionDuration = 0.5f;
            cover.yPositionRepeatMode = RepeatMode.triggeredOnce;
            cover.animationDistance = appearDistance - coverTravel;
            // Rotating the whole wall turns the sheltered arc to a random direction.
            container.zRotation = randomAngle;
        }
        // Moves the cursor past the flight distance after the last wall.
        z += travel;
    }

    /// <summary>
    /// Builds eight spinning cube frames, 100 units apart. Each frame is twelve bars along the
    /// edges of a 31-unit cube. A second container pulses the frame's size.
    /// </summary>
    public static void CrazyCubesLevel(){
        int cubeCount = 8;
        float barWidth = 2f;
        float barLength = 31f;

        for(int i = 0; i < cubeCount; i++){
            z += ((i == 0)?0:100);
            float spinDuration = 6f;
            var bar1 = CreateCubePillar(barWidth, barLength, barWidth);
            var bar2 = CreateCubePillar(barWidth, barLength, barWidth);
            var bar3 = CreateCubePillar(barWidth, barLength, barWidth);
            var bar4 = CreateCubePillar(barWidth, barLength, barWidth);
            var bar5 = CreateCubePillar(barWidth, barLength, barWidth);
            var bar6 = CreateCubePillar(barWidth, barLength, barWidth);
            var bar7 = CreateCubePillar(barWidth, barLength, barWidth);
            var bar8 = CreateCubePillar(barWidth, barLength, barWidth);
            var bar9 = CreateCubePillar(barWidth, barLength, barWidth);
            var bar10 = CreateCubePillar(barWidth, barLength, barWidth);
            var bar11 = CreateCubePillar(barWidth, barLength, barWidth);
            var bar12 = CreateCubePillar(barWidth, barLength, barWidth);
            var container = CreateContainer();
            container.zScale = container.yScale = container.xScale = 1f;
            container.AddChild(bar1);
            container.AddChild(bar2);
            container.AddChild(bar3);
            container.AddChild(bar4);
            container.AddChild(bar5);
            container.AddChild(bar6);
            container.AddChild(bar7);
            container.AddChild(bar8);
            container.AddChild(bar9);
            container.AddChild(bar10);
            container.AddChild(bar11);
            container.AddChild(bar12);
            bar1.shadowType = ShadowType.radial;
            bar1.yPosition = barLength / 2f - barWidth / 2f;
            // Each bar is offset (31 - 2)/2 = 14.5 from the centre, so its outer face lines up
            // with the frame edge.
            bar1.zPosition = bar1.zPosition - (barLength - barWidth) / 2f;
            // The z rotation of 90 lays bars 1 to 4 along x, along the top and bottom of the front
            // and back faces.
            bar1.zRotation = 90f;
            bar2.shadowType = ShadowType.radial;
            bar2.shadingType = ShadingType.radial;
            bar2.yPosition = -barLength / 2f + barWidth / 2f;
            bar2.zPosition = bar2.zPosition - (barLength - barWidth) / 2f;
            bar2.zRotation = 90f;
            bar3.shadowType = ShadowType.radial;
            bar3.yPosition = barLength / 2f - barWidth / 2f;
            bar3.zPosition = bar3.zPosition + (barLength - barWidth) / 2f;
            bar3.zRotation = 90f;
            bar4.shadowType = ShadowType.radial;
            bar4.shadingType = ShadingType.radial;
            bar4.yPosition = -barLength / 2f + barWidth / 2f;
            bar4.zPosition = bar4.zPosition + (barLength - barWidth) / 2f;
            bar4.zRotation = 90f;
            bar5.shadowType = ShadowType.radial;
            // Bars 5 to 8 keep their default direction and form the four upright edges on the left
            // and right of the front and back faces.
            bar5.xPosition = -barLength / 2f + barWidth / 2f;
            bar5.zPosition = bar5.zPosition - (barLength - barWidth) / 2f;
            bar6.shadowType = ShadowType.radial;
            bar6.xPosition = barLength / 2f - barWidth / 2f;
            bar6.zPosition = bar6.zPosition - (barLength - barWidth) / 2f;
            bar7.shadowType = ShadowType.radial;
            bar7.xPosition = -barLength / 2f + barWidth / 2f;
            bar7.zPosition = bar7.zPosition + (barLength - barWidth) / 2f;
            bar8.shadowType = ShadowType.radial;
            bar8.xPosition = barLength / 2f - barWidth / 2f;
            bar8.zPosition = bar8.zPosition + (barLength - barWidth) / 2f;
            bar9.shadowType = ShadowType.radial;
            bar9.xPosition = -barLength / 2f + barWidth / 2f;
            bar9.yPosition = barLength / 2f - barWidth / 2f;
            bar9.zPosition = bar9.zPosition;
            // The x rotation of 90 lays bars 9 to 12 along z at the four corners, joining the
            // front and back faces.
            bar9.xRotation = 90f;
            bar10.shadowType = ShadowType.radial;
            bar10.xPosition = barLength / 2f - barWidth / 2f;
            bar10.yPosition = barLength / 2f - barWidth / 2f;
            bar10.zPosition = bar10.zPosition;
            bar10.xRotation = 90f;
            bar11.shadowType = ShadowType.radial;
            bar11.xPosition = -barLength / 2f + barWidth / 2f;
            bar11.yPosition = -barLength / 2f + barWidth / 2f;
            bar11.zPosition = bar11.zPosition;
            bar11.xRotation = 90f;
            bar12.shadowType = ShadowType.radial;
            bar12.xPosition = barLength / 2f - barWidth / 2f;
            bar12.yPosition = -barLength / 2f + barWidth / 2f;
            bar12.zPosition = bar12.zPosition;
            bar12.xRotation = 90f;
            container.tubeAngle = randomAngle;
            container.zRotation = container.zRotation + 360 * (randomBool ? 1 : -1);
            container.zRotationDuration = spinDuration;
            var container2 = CreateContainer();
            container2.zScale = container2.yScale = container2.xScale = 1f;
            container2.AddChild(container);
            // The scale ping-pongs between 1 and 0.45 every 0.75 s.
            container2.zScaleEnd = container2.yScaleEnd = container2.xScaleEnd = container2.xScale * 0.45f;
            container2.zScaleDuration = container2.yScaleDuration = container2.xScaleDuration = spinDuration / 8f;
            container2.xScaleRepeatMode = container2.yScaleRepeatMode = container2.zScaleRepeatMode = RepeatMode.pingPong;
            container2.xScaleCurve = container2.yScaleCurve = container2.zScaleCurve = EaseOutQuad;
            container.animationDistance = container2.animationDistance = 0f;
        }
    }

    /// <summary>
    /// Places 25 half rings with shrinking spacing. Each one opens at the top or the bottom, never
    /// three times in a row on the same side. Their edges pulse, and each container swings 45
    /// degrees back and forth.
    /// </summary>
    public static void SlalomLevel(){
        int segments = 25;
        float[] openingAngles = new float[segments];
        openingAngles[0] = (randomBool ? 0 : 180);
        openingAngles[1] = (randomBool ? 0 : 180);
        // Forces a switch after two equal openings in a row. Otherwise the side is random.
        for(int i = 2; i < segments; i++){
            if (openingAngles[i - 2] == 0f && openingAngles[i - 1] == 0f){
                openingAngles[i] = 180f;
            }else if (openingAngles[i - 2] == 180f && openingAngles[i - 1] == 180f){
                openingAngles[i] = 0f;
            }else{
                openingAngles[i] = (randomBool ? 0 : 180);
            }
        }

        int rotationDir = (randomBool? 1 : -1);
        for(int j = 0; j < segments; j++){
            // The gaps shrink from 54 units before segment 1 to 31 before segment 24.
            z += ((j == 0)?0:(55 - j));

            var container = CreateContainer();
            var ring = CreateRing(180f, 1f, 0f, 1f);
            container.AddChild(ring);
            ring.tubeAngle = openingAngles[j];
            ring.topEnd = 4f;
            ring.topDuration = UnityEngine.Random.Range(0.5f, 1f);
            ring.topRepeatMode = RepeatMode.pingPong;
            ring.topCurve = EaseInOutQuad;
            // A random phase keeps the pulses of different segments out of step.
            ring.animationDistance = UnityEngine.Random.Range(-10000, 10000);
                
            // All segments swing in the same direction, chosen once above.
            container.tubeAngleEnd = container.tubeAngle + 45 * rotationDir;
            container.tubeAngleDuration = 1f;
            container.tubeAngleRepeatMode = RepeatMode.pingPong;
            container.tubeAngleCurve = EaseInOutQuad;
        }
    }

    /// <summary>
    /// Builds four groups of two ring ripples on opposite sides of the tube. Each ring grows from
    /// nothing in a 10 s loop. The rings in a ripple are spread evenly through that loop, and each
    /// group shifts its phase by an alternating offset.
    /// </summary>
    public static void DoubleRippleLevel(){
        int groupCount = 4;
        int rippleCount = 2;
        int ringsPerRipple = 3;
        int distanceOffset = (randomBool ? 10 : 70);

        for (int i = 0; i < groupCount; i++){
            z += ((i == 0)? 0: 180);
            float tubeAngle = randomAngle;
            // Alternates the offset between 10 and 70 each group. The random draw above only picks
            // the starting phase.
            if(distanceOffset == 10) {
                distanceOffset = 70;
            }else {
                distanceOffset = 10;
            }

            // Only the last group gets a fourth ring per ripple. The increment happens once, on
            // the final pass.
            if(i == groupCount-1){
                ringsPerRipple++;
            }
            for(int j = 0; j < rippleCount; j++){
                for(int k=0;k<ringsPerRipple;k++){
                    var ring = CreateRing(360f, 1f, 0f, 8f);
                    // With two ripples, the second is 180 degrees from the first.
                    ring.tubeAngle = j * 360f / rippleCount + tubeAngle;
                    ring.xPosition = 20f/3f;
                    ring.zScale = ring.yScale = ring.xScale = 0f;
                    ring.zScaleEnd = ring.yScaleEnd = ring.xScaleEnd = 2f;
                    ring.zScaleDuration = ring.yScaleDuration = ring.xScaleDuration = 10f;
                    ring.xScaleRepeatMode = ring.yScaleRepeatMode = ring.zScaleRepeatMode = RepeatMode.loop;
                    // Here 100 × 10 gives one full loop of 1000. Three rings get 0, 333.3 and
                    // 666.7, and the last group's four rings get 0, 250, 500 and 750, each plus
                    // the group offset.
                    ring.animationDistance = k * (100f * ring.xScaleDuration / ringsPerRipple) + distanceOffset;
                }
            }
        }
    }

    /// <summary>
    /// Creates six jellyfish. Each has a pulsing bell and seven tentacles of ten spheres, and rises
    /// 50 units through the tube when triggered. Each one is turned a random amount from the one
    /// before.
    /// </summary>
    public static void JellyfishLevel(){
        // The class is named here because the local tubeAngle declared below hides the shared
        // field.
        Levels.tubeAngle = 0f;
        int jellyfishCount = 6;
        float bellWidth = 15f;
        float bellWidthEnd = 10f;
        float bellHeightEnd = 8f;
        float bellHeight = 3f;
        int tentacleCount = 7;
        int tentacleSegments = 10;
        float segmentSize = 1.25f;
        float segmentGap = 2.25f;
        // This is -21 - 4 = -25.
        float startY = -21f - bellHeightEnd / 2f;
        float pulseDuration = 0.5f;
        float tubeAngle = randomAngle;
        for (int i = 0; i < jellyfishCount; i++){
            z += ((i == 0)?0:50);

            var container = CreateContainer();
            // The bell's width and height ping-pong in opposite directions: x goes from 15 to 10
            // while y goes from 3 to 8.
            var bell = CreateEllipsoid(bellWidth, bellWidth, bellWidth);
            container.AddChild(bell);
            bell.xScale = bellWidth;
            bell.xScaleEnd = bellWidthEnd;
            bell.xScaleDuration = pulseDuration;
            bell.xScaleRepeatMode = RepeatMode.pingPong;
            bell.xScaleCurve = EaseOutQuad;
            bell.yScale = bellHeight;
            bell.yScaleEnd = bellHeightEnd;
            bell.yScaleDuration = pulseDuration;
            bell.yScaleRepeatMode = RepeatMode.pingPong;
            bell.yScaleCurve = EaseOutQuad;
            for (int j = 0; j < tentacleCount; j++){
                var container2 = CreateContainer();
                // The seven tentacles are spaced about 51.4 degrees apart around the bell.
                container2.yRotation = j * (360f / tentacleCount);
                for (int k = 0; k < tentacleSegments; k++){
                    container.AddChild(container2);
                    var segment = CreateSphere(segmentSize);
                    container2.AddChild(segment);
                    // Segment k hangs at -2.25 - 3.5k, from -2.25 down to -33.75.
                    segment.yPosition = -segmentGap - (segmentSize + segmentGap) * k;
                    // Moves the segment between x 5.5 and 3, following the bell's half-width less
                    // 2 with the same timing.
                    segment.xPosition = bellWidth / 2f - 2f;
                    segment.xPositionEnd = bellWidthEnd / 2f - 2f;
                    segment.xPositionDuration = pulseDuration;
                    segment.xPositionRepeatMode = RepeatMode.pingPong;
                    segment.xPositionCurve = EaseInOutQuad;
                    // Each lower segment lags 16 more units behind the one above, so a wave runs
                    // down the tentacle.
                    segment.animationDistance = segment.animationDistance - 16 * k;
                    // Only the tip segment keeps its collider.
                    if (k < tentacleSegments - 1){
                        segment.colliderType = ColliderType.none;
                    }
                }
            }
            container.xPosition = 1f;
            container.yPosition = startY;
            // Rises from -25 to 25 over 4 s, triggered at 330.
            container.yPositionEnd = container.yPosition + 50f;
            container.yPositionDuration = 4f;
            container.yPositionRepeatMode = RepeatMode.triggeredOnce;
            container.animationDistance = 330f;
            container.tubeAngle = tubeAngle;
            // The integer Range gives the next jellyfish a turn of 60 to 299 degrees from this
            // one.
            tubeAngle += UnityEngine.Random.Range(60, 300);
        }
    }

    /// <summary>
    /// Builds three gates 250 units apart. Each gate is four stacked half-cylinder bands that spin
    /// together around y, starting from a random phase.
    /// </summary>
    public static void HalfCylinderGatesLevel(){
        int gateCount = 3;
        int ringCount = 4;
        float gap = 2.5f;
        // This is (40 - 12.5)/4 = 6.875, so four bands and five 2.5-unit gaps fill 40 units.
        float ringHeight = (40f - gap * (ringCount + 1)) / ringCount;
        for(int i = 0; i < gateCount; i++){
            z += ((i == 0)?0:250);
            tubeAngle = 0f;

            var container = CreateContainer();
            container.yRotationEnd = -360f;
            container.yRotationDuration = 5f;
            // The float Range gives a random phase from 0 to 500.
            container.animationDistance = UnityEngine.Random.Range(0f, 500f);
            for (int j = 0; j < ringCount; j++){
                var ring = CreateRing(180f, 20f, 1f, ringHeight);
                container.AddChild(ring);
                ring.shadingType = ShadingType.directional;
                ring.shadowType = ShadowType.directional;
                ring.xRotation = 90f;
                // Each band is turned a further 90 degrees, so its open half faces a different
                // way.
                ring.zRotation = 360f / ringCount * j;
                // The band centres are at 14.0625, 4.6875, -4.6875 and -14.0625, symmetric about
                // the centre.
                ring.yPosition = 20f - gap - ringHeight / 2f - (gap + ringHeight) * j;
            }
        }
        // Adds 20 units after the last gate.
        z += 20f;
    }

    /// <summary>
    /// Builds six spirals of balls, in pairs that turn in opposite directions. Each spiral makes 25
    /// steps. At each step the cursor moves forward 1 unit and four balls are added at one height,
    /// which runs between the floor and y -3. The shared tubeAngle is moved around for each ball.
    /// </summary>
    public static void HypnotizeSpiralsLevel(){
        int spiralCount = 6;
        int armCount = 4;
        int stepCount = 25;
        float innerY = -3f;
        float ballRadius = 0.75f;

        for(int i = 0; i < spiralCount; i++){
            // Odd spirals start 15 units after the previous one, and even ones 160, so the spirals
            // come in close pairs.
            z += ((i == 0)?0:((i%2 == 0)?160:15));
            int dir = ((i % 2 == 0) ? 1 : -1);
            
            var container = CreateContainer();
            container.tubeAngle = randomAngle;
            // Turns once opposite to dir, over 12 s for spiral 0 down to 7 s for spiral 5.
            container.tubeAngleEnd = container.tubeAngle-360f * dir;
            container.tubeAngleDuration = 12f-i;

            
            for (int j = 0; j < stepCount; j++){
                // With t from 0 to 1, heights for dir +1 run from the floor upward. For dir -1
                // they run from the inner height outward.
                float t = j / (stepCount - 1f);
                if(dir == -1){
                    t = 1f-t;
                }
                // Heights run from -19.25 (a ball resting on the floor) to -3.
                float yPosition = Mathf.Lerp(-20f + ballRadius, innerY, t);

                for(int k = 0; k < armCount; k++){
                    var ball = CreateSphere(ballRadius * 2f);
                    container.AddChild(ball);
                    // Balls are children of the container, so their z is given relative to it.
                    // This keeps each ball at the current cursor.
                    ball.zPosition = z - container.zPosition;
                    ball.yPosition = yPosition;

                    // Only balls whose bottom is below -15 collide, which means centres below
                    // -14.25.
                    if(yPosition - ballRadius > -15f) {
                        ball.colliderType = ColliderType.none;
                    }

                    // Four steps of 90 degrees add up to 360, so over the four arms the net change
                    // in angle is zero.
                    tubeAngle += 360f / armCount * dir;
                }
                // The 4-degree step back after each ring of balls is what twists the arms into a
                // spiral.
                tubeAngle -= 4;
                z += 1f;
            }
        }
    }
}
