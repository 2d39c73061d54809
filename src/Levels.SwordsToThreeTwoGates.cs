/*
 * Builds the obstacle layouts of many levels, one static method each. Each level is made from
 * TubeObjects returned by the Create helpers and nested with AddChild into containers. Every
 * method advances the shared z value, and several also reset or advance the shared tubeAngle, so
 * each level's output depends on where the previous call left those values. Motion is declared,
 * not run here: an animated property gets an End value, a Duration, an optional Curve and a
 * RepeatMode, with animationDistance set alongside. Random choices come from UnityEngine.Random
 * and the shared randomAngle, randomRotation and randomBool members.
 */
using System;
using UnityEngine;

public partial class Levels
{
    /// <summary>
    /// Builds ten swords. Each sword is a stack of five parts scaled into one column, and each gets
    /// one of two randomly chosen motions inside a container that keeps turning around the tube.
    /// </summary>
    public static void SwordsLevel()
    {
        int m = 10;
        float hCubeHeight = 1.5f;
        float hCubeWidth = 20;
        float hCubeWithdraw = 0.5f;
        float sCubeHeight = 5;
        float sCubeLength = 0.5f;
        float sCubeWithdraw = 1;
        float cCubeWidth = 1;
        float cCubeHeight = 4;
        float sphereDiameter = 1.5f;
        // Sums the column's extent along y. The sphere counts only by the half that hangs below
        // the cylinder: 1.5 + 20 + 0.5 + 4 + 0.75 = 26.75.
        float totalHeight = hCubeHeight + hCubeWidth + sCubeLength + cCubeHeight + sphereDiameter / 2;
        float totalScale = 30;
        tubeAngle = 0;
        for (int stage = 0; stage < m; stage++)
        {
            // Stages get closer as stage grows. Stage 0 adds nothing, stage 1 adds 93, and stage 9
            // adds 77.
            z += stage == 0 ? 0 : (95 - 2 * stage);
            TubeObject horizontalCube = CreateCubePillar(hCubeHeight, hCubeWidth, hCubeWithdraw);
            TubeObject slantCube = CreatePyramidPillar(hCubeHeight, hCubeHeight, hCubeWithdraw);
            TubeObject cubeCube1 = CreateCubePillar(sCubeHeight, sCubeLength, sCubeWithdraw);
            TubeObject cubeCube2 = CreateCylinderPillar(cCubeWidth, cCubeHeight, cCubeWidth);
            TubeObject sphere = CreateSphere(sphereDiameter);
            horizontalCube.shadowType = ShadowType.radial;
            slantCube.shadowType = ShadowType.radial;
            cubeCube1.shadowType = ShadowType.radial;
            cubeCube2.shadowType = ShadowType.radial;
            sphere.shadowType = ShadowType.radial;
            // Parts are stacked from their centres. If the bar sits at y 0, the pyramid spans 10
            // to 11.5, the small cube is centred at -10.25, the cylinder at -12.5 and the sphere
            // at -14.5. That puts the sphere's centre on the cylinder's lower end, so half of it
            // overlaps.
            slantCube.yPosition = hCubeWidth / 2 + hCubeHeight / 2;
            cubeCube1.yPosition = horizontalCube.yPosition - hCubeWidth / 2 - sCubeLength / 2;
            cubeCube2.yPosition = cubeCube1.yPosition - sCubeLength / 2 - cCubeHeight / 2;
            sphere.yPosition = cubeCube2.yPosition - cCubeHeight / 2;
            TubeObject swordColumn = CreateContainer();
            swordColumn.AddChild(horizontalCube);
            swordColumn.AddChild(slantCube);
            swordColumn.AddChild(cubeCube1);
            swordColumn.AddChild(cubeCube2);
            swordColumn.AddChild(sphere);
            // 30 / 26.75 is about 1.12, so the whole stack is resized to a height of 30 whatever
            // the part sizes are.
            float scale = totalScale / totalHeight;
            swordColumn.zScale = swordColumn.yScale = swordColumn.xScale = scale;
            // Lifts the column so the sphere's lowest point lands on the container's origin. With
            // the numbers above it is -14.5 - 0.75 = -15.25, which becomes about +17.1 after
            // scaling. The motions below then move the sword from that base.
            swordColumn.yPosition -= (sphere.yPosition - sphereDiameter / 2) * swordColumn.yScale;
            // The integer overload of Random.Range excludes its maximum, so type is 0 or 1,
            // matching the two switch cases.
            int type = UnityEngine.Random.Range(0, 2);
            TubeObject containerThird = CreateContainer();
            // The outer container turns one full turn from randomRotation, in a random direction,
            // and loops. Its duration is set per case below.
            containerThird.tubeAngle = randomRotation;
            containerThird.tubeAngleEnd = containerThird.tubeAngle + 360 * (randomBool ? 1 : -1);
            containerThird.tubeAngleRepeatMode = RepeatMode.loop;
            switch (type)
            {
                case 0:
                    // Makes the direction of the two swings opposite to each other for either sign
                    // of multiplier.
                    int multiplier = randomBool ? 1 : -1;
                    TubeObject containerFirst = CreateContainer();
                    // The first container sits at the shared random angle and 20 units down, the
                    // same bound the other levels treat as the tube's edge.
                    containerFirst.tubeAngle = randomAngle;
                    containerFirst.yPosition = -20;
                    TubeObject containerSecond = CreateContainer();
                    containerFirst.AddChild(containerSecond); //containers for swords
                    // First tilts the sword by 41.5 degrees one way, triggered at distance 45. The
                    // inner container then swings it 83 degrees the other way, triggered at
                    // distance 15. With multiplier 1, the net angle goes 0, then -41.5, then
                    // +41.5.
                    containerFirst.zRotationEnd = containerFirst.zRotation - 41.5f * multiplier;
                    containerFirst.zRotationDuration = 0.2f;
                    containerFirst.zRotationRepeatMode = RepeatMode.triggeredOnce;
                    containerFirst.zRotationCurve = EaseInOutSin;
                    containerFirst.animationDistance = 45f;
                    containerSecond.AddChild(swordColumn);
                    containerSecond.zRotation = 0;
                    containerSecond.zRotationEnd = containerSecond.zRotation + 83 * multiplier;
                    containerSecond.zRotationDuration = 0.3f;
                    containerSecond.zRotationCurve = EaseInOutSin;
                    containerSecond.zRotationRepeatMode = RepeatMode.triggeredOnce;
                    containerSecond.animationDistance = 15f;
                    containerThird.AddChild(containerFirst);
                    // Swinging swords circle the tube in 6 to 9 seconds per turn, while thrusting
                    // ones take 10 to 15.
                    containerThird.tubeAngleDuration = UnityEngine.Random.Range(6.0f, 9.0f);
                    break;
                case 1:
                    TubeObject containerA = CreateContainer();
                    containerA.AddChild(swordColumn);
                    containerA.tubeAngle = randomAngle;
                    // Starts the sword 20 units lower, then raises it by 25 in 0.2 seconds. With
                    // the base at -20, it ends 5 above its normal place.
                    containerA.yPosition -= 20;
                    containerA.yPositionEnd = containerA.yPosition + 25f;
                    containerA.yPositionDuration = 0.2f;
                    containerA.yPositionCurve = EaseInOutCubic;
                    containerA.yPositionRepeatMode = RepeatMode.triggeredOnce;
                    containerA.animationDistance = 40f;
                    containerThird.AddChild(containerA);
                    containerThird.tubeAngleDuration = UnityEngine.Random.Range(10.0f, 15.0f);
                    break;
            }
        }
    }
    /// <summary>
    /// Builds three stages of three tilted gates each. Each gate is three ring arcs, and each
    /// stage's gates spin together one full turn.
    /// </summary>
    public static void AngledGatesLevel()
    {
        int levelSize = 3;
        int perLevel = 3;
        float rotation = -90;
        float ringWidth = 4;
        float ringHeight = 1;
        float distanceBetween = 54;
        float angle = 60;
        // One random sign per level. It is combined with the stage parity below, so spin and tilt
        // alternate from stage to stage.
        int multiplier = randomBool ? 1 : -1;
        // Leaves a 200 gap before the first stage, and 200 more before each later one.
        z += 200;
        for (int stage = 0; stage < levelSize; stage++)
        {
            z += stage == 0 ? 0 : 200;
            int way = (stage % 2 == 0 ? 1 : -1) * multiplier;
            TubeObject containerSecond = CreateContainer();
            for (int count = 0; count < perLevel; count++)
            {
                // Each arc is (120 - (-90)) / 2 = 105 degrees wide. The arcs are placed 120
                // degrees apart, which leaves a 15 degree gap between neighbours.
                TubeObject ringA = CreateRing((120 - rotation) / 2, ringWidth, 0, ringHeight);
                TubeObject ringB = CreateRing((120 - rotation) / 2, ringWidth, 0, ringHeight);
                TubeObject ringC = CreateRing((120 - rotation) / 2, ringWidth, 0, ringHeight);
                ringA.xScale = ringB.xScale = ringC.xScale = 2;
                ringB.tubeAngle += 120;
                ringC.tubeAngle += 240;
                // Tilt alternates per gate within a stage and flips per stage through way. For way
                // 1 the gates are +60, -60, +60, and for way -1 the signs reverse.
                ringA.yRotation = ringB.yRotation = ringC.yRotation = angle * (count % 2 == 0 ? 1 : -1) * way;
                TubeObject containerThird = CreateContainer();
                containerThird.AddChild(ringA);
                containerThird.AddChild(ringB);
                containerThird.AddChild(ringC);
                containerSecond.AddChild(containerThird);
                // Gates of one stage step back 54 units each: at 0, -54 and -108 relative to the
                // stage.
                containerThird.zPosition -= distanceBetween * count;
            }
            // The end angle is set first and the start derived from it, so the stage makes exactly
            // one turn, in the direction of way, and finishes at randomAngle.
            containerSecond.tubeAngleEnd = randomAngle;
            containerSecond.tubeAngle = containerSecond.tubeAngleEnd - 360 * way;
            containerSecond.tubeAngleDuration = 8;
            // Keeps animationDistance at 100 per second of duration, here 800.
            containerSecond.animationDistance = containerSecond.tubeAngleDuration * 100;
        }
    }
    /// <summary>
    /// Builds fifteen flowers. Each flower is twelve pyramid spikes in three rows around a
    /// container. When triggered, the spikes open outward and the flower rises toward the tube's
    /// edge.
    /// </summary>
    public static void SpikyFlowersLevel()
    {
        int levelSize = 15;
        int rows = 3;
        int perRow = 4;
        float height = 4;
        float width = 20;
        float duration = 1.25f;
        float distance = 100;
        float lastAngle = 0;
        Func<float, float> curve = EaseOutExpo;
        for (int stage = 0; stage < levelSize; stage++)
        {
            // Gaps shrink by 4 per stage: 76 before stage 1, down to 24 before stage 14.
            z += stage == 0 ? 0 : 80 - stage * 4;
            TubeObject containerSecond = CreateContainer();
            for (int row = 0; row < rows; row++)
            {
                for (int count = 0; count < perRow; count++)
                {
                    TubeObject big = CreatePyramidPillar(height, width, 0.25f);
                    containerSecond.AddChild(big);
                    // Integer division: 15 / 4 = 3, so the start tilts are 108, 111 and 114 for
                    // rows 0 to 2. On the next line, 90 / 4 = 22, so the open tilts are 22, 44 and
                    // 66.
                    big.xRotation = 105 + 15 / (rows + 1) * (row + 1);
                    big.xRotationEnd = 90 / (rows + 1) * (row + 1);
                    // Height and length both follow the cosine of the open tilt. For row 0 the
                    // cosine of 22 degrees is about 0.927, so y goes from about 3.09 to 9.27, and
                    // yScale is about 18.5.
                    big.yPosition = width / 2 * Mathf.Cos(Mathf.Deg2Rad * big.xRotationEnd) / 3;
                    big.yPositionEnd = width / 2 * Mathf.Cos(Mathf.Deg2Rad * big.xRotationEnd);
                    big.yScale = width * Mathf.Cos(Mathf.Deg2Rad * big.xRotationEnd);
                    big.xRotationDuration = duration;
                    big.xRotationRepeatMode = RepeatMode.triggeredOnce;
                    big.xRotationCurve = curve;
                    big.yPositionDuration = duration;
                    big.yPositionRepeatMode = RepeatMode.triggeredOnce;
                    big.yPositionCurve = curve;
                    // Spikes in a row are 90 degrees apart. Each row is shifted by 45 per row
                    // index, so row 2's offset of 90 lands on row 0's next angle.
                    big.tubeAngle = 360 / perRow * count;
                    big.tubeAngle += 180 / perRow * row;
                    big.animationDistance = distance;
                }
            }
            containerSecond.xRotation = 90;
            containerSecond.zRotation += 45;
            // Places the flower at 13.25 and lifts it to 15 over the same 1.25 seconds, with the
            // same curve as the spikes.
            containerSecond.yPosition = 20 - 6.75f;
            containerSecond.yPositionEnd = 20 - 5;
            containerSecond.yPositionDuration = duration;
            containerSecond.yPositionRepeatMode = RepeatMode.triggeredOnce;
            containerSecond.yPositionCurve = curve;
            containerSecond.animationDistance = distance;
            // The integer Random.Range gives 60 to 179. It adds to the previous flower's angle, so
            // consecutive flowers always differ by at least 60 degrees.
            containerSecond.tubeAngle = lastAngle + UnityEngine.Random.Range(60, 180);
            lastAngle = containerSecond.tubeAngle;
        }
    }
    /// <summary>
    /// Builds one ring arc that moves forward while swinging back and forth, and forty pyramids
    /// spread over the same 600 units for the player to dodge.
    /// </summary>
    public static void RestrictedDodgingLevel()
    {
        int m = 40;
        float pyramidAppearDistance = 600;
        float pyramidHeight = 4;
        float pyramidWidth = 8;
        float pyramidSpread = 4;
        tubeAngle = 0;
        // A 250 degree arc, so only the remaining 110 degrees of the tube are open next to it. It
        // is created before the loop moves z.
        TubeObject freeContainer = CreateRing(250, 2, 0, pyramidHeight);
        TubeObject containerSecond = CreateContainer();
        containerSecond.AddChild(freeContainer);
        // Moves the arc 600 ahead over 600 / 100 = 6 seconds, once. This is the same 600 the
        // pyramids below are spread over.
        containerSecond.zPositionEnd = containerSecond.zPosition + pyramidAppearDistance;
        containerSecond.zPositionDuration = pyramidAppearDistance / 100;
        containerSecond.zPositionRepeatMode = RepeatMode.triggeredOnce;
        containerSecond.tubeAngle = randomAngle;
        // Swings 90 degrees one way from a random start and back, in 4 seconds per leg, because of
        // pingPong.
        containerSecond.tubeAngleEnd = containerSecond.tubeAngle + 90 * (randomBool ? 1 : -1);
        containerSecond.tubeAngleDuration = 4;
        containerSecond.tubeAngleRepeatMode = RepeatMode.pingPong;
        containerSecond.tubeAngleCurve = EaseInOutQuad;
        float lastAngle = 0;
        for (int stage = 0; stage < m; stage++) //generate obstacles
        {
            // 600 / 40 = 15 units between pyramids, so the loop covers exactly the arc's travel.
            z += pyramidAppearDistance / m;
            TubeObject container = CreatePyramidPillar(pyramidSpread, pyramidWidth, pyramidSpread);
            // -20 + 8 / 2 = -16, so the pyramid's base sits on the edge bound.
            container.yPosition = -20 + pyramidWidth / 2;
            // A random step of 45 to 315 degrees from the previous pyramid. Consecutive pyramids
            // therefore never share an angle closer than 45.
            container.tubeAngle = lastAngle + UnityEngine.Random.Range(45f, 315f);
            lastAngle = container.tubeAngle;
        }
    }
    /// <summary>
    /// Builds ten chained balls. Each is a short chain of small spheres and one big sphere that
    /// shoot up from below the tube edge, fall back, and circle the tube.
    /// </summary>
    public static void ChainChompLevel()
    {
        int levelSize = 10;
        int chainSize = 4;
        float chainRadius = 2;
        float bigRadius = 8;
        Func<float, float> curve = EaseInQuint;
        for (int stage = 0; stage < levelSize; stage++)
        {
            // The first stage stays at the current z. Later stages are 55 to 95 apart at random.
            z += stage == 0 ? 0 : UnityEngine.Random.Range(55f, 95f);
            float travelDistance = 35;
            float travelTime = 0.3f;
            // Advances the shared angle by 60 to 299 degrees, so consecutive stages start well
            // apart. The value is not reset, so it carries over from earlier levels.
            tubeAngle += UnityEngine.Random.Range(60, 300);
            TubeObject containerSecond = CreateContainer();
            for (int count = 0; count < chainSize; count++)
            {
                TubeObject big = CreateSphere(chainRadius * 2);
                // Chain spheres of radius 2 start at -38, -36, -34 and -32, overlapping and below
                // -20.
                big.yPosition = -40 + chainRadius + chainRadius * count;
                // The space 40 - 12 = 28 is split into 5 parts of 5.6. The chain ends at -14.4,
                // -8.8, -3.2 and 2.4, leading up under the big sphere.
                big.yPositionEnd = -20 + (20 * 2 - bigRadius * 1.5f) / (chainSize + 1) * (count + 1);
                big.yPositionDuration = travelTime;
                // triggeredPingPong with a slow-start quint curve: a sudden lunge and return over
                // 0.3 seconds each way, shared by every piece so they move together.
                big.yPositionRepeatMode = RepeatMode.triggeredPingPong;
                big.yPositionCurve = curve;
                big.animationDistance = travelDistance;
                containerSecond.AddChild(big);
            }
            TubeObject bigRing = CreateSphere(bigRadius * 2);
            // -40 + 2 * 4 + 8 = -24, which is just past the top of the chain's start.
            bigRing.yPosition = -40 + chainRadius * chainSize + bigRadius;
            // The big sphere ends at 12, against the wall, so its lower part overlaps the top of the
            // chain.
            bigRing.yPositionEnd = 20 - bigRadius;
            bigRing.yPositionDuration = travelTime;
            bigRing.yPositionRepeatMode = RepeatMode.triggeredPingPong;
            bigRing.yPositionCurve = curve;
            bigRing.animationDistance = travelDistance;
            containerSecond.AddChild(bigRing);
            // The stage turns by randomRotation over 2 to 10 seconds and loops, starting from the
            // shared tubeAngle value.
            containerSecond.tubeAngleEnd = containerSecond.tubeAngle + randomRotation;
            containerSecond.tubeAngleDuration = UnityEngine.Random.Range(2f, 10f);
            containerSecond.tubeAngleRepeatMode = RepeatMode.loop;
        }
    }
    /// <summary>
    /// Builds five stages. Each stage is a full ring with four angled fan blades spinning inside
    /// it.
    /// </summary>
    public static void AngledFansLevel()
    {
        int levelSize = 5;
        for (int stage = 0; stage < levelSize; stage++)
        {
            // The integer Random.Range gives 5 to 14. For stage 4 with 10 the gap is 80, and later
            // gaps shrink on average.
            z += stage == 0 ? 0 : 120 - stage * UnityEngine.Random.Range(5, 15); //decay distance between levels
            int direction = stage % 2 == 0 ? 1 : -1;
            // One random duration and animationDistance per stage, shared by its four fans.
            float duration = UnityEngine.Random.Range(5f, 7f);
            float distance = UnityEngine.Random.Range(-10000, 10000);
            // Full 360 degree ring between radii 17 and 18, the same 17 as the fans' reach.
            CreateRing(360, 18, 17, 4); //Circle of death
            for (int n = 0; n < 4; n++) //4 propellers
            {
                // Four 80 degree blades, 90 degrees apart, tilted 45 degrees in the stage's
                // direction, which alternates per stage.
                TubeObject fan = CreateRing(120 - 40, 17, 0, 1); //fan, the obstacle
                fan.tubeAngle = 90 * n;
                fan.yRotation = 45 * direction;
                fan.tubeAngleEnd = fan.tubeAngle + 360 * direction;
                // 2f makes this float division. Stage 0 loses nothing and stage 4 loses 1.6
                // seconds, so later fans spin faster.
                fan.tubeAngleDuration = duration - 2f * stage / levelSize;
                fan.animationDistance = distance;
            }
        }
    }
    /// <summary>
    /// Builds three stages. In each, a centre sphere shrinks away while a tree of spheres unfolds
    /// outward in three triggered steps: 3 branches, each splitting in two, each splitting in two
    /// again.
    /// </summary>
    public static void NodeGraphLevel()
    {
        int levelSize = 3;
        float radius = 1.25f;
        int count = 3;
        float time = 0.5f;
        Func<float, float> curve = EaseInOutQuart;
        tubeAngle = 0;
        for (int stage = 0; stage < levelSize; stage++)
        {
            z += stage == 0 ? 0 : 200;
            TubeObject containerMain = CreateContainer();
            TubeObject big = CreateSphere(radius * 2);
            containerMain.AddChild(big);
            // The centre sphere shrinks to 0 in all three axes over 0.5 seconds, triggered at 20.
            big.xScaleEnd = big.yScaleEnd = big.zScaleEnd = 0;
            big.xScaleDuration = big.yScaleDuration = big.zScaleDuration = time;
            big.xScaleRepeatMode = big.yScaleRepeatMode = big.zScaleRepeatMode = RepeatMode.triggeredOnce;
            big.animationDistance = 20;
            for (int row = 0; row < count; row++)
            {
                TubeObject small = CreateSphere(radius * 2);
                TubeObject containerSecond = CreateContainer();
                containerSecond.AddChild(small);
                containerMain.AddChild(containerSecond);
                // (20 - 1.25) / 3 = 6.25 per level. Three nested steps add up to 18.75, which is
                // 20 minus the sphere radius.
                containerSecond.yPositionEnd = ((20 - radius) * 1.0f / 3);
                containerSecond.yPositionDuration = time;
                containerSecond.yPositionRepeatMode = RepeatMode.triggeredOnce;
                containerSecond.yPositionCurve = curve;
                // Branch angles are 360 / 3 * row + 45: 45, 165 and 285. The 0.01 second duration
                // makes the turn a near-instant snap.
                containerSecond.tubeAngleEnd = 360 / count * row + 45;
                containerSecond.tubeAngleDuration = 0.01f;
                containerSecond.tubeAngleRepeatMode = RepeatMode.triggeredOnce;
                // The three levels trigger at 200, 150 and 100, so the tree grows one level at a
                // time from the centre outward.
                containerSecond.animationDistance = 200;
                for (int side = 0; side < 2; side++)
                {
                    TubeObject medium = CreateSphere(radius * 2);
                    TubeObject containerThird = CreateContainer();
                    containerThird.AddChild(medium);
                    containerSecond.AddChild(containerThird);
                    containerThird.yPositionEnd = ((20 - radius) * 1.0f / 3);
                    containerThird.yPositionDuration = time;
                    containerThird.yPositionRepeatMode = RepeatMode.triggeredOnce;
                    containerThird.yPositionCurve = curve;
                    // Each branch forks to +45 and -45 relative to its parent.
                    containerThird.tubeAngleEnd = 45 * (side == 0 ? 1 : -1);
                    containerThird.tubeAngleDuration = 0.01f;
                    containerThird.tubeAngleRepeatMode = RepeatMode.triggeredOnce;
                    containerThird.animationDistance = 150;
                    for (int path = 0; path < 2; path++)
                    {
                        TubeObject dark = CreateSphere(radius * 2);
                        TubeObject containerFourth = CreateContainer();
                        containerFourth.AddChild(dark);
                        containerThird.AddChild(containerFourth);
                        containerFourth.yPositionEnd = ((20 - radius) * (1.0f / 3));
                        containerFourth.yPositionDuration = time;
                        containerFourth.yPositionRepeatMode = RepeatMode.triggeredOnce;
                        containerFourth.yPositionCurve = curve;
                        // The four cases give -40 and 0 for side 0, and 0 and +40 for side 1. One
                        // leaf of each fork keeps its parent's direction, and the other bends a
                        // further 40 degrees outward.
                        containerFourth.tubeAngleEnd = (2 * (path) - 1) * 20 + (2 * (side) - 1) * 20;
                        containerFourth.tubeAngleDuration = 0.01f;
                        containerFourth.tubeAngleRepeatMode = RepeatMode.triggeredOnce;
                        containerFourth.animationDistance = 100;
                    }
                }
            }
            // One full turn in a random direction over 6 seconds. No repeat mode is set here.
            containerMain.tubeAngle = randomAngle;
            containerMain.tubeAngleEnd = containerMain.tubeAngle + 360 * (randomBool ? 1 : -1);
            containerMain.tubeAngleDuration = 6;
        }
    }
    /// <summary>
    /// Builds seven tetromino-shaped frames, one per type in a shuffled order, each swinging back
    /// and forth around the tube.
    /// </summary>
    public static void TetrominoesLevel()
    {
        int m = 7;
        float width = 2;
        int[] ordered = new int[7];
        for (int n = 0; n < ordered.Length; n++)
            ordered[n] = n;
        tubeAngle = 0;
        for (int stage = 0; stage < m; stage++)
        {
            z += stage == 0 ? 0 : 100;
            TubeObject containerSecond = CreateContainer();
            float shape;
            // Reshuffles at the start of every run of seven stages, so each type appears exactly
            // once per seven. With m = 7 this happens only at stage 0.
            if (stage % ordered.Length == 0)
            {
                for (int n = 0; n < ordered.Length; n++)
                {
                    // Fisher-Yates shuffle. The integer Range picks an index from n to 6
                    // inclusive, then swaps it into place n.
                    int random = UnityEngine.Random.Range(n, ordered.Length);
                    int t = ordered[n];
                    ordered[n] = ordered[random];
                    ordered[random] = t;
                }
            }
            int type = ordered[stage % ordered.Length];
            switch (type)
            {
                case 0:
                    // A square of side 2 * sqrt(200), about 28.28, has a half-diagonal of exactly
                    // 20, so its corners reach the tube edge. The four pillars sit 1 unit inside
                    // each side.
                    shape = 2 * Mathf.Sqrt(200); //O
                    TubeObject border1Z = CreateCubePillar(width, shape, width);
                    TubeObject border2Z = CreateCubePillar(width, shape, width);
                    TubeObject border1X = CreateCubePillar(width, shape, width);
                    TubeObject border2X = CreateCubePillar(width, shape, width);
                    border1Z.shadowType = ShadowType.radial;
                    border2Z.shadowType = ShadowType.radial;
                    border1X.shadowType = ShadowType.radial;
                    border2X.shadowType = ShadowType.radial;
                    border1Z.zRotation = border2Z.zRotation = 90;
                    border1Z.yPosition = shape / 2 - width / 2;
                    border2Z.yPosition = -shape / 2 + width / 2;
                    border1X.xPosition = -shape / 2 + width / 2;
                    border2X.xPosition = shape / 2 - width / 2;
                    containerSecond.AddChild(border1Z);
                    containerSecond.AddChild(border2Z);
                    containerSecond.AddChild(border1X);
                    containerSecond.AddChild(border2X);
                    break;
                case 1:
                    // sin(atan(0.25)) is 0.25 / sqrt(1.0625), so shape is about 9.70. The frame is
                    // 4 * shape wide and shape tall, and its half-diagonal, shape * sqrt(4.25),
                    // comes to 20.
                    shape = 40 * Mathf.Sin(Mathf.Atan(0.25f)); //I
                    TubeObject border1 = CreateCube(width, shape * 2, width);
                    TubeObject border2 = CreateCube(width, shape * 2, width);
                    TubeObject border3 = CreateCube(width, shape * 2, width);
                    TubeObject border4 = CreateCube(width, shape * 2, width);
                    TubeObject border5X = CreateCubePillar(width, shape, width);
                    TubeObject border5Y = CreateCubePillar(width, shape, width);
                    // The four horizontal bars are 2 * shape long and centred at plus and minus
                    // shape. Two run along the top and two along the bottom, and the two end
                    // pillars close the 4 by 1 outline.
                    border1.zRotation = border2.zRotation = border3.zRotation = border4.zRotation = 90;
                    border1.xPosition = -shape;
                    border2.xPosition = shape;
                    border1.yPosition = shape / 2 - width / 2;
                    border2.yPosition = shape / 2 - width / 2;
                    border3.xPosition = -shape;
                    border4.xPosition = shape;
                    border3.yPosition = -shape / 2 + width / 2;
                    border4.yPosition = -shape / 2 + width / 2;
                    border5X.xPosition = -shape * 2 + width / 2;
                    border5Y.xPosition = shape * 2 - width / 2;
                    containerSecond.AddChild(border1);
                    containerSecond.AddChild(border2);
                    containerSecond.AddChild(border3);
                    containerSecond.AddChild(border4);
                    containerSecond.AddChild(border5X);
                    containerSecond.AddChild(border5Y);
                    break;
                case 2:
                case 3:
                    // sin(atan(2/3)) is about 0.555, so shape is about 9.43. A 3 by 2 box of
                    // shape-sized cells then has a half-diagonal of 17.
                    shape = 17 * Mathf.Sin(Mathf.Atan(2.0f / 3)); //Z or S
                    TubeObject triple1X = CreateCubePillar(width, shape, width);
                    TubeObject double1X = CreateCubePillar(width, shape * 2, width);
                    TubeObject triple2X = CreateCubePillar(width, shape + width, width);
                    TubeObject triple3X = CreateCubePillar(width, shape, width);
                    TubeObject double3X = CreateCubePillar(width, shape * 2, width);
                    TubeObject quadro3X = CreateCubePillar(width, shape * 3, width);
                    double1X.zRotation = triple3X.zRotation = quadro3X.zRotation = 90;
                    triple1X.shadowType = ShadowType.radial;
                    double1X.shadowType = ShadowType.radial;
                    triple2X.shadowType = ShadowType.radial;
                    triple3X.shadowType = ShadowType.radial;
                    double3X.shadowType = ShadowType.radial;
                    quadro3X.shadowType = ShadowType.radial;
                    triple1X.xPosition = -(shape) * (1.0f + 1.0f / 2) + width / 2;
                    triple1X.yPosition = -(shape) * (1.0f / 2);
                    double1X.xPosition = -(shape) * (1.0f / 2) + width / 2;
                    double1X.yPosition = -width / 2;
                    triple2X.xPosition = (shape) * (1.0f / 2) + width / 2;
                    triple2X.yPosition = (shape) * (1.0f / 2) - width / 2;
                    triple3X.xPosition = (shape);
                    triple3X.yPosition = (shape) - width / 2;
                    double3X.xPosition = (shape) * (1.0f + 1.0f / 2) - width / 2;
                    quadro3X.yPosition = -(shape) + width / 2;
                    // After the layout is built, every piece is shifted down 4 units together.
                    float yNumber = -4;
                    triple1X.yPosition += yNumber;
                    double1X.yPosition += yNumber;
                    triple2X.yPosition += yNumber;
                    triple3X.yPosition += yNumber;
                    double3X.yPosition += yNumber;
                    quadro3X.yPosition += yNumber;
                    containerSecond.AddChild(triple1X);
                    containerSecond.AddChild(double1X);
                    containerSecond.AddChild(triple2X);
                    containerSecond.AddChild(triple3X);
                    containerSecond.AddChild(double3X);
                    containerSecond.AddChild(quadro3X);
                    // A negative xScale on the container is used to give type 3 the mirrored
                    // layout of type 2. Types 5 and 6 below work the same way.
                    containerSecond.xScale = type == 2 ? 1 : -1;
                    break;
                case 4:
                    // Same 3 by 2 ratio as the Z and S shapes, but scaled to a half-diagonal of
                    // 20: shape is about 11.09.
                    shape = 20 * Mathf.Sin(Mathf.Atan(2.0f / 3)); //L1
                    TubeObject quadroJ = CreateCubePillar(width, shape - width * 2, width);
                    TubeObject tripleJ = CreateCubePillar(width, shape + width, width);
                    TubeObject noLJ = CreateCubePillar(width, shape - width, width);
                    TubeObject doubleZ = CreateCubePillar(width, shape, width);
                    TubeObject triple3Z = CreateCubePillar(width, shape - width, width);
                    TubeObject double3Z = CreateCubePillar(width, shape + width, width);
                    TubeObject quadro3Z = CreateCubePillar(width, shape - width * 2, width);
                    TubeObject beam1x4 = CreateCubePillar(width, shape * 3, width);
                    quadroJ.shadowType = ShadowType.radial;
                    tripleJ.shadowType = ShadowType.radial;
                    noLJ.shadowType = ShadowType.radial;
                    doubleZ.shadowType = ShadowType.radial;
                    triple3Z.shadowType = ShadowType.radial;
                    double3Z.shadowType = ShadowType.radial;
                    quadro3Z.shadowType = ShadowType.radial;
                    beam1x4.shadowType = ShadowType.radial;
                    tripleJ.zRotation = doubleZ.zRotation = double3Z.zRotation = beam1x4.zRotation = 90;
                    quadroJ.xPosition = -(shape) * (1.0f + 1.0f / 2) + width / 2;
                    quadroJ.yPosition = -(shape) * (1.0f / 2);
                    tripleJ.xPosition = -(shape) + width / 2;
                    tripleJ.yPosition = -width / 2;
                    noLJ.xPosition = -(shape) * (1.0f / 2) + width / 2;
                    noLJ.yPosition = (shape) * (1.0f / 2) - width / 2;
                    doubleZ.yPosition = (shape) - width / 2;
                    triple3Z.xPosition = (shape) * (1.0f / 2) - width / 2;
                    triple3Z.yPosition = (shape) * (1.0f / 2) - width / 2;
                    double3Z.xPosition = (shape) - width / 2;
                    double3Z.yPosition = -width / 2;
                    quadro3Z.xPosition = (shape) * (1.0f + 1.0f / 2) - width / 2;
                    quadro3Z.yPosition = -(shape) * (1.0f / 2);
                    beam1x4.yPosition = -(shape) + width / 2;
                    containerSecond.AddChild(quadroJ);
                    containerSecond.AddChild(tripleJ);
                    containerSecond.AddChild(noLJ);
                    containerSecond.AddChild(doubleZ);
                    containerSecond.AddChild(triple3Z);
                    containerSecond.AddChild(double3Z);
                    containerSecond.AddChild(quadro3Z);
                    containerSecond.AddChild(beam1x4);
                    // Only this shape moves its container. 20 - 11.09 - 1 is about 7.91.
                    containerSecond.yPosition = 20 - shape - width / 2;
                    break;
                case 5:
                case 6:
                    shape = 20 * Mathf.Sin(Mathf.Atan(2.0f / 3)); //L2
                    TubeObject quadroJj = CreateCubePillar(width, shape - width * 2, width);
                    TubeObject doubleJ = CreateCubePillar(width, shape + width, width);
                    TubeObject no3J = CreateCubePillar(width, shape - width, width);
                    TubeObject doubleS = CreateCubePillar(width, shape * 2, width);
                    TubeObject triple3S = CreateCubePillar(width, shape - width * 2, width);
                    TubeObject double3S = CreateCubePillar(width, shape + width, width);
                    TubeObject no4S = CreateCubePillar(width, shape - width, width);
                    TubeObject triple4S = CreateCubePillar(width, shape * 2, width);
                    quadroJj.shadowType = ShadowType.radial;
                    doubleJ.shadowType = ShadowType.radial;
                    no3J.shadowType = ShadowType.radial;
                    doubleS.shadowType = ShadowType.radial;
                    triple3S.shadowType = ShadowType.radial;
                    double3S.shadowType = ShadowType.radial;
                    no4S.shadowType = ShadowType.radial;
                    triple4S.shadowType = ShadowType.radial;
                    doubleJ.zRotation = doubleS.zRotation = double3S.zRotation = triple4S.zRotation = 90;
                    quadroJj.xPosition = -(shape) * (1.0f + 1.0f / 2) + width / 2;
                    quadroJj.yPosition = -(shape) * (1.0f / 2);
                    doubleJ.xPosition = -(shape) + width / 2;
                    doubleJ.yPosition = -width / 2;
                    no3J.xPosition = -(shape) * (1.0f / 2) + width / 2;
                    no3J.yPosition = (shape) * (1.0f / 2) - width / 2;
                    doubleS.xPosition = (shape) * (1.0f / 2);
                    doubleS.yPosition = (shape) - width / 2;
                    triple3S.xPosition = (shape) * (1.0f + 1.0f / 2) - width / 2;
                    triple3S.yPosition = (shape) * (1.0f / 2);
                    double3S.xPosition = (shape) - width / 2;
                    double3S.yPosition = width / 2;
                    no4S.xPosition = (shape) * (1.0f / 2) - width / 2;
                    no4S.yPosition = -(shape) * (1.0f / 2) + width / 2;
                    triple4S.xPosition = -(shape) * (1.0f / 2);
                    triple4S.yPosition = -(shape) + width / 2;
                    containerSecond.AddChild(quadroJj);
                    containerSecond.AddChild(doubleJ);
                    containerSecond.AddChild(no3J);
                    containerSecond.AddChild(doubleS);
                    containerSecond.AddChild(triple3S);
                    containerSecond.AddChild(double3S);
                    containerSecond.AddChild(no4S);
                    containerSecond.AddChild(triple4S);
                    containerSecond.xScale = type == 5 ? 1 : -1;
                    break;
            }
            // Every shape swings 90 degrees from a random angle and back, 1 second each way, with
            // a random animationDistance from -40 to 40.
            containerSecond.tubeAngle = randomAngle;
            containerSecond.tubeAngleEnd = containerSecond.tubeAngle + 90 * (randomBool ? 1 : -1);
            containerSecond.tubeAngleDuration = 1;
            containerSecond.tubeAngleCurve = EaseInOutCubic;
            containerSecond.tubeAngleRepeatMode = RepeatMode.pingPong;
            containerSecond.animationDistance = UnityEngine.Random.Range(-40f, 40f);
        }
    }
    /// <summary>
    /// Builds one open box with a ball bouncing inside it and a 270 degree arc. All of it is
    /// carried forward 600 units, after which z moves past it.
    /// </summary>
    public static void PingPongLevel()
    {
        float pingPongAppearDistance = 600;
        float height = 24;
        float width = 24;
        float thickness = 2;
        float boxSize = 2;
        tubeAngle = 0;
        // The box is a top bar 24 long, rotated flat at y = -20 + 24 + 1 = 5, and two walls 26
        // long at y = -7 and x = -13 and +13.
        TubeObject container_r1 = CreateRing(270, thickness, 0, thickness);
        TubeObject container_b1 = CreateCubePillar(thickness, height, thickness);
        TubeObject container_w1 = CreateCubePillar(thickness, width + thickness, thickness);
        TubeObject container_w2 = CreateCubePillar(thickness, width + thickness, thickness);
        container_b1.shadowType = container_w2.shadowType = container_w1.shadowType = ShadowType.radial;
        container_b1.zRotation = 90;
        container_b1.yPosition = -20 + width + thickness / 2;
        container_w1.yPosition = -20 + width / 2 + thickness / 2;
        container_w2.yPosition = -20 + width / 2 + thickness / 2;
        container_w1.xPosition = -height / 2 - thickness / 2;
        container_w2.xPosition = height / 2 + thickness / 2;
        TubeObject containerSecond = CreateContainer();
        containerSecond.AddChild(container_b1);
        containerSecond.AddChild(container_w1);
        containerSecond.AddChild(container_w2);
        TubeObject container_r2 = CreateSphere(boxSize * 2);
        // The ball's centre is kept 1 + 2 inside each bar. It starts at (-10, 2) and heads for
        // (10, -18), which is one radius above the -20 bound.
        container_r2.yPosition = container_b1.yPosition - thickness / 2 - boxSize;
        container_r2.xPosition = container_w1.xPosition + thickness / 2 + boxSize;
        container_r2.yPositionEnd = container_b1.yPosition - thickness / 2 - width + boxSize;
        // x and y ping-pong with separate random periods, 0.5 to 0.75 and 1 to 2 seconds, so the
        // ball's path does not repeat in a simple line.
        container_r2.yPositionDuration = UnityEngine.Random.Range(0.5f, 0.75f);
        container_r2.yPositionRepeatMode = RepeatMode.pingPong;
        container_r2.xPositionEnd = container_w2.xPosition - thickness / 2 - boxSize;
        container_r2.xPositionDuration = UnityEngine.Random.Range(1.0f, 2.0f);
        container_r2.xPositionRepeatMode = RepeatMode.pingPong;
        container_r2.animationDistance = UnityEngine.Random.Range(-10000, 10000);
        TubeObject containerMain = CreateContainer();
        containerMain.AddChild(container_r1);
        containerMain.AddChild(containerSecond);
        containerMain.AddChild(container_r2);
        // 600 units over 6 seconds, once, like the dodging level. z is advanced by the same 600
        // only after the box is placed.
        containerMain.zPositionEnd = containerMain.zPosition + pingPongAppearDistance;
        containerMain.zPositionDuration = pingPongAppearDistance / 100;
        containerMain.zPositionRepeatMode = RepeatMode.triggeredOnce;
        z += pingPongAppearDistance;
    }
    /// <summary>
    /// Builds four stages. Each stage is fourteen quarter-ring steps stacked across the tube, each
    /// rotated further than the last and all spinning together.
    /// </summary>
    public static void SpiralStaircaseLevel()
    {
        int levelSize = 4;
        int count = 14;
        for (int stage = 0; stage < levelSize; stage++)
        {
            z += stage == 0 ? 0 : 150;
            // One random direction and animationDistance per stage, shared by its fourteen steps.
            int dir = (randomBool ? 1 : -1);
            float distance = UnityEngine.Random.Range(-10000, 10000);
            for (int row = 0; row < count; row++) //walls
            {
                TubeObject container = CreateRing(90, 20, 0, 1, 30);
                container.shadingType = ShadingType.directional;
                container.xRotation = 90;
                // 360 / 14 is about 25.7 degrees between steps, giving a spiral.
                container.zRotation = 360f / count * row;
                container.zRotationEnd = container.zRotation + 360 * dir;
                container.zRotationDuration = 2;
                container.zRotationRepeatMode = RepeatMode.loop;
                // 40 / 15 is about 2.67. The steps run from about -17.3 to 17.3 and stay clear of
                // both ends of the -20 to 20 span.
                container.yPosition = -20 + 40f / (count + 1) * (row + 1);
                container.animationDistance += distance;
            }
        }
    }
    /// <summary>
    /// Builds three stages of three columns. In each column, two wall blocks scroll down together
    /// and loop, leaving a moving gap between them.
    /// </summary>
    public static void SquareHolesLevel()
    {
        int levelSize = 3;
        int count = 3; //number of holes
        // 40 / 3 is about 13.33. The columns are centred at -13.33, 0 and 13.33 and together fill
        // -20 to 20.
        float hole = 40f / count;
        float floorHeight = 10;
        float wallHeight = 40 - floorHeight;
        for (int stage = 0; stage < levelSize; stage++)
        {
            z += stage == 0 ? 0 : 200;
            RandomizeTubeAngle();
            // Each stage picks one of two offsets for all its columns.
            float distance = randomBool ? 5 : 220;
            for (int hindrance = 0; hindrance < count; hindrance++)
            {
                TubeObject first = CreateCubePillar(hole, wallHeight, 1);
                TubeObject second = CreateCubePillar(hole, wallHeight, 1);
                first.shadowType = second.shadowType = ShadowType.radial;
                first.xPosition = second.xPosition = -20 + hole / 2 + hole * hindrance;
                first.yPosition = floorHeight / 2;
                // The lower block spans -10 to 20 and the upper one 30 to 60, leaving a hole of
                // floorHeight, 10. Both drop 40 in 3 seconds. The upper block ends exactly where
                // the lower one started, so the loop restart does not jump.
                second.yPosition = first.yPosition + 40;
                first.yPositionEnd = first.yPosition - 40;
                second.yPositionEnd = second.yPosition - 40;
                first.yPositionDuration = second.yPositionDuration = 3;
                first.yPositionRepeatMode = second.yPositionRepeatMode = RepeatMode.loop;
                // Columns are offset by 100 each, so the holes are staggered across the stage.
                first.animationDistance = second.animationDistance = 100 * hindrance + distance;
            }
        }
    }
    /// <summary>
    /// Builds twenty spinners, each a ring with three arcs and three cubes around it, spinning in
    /// place while swinging around the tube.
    /// </summary>
    public static void FidgetSpinnersLevel()
    {
        int levelSize = 20;
        float boxSmallSize = 1;
        float ringSize = 3;
        float ringSmallSize = 2;
        float raiseSize = 4;
        float raiseSmallSize = 1.5f;
        float fanThickness = 1;
        float ringHeight = 8;
        float boxHeight = 4;
        float boxRise = 3;
        for (int stage = 0; stage < levelSize; stage++)
        {
            z += stage == 0 ? 0 : 45;
            TubeObject containerSecond = CreateContainer();
            TubeObject outsideContainer = CreateRing(360, 20 - boxSmallSize, 20 - ringSize, ringSmallSize, 60);
            TubeObject middleArm = CreateRing(360, 20 - raiseSmallSize, 20 - raiseSize, fanThickness, 60);
            TubeObject middleArm2 = CreateRing(360, 20 - raiseSmallSize, 20 - raiseSize, fanThickness, 60);
            TubeObject middleArm3 = CreateRing(360, 20 - raiseSmallSize, 20 - raiseSize, fanThickness, 60);
            TubeObject outsideArm = CreateCube(boxHeight, boxRise, fanThickness);
            TubeObject outsideArm2 = CreateCube(boxHeight, boxRise, fanThickness);
            TubeObject outsideArm3 = CreateCube(boxHeight, boxRise, fanThickness);
            middleArm.yPosition = middleArm2.yPosition = middleArm3.yPosition = ringHeight;
            // (8 - 1.5) / 2 = 3.25, halfway up to the arcs, which sit at y 8.
            outsideArm.yPosition = outsideArm2.yPosition = outsideArm3.yPosition = (ringHeight - raiseSmallSize) / 2;
            // The three arcs and cubes are paired at 0, 120 and 240 degrees.
            outsideArm.tubeAngle = middleArm.tubeAngle = 120 * 0;
            outsideArm2.tubeAngle = middleArm2.tubeAngle = 120 * 1;
            outsideArm3.tubeAngle = middleArm3.tubeAngle = 120 * 2;
            containerSecond.AddChild(outsideContainer);
            containerSecond.AddChild(middleArm);
            containerSecond.AddChild(middleArm2);
            containerSecond.AddChild(middleArm3);
            containerSecond.AddChild(outsideArm);
            containerSecond.AddChild(outsideArm2);
            containerSecond.AddChild(outsideArm3);
            containerSecond.xRotation = 90;
            containerSecond.yPosition = -16;
            containerSecond.tubeAngle = randomAngle;
            // Spin direction alternates per stage, one turn per second. No repeat mode is set
            // here.
            containerSecond.zRotationEnd = containerSecond.zRotation + 360 * (stage % 2 == 0 ? 1 : -1);
            containerSecond.zRotationDuration = 1;
            // Swings a random 180 to 360 degrees in a random direction and back, 2 seconds each
            // way.
            containerSecond.tubeAngleEnd = containerSecond.tubeAngle + UnityEngine.Random.Range(180f, 360f) * (randomBool ? 1 : -1);
            containerSecond.tubeAngleDuration = 2;
            containerSecond.tubeAngleRepeatMode = RepeatMode.pingPong;
            containerSecond.tubeAngleCurve = EaseInOutQuad;
        }
    }
    /// <summary>
    /// Builds four stages. Each stage has a three-gap gate and a two-gap gate spinning at different
    /// speeds, and the two-gap gate slides forward through the first when triggered.
    /// </summary>
    public static void ThreeTwoGatesLevel()
    {
        int levelSize = 4;
        float angle = 60;
        float width = 4;
        float height = 1;
        float newDistance = 30;
        for (int stage = 0; stage < levelSize; stage++)
        {
            z += stage == 0 ? 0 : 175;
            int direction = randomBool ? 1 : -1;
            // Three 60 degree arcs placed 120 apart leave three 60 degree gaps.
            TubeObject ringA = CreateRing(120 - angle, width, 0, height);
            TubeObject ringB = CreateRing(120 - angle, width, 0, height);
            TubeObject ringC = CreateRing(120 - angle, width, 0, height);
            ringB.tubeAngle += 120;
            ringC.tubeAngle += 240;
            // Two 120 degree arcs placed 180 apart leave two 60 degree gaps.
            TubeObject ringD = CreateRing(180 - angle, width, 0, height);
            TubeObject ringE = CreateRing(180 - angle, width, 0, height);
            ringE.tubeAngle += 180;
            TubeObject container1 = CreateContainer();
            container1.AddChild(ringA);
            container1.AddChild(ringB);
            container1.AddChild(ringC);
            TubeObject container2 = CreateContainer();
            container2.AddChild(ringD);
            container2.AddChild(ringE);
            TubeObject container3 = CreateContainer();
            container3.AddChild(container2);
            // Starts the two-gap gate 30 back and slides it 60 forward in 0.5 seconds, once, so it
            // passes the three-gap gate's plane.
            container3.zPosition -= newDistance;
            container3.zPositionEnd = container3.zPosition + newDistance * 2;
            container3.zPositionDuration = 0.5f;
            container3.zPositionRepeatMode = RepeatMode.triggeredOnce;
            container3.zPositionCurve = EaseInOutQuad;
            container3.animationDistance = 50;
            container1.tubeAngleEnd = randomAngle;
            // One full turn ending at randomAngle. The duration of 6 seconds keeps
            // animationDistance at 100 per second, here 600.
            container1.tubeAngle = container1.tubeAngleEnd - 360 * direction;
            container1.tubeAngleDuration = 6;
            container1.animationDistance = container1.tubeAngleDuration * 100;
            // The two-gap gate ends 90 degrees from the three-gap gate's start, which is also 90
            // from its end because the start is a full turn away. Its slower 9 second turn makes
            // the gaps drift relative to each other.
            container2.tubeAngleEnd = container1.tubeAngle + 90;
            container2.tubeAngle = container2.tubeAngleEnd - 360 * direction;
            container2.tubeAngleDuration = 9;
            container2.animationDistance = container2.tubeAngleDuration * 100;
        }
    }
}
