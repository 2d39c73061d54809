/*
 * Builds the obstacle layouts for a set of tube levels as static methods of the partial Levels
 * class. Each public level method steps the shared z and tubeAngle fields, calls a Create* helper,
 * and then sets end values, durations, easing curves, repeat modes and animationDistance on the
 * returned TubeObject so it animates without further calls. Most loops add no z before their first
 * object, so the gap to the previous level comes from outside these methods. ChargingMiceLevel and
 * RockSlideLevel move z forward first and pull it back at the end. The private helpers
 * CreateTeeth, CreateCrookedTeeth, CreateJackInBoxes and CreateJackInBox build pieces that the
 * level methods place.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class Levels
{
    /// <summary>
    /// Builds a container of numberOfTeeth pyramid pillars that pulse between full size and 20% of
    /// it. Example: 12 × 0.2 gives 2.4 in x and z, and 22 × 0.2 gives 4.4 in y. Each pillar gets a
    /// random phase from 0 to 100, so the teeth do not pulse together.
    /// </summary>
    static TubeObject CreateTeeth(int numberOfTeeth)
    {
        TubeObject container = CreateContainer();
        float scale = 22f;
        float pillarSize = 12f;
        float scaleFactor = 0.2f;

        for (int i = 0; i < numberOfTeeth; i++)
        {
            TubeObject pillar1 = CreatePyramidPillar(pillarSize, scale, pillarSize);
            container.AddChild(pillar1);
            pillar1.xScaleEnd = pillarSize * scaleFactor;
            pillar1.xScaleDuration = 0.8f;
            pillar1.xScaleCurve = EaseInQuad;
            pillar1.xScaleRepeatMode = RepeatMode.pingPong;
            pillar1.yScaleEnd = scale * scaleFactor;
            pillar1.yScaleDuration = 0.8f;
            pillar1.yScaleCurve = EaseInQuad;
            pillar1.yScaleRepeatMode = RepeatMode.pingPong;
            pillar1.zScaleEnd = pillarSize * scaleFactor;
            pillar1.zScaleDuration = 0.8f;
            pillar1.zScaleCurve = EaseInQuad;
            pillar1.zScaleRepeatMode = RepeatMode.pingPong;
            // Both positions follow the height. The start uses -23.5 + yScale/2, and the end uses
            // -20 + yScaleEnd/2 = -20 + 2.2 = -17.8. So the pillar drifts while it shrinks instead
            // of staying pinned at one floor line.
            pillar1.yPosition = -23.5f + pillar1.yScale / 2;
            pillar1.yPositionEnd = -20 + pillar1.yScaleEnd / 2;
            pillar1.yPositionDuration = 0.8f;
            pillar1.yPositionCurve = EaseInQuad;
            pillar1.yPositionRepeatMode = RepeatMode.pingPong;
            pillar1.animationDistance = Random.Range(0f, 100f);
            pillar1.yRotation = 30f;
            // 360 / numberOfTeeth is integer division, so the step is whole degrees. With 5 teeth
            // it is 72. With 7 it is 51, which totals 357 rather than 360. The step changes the
            // shared tubeAngle, not the container it returns.
            tubeAngle += 360 / numberOfTeeth;
        }
        return container;
    }

    /// <summary>
    /// Places five crooked-teeth rings 190 units apart. Each container slowly turns by
    /// randomRotation over 6 time units.
    /// </summary>
    public static void CrookedTeethLevel()
    {
        int numberOfTeeth = 5;

        for (int i = 0; i < numberOfTeeth; i++)
        {
            z += i == 0 ? 0 : 190;
            RandomizeTubeAngle();
            TubeObject crookedTeeth = CreateCrookedTeeth();
            // randomRotation is read once per ring here, so each ring can get its own turn.
            crookedTeeth.tubeAngleEnd = crookedTeeth.tubeAngle + randomRotation;
            crookedTeeth.tubeAngleDuration = 6;
        }
    }

    /// <summary>
    /// Eight pillars sit 45° apart, at 0, 45, …, 315. All use animationDistance 120, so they bob up
    /// and down in step.
    /// </summary>
    static TubeObject CreateCrookedTeeth()
    {
        TubeObject container = CreateContainer();

        int numberOfTeeth = 8;
        for (int i = 0; i < numberOfTeeth; i++)
        {
            TubeObject pillar = CreatePyramidPillar(1, 1, 10);
            pillar.tubeAngle = i * (360f / numberOfTeeth);
            container.AddChild(pillar);

            // Pillars 1 and 6 are the crooked teeth. They are half as tall (10 against 20) and
            // rise to -5.1 instead of -10.1. That makes two odd teeth in the row of eight.
            if (i == 1 || i == 6)
            {
                pillar.yScale = 10;
                pillar.xScale = 5;
                pillar.zScale = 5;
                pillar.yPosition = -20f;
                pillar.yPositionEnd = -5.1f;
            }
            else
            {
                pillar.yScale = 20;
                pillar.xScale = 10;
                pillar.yPosition = -25f;
                pillar.yPositionEnd = -10.1f;
            }

            pillar.yPositionDuration = 1f;
            pillar.yPositionCurve = EaseInOutCubic;
            pillar.yPositionRepeatMode = RepeatMode.pingPong;
            pillar.animationDistance = 120f;
            pillar.yRotation = 30;
        }
        return container;
    }

    /// <summary>
    /// Six rings that flap from xRotation 0 to 50 once, when triggered. The gap between rings
    /// shrinks by 2 each time: 98, 96, … 90, plus intraLevelZSpacingIncrement. animationDistance
    /// also drops from 150 to 140.
    /// </summary>
    public static void RingGateLevel()
    {
        int numberOfGates = 6;

        for (int i = 0; i < numberOfGates; i++)
        {
            z += i == 0 ? 0 : 100 - 2 * i + intraLevelZSpacingIncrement;
            RandomizeTubeAngle();

            TubeObject ring = CreateRing(360, 3, 0, 2, 100);
            ring.animationDistance = 150 - 2 * i;
            ring.xRotation = 0;
            ring.xRotationEnd = 50;
            ring.xRotationDuration = 0.5f;
            ring.xRotationCurve = EaseInOutCubic;
            ring.xRotationRepeatMode = RepeatMode.triggeredOnce;
        }
    }

    /// <summary>
    /// Runs two batches of jack-in-boxes with a 45 gap between them. The first batch is three
    /// boxes, each placed 120° further around than the last. The second is 22 boxes that jump
    /// randomly around the tube.
    /// </summary>
    public static void JackInBoxesLevel()
    {
        RandomizeTubeAngle();
        CreateJackInBoxes(3, 45, 120);
        z += 45f;
        // zSpacing is an int parameter, so intraLevelZSpacingIncrement / 10 is integer division.
        // An increment of 25 gives a spacing of 20 + 2 = 22.
        CreateJackInBoxes(22, 20 + intraLevelZSpacingIncrement / 10, 0);
    }

    /// <summary>
    /// A tubeAngleDynamism of 0 picks random mode. Any other value is a fixed angle step per box.
    /// The first box keeps the current z but still gets the angle step.
    /// </summary>
    static void CreateJackInBoxes(int numberOfBoxes, int zSpacing, int tubeAngleDynamism)
    {
        for (int i = 0; i < numberOfBoxes; i++)
        {
            z += i == 0 ? 0 : zSpacing;

            if (tubeAngleDynamism == 0)
            {
                // A jump of 90–270° puts each box somewhere in the half of the tube opposite the
                // previous one.
                tubeAngle += Random.Range(90f, 270f);
            }
            else
            {
                tubeAngle += tubeAngleDynamism;
            }

            CreateJackInBox();
        }
    }

    /// <summary>
    /// Creates one cylinder that springs out once when triggered. It grows from 5×2.5×5 to
    /// 19×(19/3)×19 in 0.05 s and shakes while it waits.
    /// </summary>
    static void CreateJackInBox()
    {
        float scale = 19f;
        float transitionDuration = 0.05f;

        TubeObject jackInBox = CreateCylinder(5, 2.5f, 5);
        jackInBox.yPosition = -20 + jackInBox.yScale / 2;

        jackInBox.xScaleEnd = scale;
        jackInBox.xScaleDuration = transitionDuration;
        jackInBox.xScaleRepeatMode = RepeatMode.triggeredOnce;
        jackInBox.yScaleEnd = scale / 3;
        jackInBox.yScaleDuration = transitionDuration;
        jackInBox.yScaleRepeatMode = RepeatMode.triggeredOnce;
        jackInBox.zScaleEnd = scale;
        jackInBox.zScaleDuration = transitionDuration;
        jackInBox.zScaleRepeatMode = RepeatMode.triggeredOnce;
        // Both yPosition values are -20 + height/2, so the base stays on the -20 floor as the box
        // grows. Example: with yScaleEnd ≈ 6.33, yPositionEnd ≈ -16.83.
        jackInBox.yPositionEnd = -20 + jackInBox.yScaleEnd / 2;
        jackInBox.yPositionDuration = transitionDuration;
        jackInBox.yPositionRepeatMode = RepeatMode.triggeredOnce;

        jackInBox.animationDistance = 30;
        jackInBox.xPositionShakingDistance = 200;
        jackInBox.xPositionShakingAmount = 3;
    }

    /// <summary>
    /// 25 spheres, 18 apart. Each bounces between its floor position and -13 with an ease-out
    /// curve. Each also drifts around the tube by randomRotation over 3–6 time units, with a random
    /// phase from 0 to 40.
    /// </summary>
    public static void BouncingBallsLevel()
    {
        int numberOfBalls = 25;
        for (int i = 0; i < numberOfBalls; i++)
        {
            z += i == 0 ? 0 : 18;
            RandomizeTubeAngle();

            TubeObject ball = CreateSphere(5);
            ball.yPosition = -20 + ball.yScale / 2;

            ball.yPositionEnd = -13;
            ball.yPositionDuration = 0.4f;
            ball.yPositionCurve = EaseOutCubic;
            ball.yPositionRepeatMode = RepeatMode.pingPong;
            ball.tubeAngleEnd = ball.tubeAngle + randomRotation;
            ball.tubeAngleDuration = Random.Range(3f, 6f);
            ball.animationDistance = Random.Range(0f, 40f);
        }
    }

    /// <summary>
    /// Six stages, each a ring of gems plus a ring of rings that swing in opposite directions. The
    /// counts grow by 2 per stage up to 6, so gems go 2, 4, 6, 6, 6, 6 and rings go 4, 6, 6, 6, 6,
    /// 6. The gap between stages shrinks from 140 to 100.
    /// </summary>
    public static void ShiftingBallsRingsLevel()
    {
        int numberOfStages = 6;

        int numberOfGems = 2;
        int numberOfGems_ = numberOfGems;
        int maxNumberOfGems = 6;

        int numberOfRings = 4;
        int numberOfRings_ = numberOfRings;
        int maxNumberOfRings = 6;

        for (int i = 0; i < numberOfStages; i++)
        {
            z += i == 0 ? 0 : 150 - 10 * i;
            RandomizeTubeAngle();
            // randomRotation and randomBool are read once here into locals, so every gem and ring
            // in the stage shares one swing and one phase of ±10000.
            float randomRotationLocal = randomRotation;
            float inverseWaitLocal = randomBool ? -10000 : 10000;

            for (int j = 0; j < numberOfGems_; j++)
            {
                TubeObject gem = CreateSphere(5);
                gem.tubeAngle = tubeAngle + j * (360f / numberOfGems_);
                gem.yPosition = -20 + gem.yScale / 2;
                // The gem swing is divided by numberOfRings_, the ring count, not the gem count.
                // The ring count has not been raised yet at this point, so this stage's count is
                // used. Gems swing by +rotation/count, while rings swing by the full -rotation.
                gem.tubeAngleEnd = gem.tubeAngle + randomRotationLocal / numberOfRings_;
                gem.tubeAngleDuration = Random.Range(1f, 1f);
                gem.tubeAngleRepeatMode = RepeatMode.pingPong;
                gem.animationDistance = inverseWaitLocal;
                gem.tubeAngleCurve = EaseInOutExpo;
            }
            // The gem count is raised only after the gem loop. The next stage uses the larger
            // count, while the ring loop below is unaffected.
            numberOfGems_ = Mathf.Min(numberOfGems_ + 2, maxNumberOfGems);

            for (int j = 0; j < numberOfRings_; j++)
            {
                TubeObject ring = CreateRing(360, 6, 5, 3);
                ring.tubeAngle = tubeAngle + j * (360f / numberOfRings_);
                ring.yPosition = -20 + ring.yScale / 2;
                ring.yPositionEnd = -18;
                ring.yPositionDuration = 2.4f;
                ring.yPositionCurve = EaseOutCubic;
                ring.yPositionRepeatMode = RepeatMode.pingPong;
                ring.animationDistance = Random.Range(0f, 0f);
                ring.tubeAngleEnd = ring.tubeAngle - randomRotationLocal;
                ring.tubeAngleDuration = Random.Range(5f, 5f);
                ring.tubeAngleCurve = EaseInOutExpo;
                ring.tubeAngleRepeatMode = RepeatMode.pingPong;
                // This second assignment replaces the value set a few lines up. Rings end up
                // sharing the stage's inverseWaitLocal with the gems.
                ring.animationDistance = inverseWaitLocal;
            }
            numberOfRings_ = Mathf.Min(numberOfRings_ + 2, maxNumberOfRings);
        }
    }

    /// <summary>
    /// 40 pyramids, 12 apart, each 90–270° around from the last. When triggered at
    /// animationDistance 100, each shoots from the floor (-20 + height/2) up to the ceiling (22 -
    /// height/2).
    /// </summary>
    public static void StalactitesLevel()
    {
        RandomizeTubeAngle();
        for (int i = 0; i < 40; i++)
        {
            z += i == 0 ? 0 : 12;
            tubeAngle += Random.Range(90f, 270f);
            TubeObject stalactite = CreatePyramid(4, 10, 4);
            stalactite.yPosition = -20 + stalactite.yScale / 2;
            stalactite.yPositionEnd = 22 - stalactite.yScale / 2;
            // The duration scales with gameSpeed. At gameSpeed 100 it is 0.4, and at 150 it is
            // 0.6.
            stalactite.yPositionDuration = 0.4f * gameSpeed / 100;
            stalactite.yPositionCurve = EaseInCubic;
            stalactite.yPositionRepeatMode = RepeatMode.triggeredOnce;
            stalactite.animationDistance = 100;
            stalactite.xPositionShakingDistance = 250;
            stalactite.xPositionShakingAmount = 3;
        }
    }

    /// <summary>
    /// 32 rows, i = 0 to 31. Row i fires 2i - 1 spikes, so row 0 has none, row 1 has one and row 31
    /// has 61. Each row leaves two 30° gaps open.
    /// </summary>
    public static void SunSpikesLevel()
    {
        int numberOfGaps = 31;
        for (int i = 0; i < numberOfGaps + 1; i++)
        {
            // i / numberOfGaps is integer division. It is 0 for i < 31 and 1 only on the last row.
            // So every gap is 60 except the final one, which is 50. The same step makes
            // animationDistance 110 except 100 on the last row.
            z += i == 0 ? 0 : 60 - 10 * (i / numberOfGaps);
            RandomizeTubeAngle();

            int gapStartAngle = Random.Range(0, 180);
            int gapEndAngle = gapStartAngle + 180;
            for (int j = 1; j < i * 2; j++)
            {
                TubeObject sunSpike = CreatePyramid(2.5f, 12f, 2.5f);
                sunSpike.yPosition = -2f + sunSpike.yScale / 2;
                sunSpike.yPositionEnd = 22f - sunSpike.yScale / 2;
                sunSpike.yPositionDuration = 0.15f;
                sunSpike.yPositionCurve = EaseInCirc;
                sunSpike.yPositionRepeatMode = RepeatMode.triggeredOnce;
                sunSpike.animationDistance = 110 - 10 * (i / numberOfGaps);
                sunSpike.xPositionShakingDistance = 200;
                sunSpike.xPositionShakingAmount = 1;
                // The int Random.Range excludes its maximum. Spikes land in [start, start+150) or
                // [start+180, start+330). The open gaps relative to start are [150, 180) and [330,
                // 360).
                sunSpike.tubeAngle = randomBool ? Random.Range(gapStartAngle, gapStartAngle + 150) : Random.Range(gapEndAngle, gapEndAngle + 150);
            }
        }
    }

    /// <summary>
    /// 20 sticks, each 90–270° from the last. Each tilts by a random rotation while it bobs and
    /// slides around the tube.
    /// </summary>
    public static void WalkingSticksLevel()
    {
        int numberOfSticks = 20;
        RandomizeTubeAngle();
        for (int i = 0; i < numberOfSticks; i++)
        {
            z += i == 0 ? 0 : 30 + intraLevelZSpacingIncrement / 4;
            tubeAngle += Random.Range(90f, 270f);
            float rotationAngle = randomRotation;
            // This is the int overload of Random.Range, so the duration is a whole number from 1
            // to 4. The bob runs at a quarter of it, and the slide around the tube at 3.1 times
            // it.
            float rotationDuration = Random.Range(1, 5);
            float legHeight = 15;

            TubeObject stick = CreateCylinderPillar(3, legHeight, 3);
            stick.zRotationEnd = rotationAngle;
            stick.zRotationDuration = rotationDuration;
            stick.yPosition = -20 + legHeight / 2;
            stick.yPositionEnd = -18;
            stick.yPositionDuration = rotationDuration / 4;
            stick.yPositionRepeatMode = RepeatMode.pingPong;
            stick.yPositionCurve = EaseInSin;
            stick.tubeAngleEnd = stick.tubeAngle - rotationAngle; // To make the sticks look like walking at a sync pattern instead of fighting
            stick.tubeAngleDuration = rotationDuration * 3.1f;
        }
    }

    /// <summary>
    /// Seven sections. Each has a 125° ring turning +360° and, 10 units further on, a 135° ring
    /// turning -360°.
    /// </summary>
    public static void OppositeRotatingSegmentsLevel()
    {
        int numberOfSections = 7;

        for (int i = 0; i < numberOfSections; i++)
        {
            z += i == 0 ? 0 : 100 + intraLevelZSpacingIncrement;
            RandomizeTubeAngle();

            TubeObject ring = CreateRing(125, 5, 0, 10);
            ring.tubeAngle = randomAngle;
            ring.tubeAngleEnd = ring.tubeAngle + 360f;
            // The int Random.Range gives 4–7 here and 6–9 for the second ring. The two rings have
            // different periods, so the gap between them keeps changing.
            ring.tubeAngleDuration = Random.Range(4, 8);

            z += 10;
            // tubeAngle moves 180 here, but each ring's own tubeAngle is then set from
            // randomAngle.
            tubeAngle += 180;
            ring = CreateRing(135, 7, 0, 12);
            ring.tubeAngle = randomAngle;
            ring.tubeAngleEnd = ring.tubeAngle - 360f;
            ring.tubeAngleDuration = Random.Range(6, 10);
        }
    }
    /// <summary>
    /// 25 rings of 110° arc, each 90–270° from the last. Each spins about its y axis by
    /// randomRotation over 2–4 time units.
    /// </summary>
    public static void FloorFansLevel()
    {
        int numberOfFans = 25;
        RandomizeTubeAngle();
        for (int i = 0; i < numberOfFans; i++)
        {
            z += i == 0 ? 0 : 34 + intraLevelZSpacingIncrement / 2;
            tubeAngle += Random.Range(90f, 270f);

            TubeObject ring = CreateRing(110, 2, 0, 3);
            ring.yRotationEnd = randomRotation;
            ring.yRotationDuration = Random.Range(2f, 4f);
        }
    }

    public static void ArcChoppersLevel()
    {
        int numberOfChoppers = 10;
        for (int i = 0; i < numberOfChoppers; i++)
        {
            z += i == 0 ? 0 : 70 + intraLevelZSpacingIncrement;
            // The int Random.Range gives 60–299°, so a chopper is never within 60° of the previous
            // one on either side.
            tubeAngle += Random.Range(60, 300);
            TubeObject ring = CreateRing(170, 2, 0, 3, 100);
            ring.xRotationEnd = randomRotation;
            ring.xRotationDuration = Random.Range(2f, 5f) * gameSpeed / 100;
        }
    }

    /// <summary>
    /// Ten pairs of 70° rings placed end to end. The two rings in a pair share a duration and a
    /// phase but read randomRotation separately.
    /// </summary>
    public static void MiniArcSinChoppersLevel()
    {
        int numberOfChoppers = 10;
        for (int i = 0; i < numberOfChoppers; i++)
        {
            z += i == 0 ? 0 : 85;
            RandomizeTubeAngle();
            float rotationDuration = Random.Range(2f, 5f);
            // The phase runs from 0 to 100 × duration. Example: a 3 s rotation gets a phase in [0,
            // 300).
            float animationDistance = Random.Range(0f, rotationDuration * 100f);
            TubeObject ring1 = CreateRing(70, 2, 0, 3, 100);
            ring1.xRotationEnd = randomRotation;
            ring1.xRotationDuration = rotationDuration;
            ring1.xRotationCurve = EaseInSin;
            ring1.animationDistance = animationDistance;
            TubeObject ring2 = CreateRing(70, 2, 0, 3, 100);
            // ring2 starts where ring1's arc ends, ring1.tubeAngle + 70, so together the pair
            // covers 140°.
            ring2.tubeAngle = ring1.tubeAngle + ring1.arc;
            ring2.xRotationEnd = randomRotation;
            ring2.xRotationDuration = rotationDuration;
            ring2.xRotationCurve = EaseInSin;
            ring2.animationDistance = animationDistance;
        }
    }

    /// <summary>
    /// Ten chopper pairs that speed up along the level. The loop counter i is a float, so i /
    /// (numberOfChoppers - 1) is a true fraction.
    /// </summary>
    public static void TrickyChoppersLevel()
    {
        int numberOfChoppers = 10;
        for (float i = 0; i < numberOfChoppers; i++)
        {
            z += i == 0 ? 0 : 110 - 2 * i;
            RandomizeTubeAngle();
            // The duration falls linearly from 3.5 at i = 0 to 2.0 at i = 9.
            float rotationDuration = 3.5f - 1.5f * (i / (numberOfChoppers - 1));
            // The phase is either early and shrinking (-10 - 3i, so -37 at i = 9) or late and
            // shrinking (380 - 15i, so 245 at i = 9).
            float animationDistance = randomBool ? -10 - 3 * i : 380 - 15 * i;
            float randomRotationLocal = randomRotation;
            TubeObject ring1 = CreateRing(180, 2, 0, 3, 100);
            ring1.xRotationEnd = randomRotation;
            ring1.xRotationDuration = rotationDuration + 1;
            ring1.xRotationCurve = EaseInOutQuart;
            // ring1's arc ping-pongs from 180 to 70, while ring2's goes from 70 to 180. Their sum
            // moves between 250 and 250 only when the two tweens line up.
            ring1.arcEnd = 70;
            ring1.arcDuration = rotationDuration;
            ring1.arcCurve = EaseInOutCubic;
            ring1.arcRepeatMode = RepeatMode.pingPong;
            ring1.tubeAngleEnd = ring1.tubeAngle + randomRotationLocal;
            ring1.tubeAngleDuration = rotationDuration + 1;
            ring1.tubeAngleRepeatMode = RepeatMode.loop;
            ring1.animationDistance = animationDistance;
            TubeObject ring2 = CreateRing(70, 2, 0, 3, 100);
            // ring2's start is read from ring1.arc right after CreateRing(180, …), so it begins at
            // ring1.tubeAngle + 180.
            ring2.tubeAngle = ring1.tubeAngle + ring1.arc;
            ring2.xRotationEnd = ring1.xRotationEnd;
            ring2.xRotationDuration = rotationDuration + 1;
            ring2.xRotationCurve = EaseInOutQuart;
            ring2.arcEnd = 180;
            ring2.arcDuration = ring1.arcDuration;
            ring2.arcCurve = EaseInOutCubic;
            ring2.arcRepeatMode = RepeatMode.pingPong;
            ring2.tubeAngleEnd = ring2.tubeAngle + randomRotationLocal;
            // ring2 loops with a period one unit longer than ring1, so the pair drifts apart and
            // back over time.
            ring2.tubeAngleDuration = rotationDuration + 2;
            ring2.tubeAngleRepeatMode = RepeatMode.loop;
            ring2.animationDistance = animationDistance;
        }
    }

    /// <summary>
    /// 30 pyramids, each inside its own container. The container ping-pongs forward 40 in z while
    /// the pyramid swings 90° around the tube and spins about y.
    /// </summary>
    public static void CirclingMiceLevel()
    {
        int numberOfPairsOfMice = 30;
        float jumpInterval = 1;
        RandomizeTubeAngle();
        for (int i = 0; i < numberOfPairsOfMice; i++)
        {
            float animationDistance = Random.Range(0f, jumpInterval * 100f);
            tubeAngle += Random.Range(90f, 270f);
            z += i == 0 ? 0 : 25 + intraLevelZSpacingIncrement / 5;

            TubeObject container1 = CreateContainer();
            container1.zPositionEnd = z + 40;
            container1.zPositionDuration = jumpInterval;
            container1.zPositionRepeatMode = RepeatMode.pingPong;
            container1.zPositionCurve = EaseInOutQuad;
            // The container's phase is offset by jumpInterval × 50 = 50 from the pyramid's. Its z
            // hop and the sideways swing are therefore half a cycle apart.
            container1.animationDistance = animationDistance + jumpInterval * 50;

            TubeObject pyramid1 = CreatePyramid(4, 10, 4);
            container1.AddChild(pyramid1);

            pyramid1.yPosition = -18.5f;
            pyramid1.xRotation = 100;
            pyramid1.yRotationEnd = pyramid1.yRotation + 360;
            pyramid1.yRotationDuration = jumpInterval * 2;
            // This value is assigned again a few lines below, with the same amount.
            pyramid1.animationDistance = animationDistance;
            pyramid1.tubeAngleEnd = pyramid1.tubeAngle + 90f;
            pyramid1.tubeAngleDuration = jumpInterval;
            pyramid1.tubeAngleRepeatMode = RepeatMode.pingPong;
            pyramid1.tubeAngleCurve = EaseInOutQuad;
            pyramid1.animationDistance = animationDistance;
        }
    }

    /// <summary>
    /// 30 pyramids that shake and then charge 400 back toward the player when triggered at 200. z
    /// moves ahead 100 first and is pulled back 100 at the end.
    /// </summary>
    public static void ChargingMiceLevel()
    {
        z += 100;
        int numberOfPairsOfMice = 30;
        float randomDurationDifferenceMax = 0.08f;

        RandomizeTubeAngle();
        for (int i = 0; i < numberOfPairsOfMice; i++)
        {
            // No i == 0 check here, so even the first mouse is 20 + increment/10 past the extra
            // 100. This is integer division: an increment of 25 gives 22.
            z += 20 + intraLevelZSpacingIncrement / 10;
            tubeAngle += Random.Range(60f, 300f);

            TubeObject container1 = CreateContainer();
            container1.zPositionEnd = z - 400;
            container1.zPositionDuration = 0.85f;
            container1.zPositionRepeatMode = RepeatMode.triggeredOnce;
            container1.tubeAngleEnd = container1.tubeAngle + 20;
            // The 0.08 s tween with triggeredPingPong gives a quick 20° twitch rather than a real
            // turn. The pyramid's ±20° yaw uses the same duration.
            container1.tubeAngleDuration = randomDurationDifferenceMax;
            container1.tubeAngleRepeatMode = RepeatMode.triggeredPingPong;
            container1.tubeAngleCurve = EaseInOutQuad;
            container1.animationDistance = 200;
            container1.xPositionShakingDistance = 400;
            container1.xPositionShakingAmount = 2;

            TubeObject pyramid1 = CreatePyramid(4, 10, 4);
            container1.AddChild(pyramid1);

            // This is set after the pyramid becomes the container's child, so the container alone
            // supplies the angle around the tube.
            pyramid1.tubeAngle = 0;
            pyramid1.yPosition = -18.5f;
            pyramid1.xRotation = -100;
            pyramid1.yRotation = 20;
            pyramid1.yRotationEnd = -20;
            pyramid1.yRotationDuration = randomDurationDifferenceMax;
            pyramid1.yRotationCurve = EaseOutInQuad;
            pyramid1.yRotationRepeatMode = RepeatMode.triggeredPingPong;
            // 200 + 0.08 × 50 = 204, so the pyramid's yaw starts just after the container's
            // triggers.
            pyramid1.animationDistance = container1.animationDistance + randomDurationDifferenceMax * 50;
        }
        z -= 100;
    }

    /// <summary>
    /// 200 spheres that roll 750 back toward the player once triggered at 750. z starts 600 ahead
    /// and ends 500 back from the last rock.
    /// </summary>
    public static void RockSlideLevel()
    {
        z += 600;
        int numberOfRocks = 200;
        float captureRunTime = 6;
        float leftOverDuration = 0;
        TubeObject rock = null;
        int DistanceBetweenWalls = 750;
        for (float i = 0; i < numberOfRocks; i++)
        {
            RandomizeTubeAngle();
            // i is a float, so 5 × i / (i + 1) grows toward 5. It is 0 at i = 0, 2.5 at i = 1 and
            // 4.5 at i = 9, so rocks bunch closer as the level goes on.
            // intraLevelZSpacingIncrement / 10 is integer division.
            z += 10 + intraLevelZSpacingIncrement / 10 - 5 * (i / (i + 1));
            // The int Random.Range gives a size of 2–5. The same number sets the sphere size, the
            // bob height and the bob duration.
            leftOverDuration = Random.Range(2, 6);
            rock = CreateSphere(leftOverDuration);
            rock.yPosition = -20 + leftOverDuration / 2;
            rock.yPositionEnd = rock.yPosition + leftOverDuration / 2;
            rock.yPositionCurve = EaseOutCubic;
            // The bob height is size/2. Example: size 4 at gameSpeed 100 gives a rise of 2 over
            // 2/15 ≈ 0.13 time units.
            rock.yPositionDuration = (rock.yPositionEnd - rock.yPosition) / 15 * (gameSpeed / 100);
            rock.yPositionRepeatMode = RepeatMode.pingPong;
            rock.zPositionEnd = z - DistanceBetweenWalls;
            // The int Random.Range(-1, 1) returns -1 or 0. At gameSpeed 100 the roll therefore
            // lasts 5 or 6.
            rock.zPositionDuration = captureRunTime * (gameSpeed / 100) + Random.Range(-1, 1);
            rock.zPositionRepeatMode = RepeatMode.triggeredOnce;
            rock.zPositionCurve = EaseOutExpo;
            rock.animationDistance = DistanceBetweenWalls;
        }
        z -= 500;
    }

    /// <summary>
    /// Five groups of six 240° rings. Each group turns around the tube while its rings spin the
    /// other way about z, like rollers.
    /// </summary>
    public static void RollingRingsLevel()
    {
        int numberOfLevels = 5;
        int numberOfRollingRings = 6;
        float p = 0.36f;
        // Example: with tubeRadius 20, inset is 7.2. The ring radii are 14.8 and 12.8, and
        // yPosition is -12.8.
        float inset = tubeRadius * p;

        for (int i = 0; i < numberOfLevels; i++)
        {
            z += i == 0 ? 0 : Random.Range(95, 110) + intraLevelZSpacingIncrement;

            // The int Random.Range gives a duration of 5–9. direction is read before
            // RandomizeTubeAngle is called.
            float duration = Random.Range(5, 10);
            float direction = randomRotation;
            RandomizeTubeAngle();
            TubeObject container = CreateContainer();
            container.tubeAngleEnd = container.tubeAngle + direction;
            // Dividing by difficultyFactor shortens both tweens as difficulty rises.
            container.tubeAngleDuration = duration / difficultyFactor;

            for (int j = 0; j < numberOfRollingRings; j++)
            {
                TubeObject rollingRing = CreateRing(240,
                    tubeRadius - inset + 2,
                    tubeRadius - inset,
                    2);
                container.AddChild(rollingRing);
                rollingRing.shadowType = ShadowType.directional;
                rollingRing.yPosition = -tubeRadius + inset;
                // The cast to float keeps j / 6 from becoming 0, giving angles 0, 60, …, 300.
                rollingRing.tubeAngle = 360f * ((float)j / numberOfRollingRings);
                rollingRing.zRotationEnd = -direction;
                // The spin lasts 0.36 times as long as the group's turn, using the same ratio p as
                // the inset.
                rollingRing.zRotationDuration = duration * p / difficultyFactor;
            }
        }
    }

    /// <summary>
    /// Nine doors of six 60° segments. Neighbouring segments ping-pong their bottom between 0 and
    /// 10 in opposite phase. Only the last door also spins in a loop.
    /// </summary>
    public static void PlutoniumDoorsLevel()
    {
        int numberOfDoors = 9;
        int numberOfDoorSegments = 6;
        float longSegmentSize = 12;
        float shortSegmentSize = 10;

        for (int i = 0; i < numberOfDoors; i++)
        {
            z += i == 0 ? 0 : Random.Range(60, 100);
            RandomizeTubeAngle();

            // One 0 or 50 phase per door, shared by all of its segments so they stay in step.
            int rotationMagnitudeDelay = randomBool ? 0 : 50;
            TubeObject container = CreateContainer();
            for (int j = 0; j < numberOfDoorSegments; j++)
            {
                bool isLongSegemnt = j % 2 == 0;
                TubeObject ring = CreateRing(360f / numberOfDoorSegments, longSegmentSize, isLongSegemnt ? shortSegmentSize : 0, 10);
                // Even segments start at bottom 10 and go to 0, and odd segments do the reverse.
                // At each moment every second segment is open.
                ring.bottomEnd = isLongSegemnt ? 0 : shortSegmentSize;
                ring.bottomDuration = 0.8f;
                ring.bottomCurve = EaseInOutExpo;
                ring.bottomRepeatMode = RepeatMode.pingPong;
                ring.animationDistance = rotationMagnitudeDelay;
                container.AddChild(ring);
                // Six steps of 60° return tubeAngle to where the door started.
                tubeAngle += 360f / numberOfDoorSegments;
            }
            if (i == numberOfDoors - 1)
            {
                container.tubeAngleEnd = container.tubeAngle + randomRotation;
                container.tubeAngleDuration = 2;
                container.tubeAngleRepeatMode = RepeatMode.loop;
            }
        }
    }

    /// <summary>
    /// 20 doors. Each is a fixed 300° wall plus a 60° panel that closes to radius 11 when triggered
    /// at 120. The doorway turns 30–50+i degrees between doors and drifts no more than 180° from
    /// the start.
    /// </summary>
    public static void DoorOpenLevel()
    {
        int numberOfDoors = 20;
        float doorRadius = 12;
        float wallRadius = 11;
        float openingSize = 300;

        int accumulatedRotationMagnitude = 0;
        for (int i = 0; i < numberOfDoors; i++)
        {
            z += i == 0 ? 0 : 50 + intraLevelZSpacingIncrement;
            CreateRing(openingSize, doorRadius, 0, 4);
            tubeAngle += 180;

            TubeObject ring2 = CreateRing(360 - openingSize, doorRadius, 0, 3);
            ring2.bottomEnd = wallRadius;
            ring2.bottomDuration = 0.9f;
            ring2.bottomCurve = EaseOutExpo;
            ring2.bottomRepeatMode = RepeatMode.triggeredOnce;
            ring2.animationDistance = i == 0 ? 120 : 120;

            tubeAngle += 180;
            int rotationMagnitude = randomBool ? Random.Range(30 + i, 50 + i) : Random.Range(-30 - i, -50 - i);

            // If the turn would carry the total drift past ±180, its sign is flipped. Example:
            // accumulated 160 plus 40 gives 200, so 40 becomes -40 and the total drops to 120.
            if (Mathf.Abs(rotationMagnitude + accumulatedRotationMagnitude) > 180)
            {
                rotationMagnitude = -rotationMagnitude;
            }

            tubeAngle += rotationMagnitude;

            accumulatedRotationMagnitude += rotationMagnitude;
        }
    }

    /// <summary>
    /// Three rings of six 60° doors. All but one close when triggered, in a staggered order. The
    /// first door created in each ring never animates.
    /// </summary>
    public static void DoorCloseLevel()
    {
        int segments = 3;
        int numberOfGatesPerSegment = 6;
        float doorRadius = 12;
        float wallRadius = 10;
        List<TubeObject> passage = new List<TubeObject>();
        List<TubeObject> outerDoors = new List<TubeObject>();
        for (int j = 0; j < segments; j++)
        {
            z += j == 0 ? 0 : 175 + intraLevelZSpacingIncrement;
            RandomizeTubeAngle();
            passage.Clear();
            for (int i = 0; i < numberOfGatesPerSegment; i++)
            {
                TubeObject door1 = CreateRing(360f / numberOfGatesPerSegment, doorRadius, wallRadius, 10);
                passage.Add(door1);
                tubeAngle += 360f / numberOfGatesPerSegment;
            }

            outerDoors.Clear();
            // Removing index 0 leaves that door out of the closing list.
            passage.RemoveAt(0);
            // The int Random.Range excludes its maximum, so the index is 1–3 of the five doors
            // still in the list. That door closes first.
            int rareDoorIndex = Random.Range(1, numberOfGatesPerSegment - 2);
            outerDoors.Add(passage[rareDoorIndex]);
            passage.RemoveAt(rareDoorIndex);
            passage.Shuffle();
            outerDoors.AddRange(passage);
            for (int i = 0; i < outerDoors.Count; i++)
            {
                TubeObject door2 = outerDoors[i];
                door2.bottomEnd = 0;
                door2.bottomDuration = 0.9f;
                door2.bottomCurve = EaseOutExpo;
                door2.bottomRepeatMode = RepeatMode.triggeredOnce;
                // Closing times are 100, 130, 160, 190 and 220 for the five doors in outerDoors.
                door2.animationDistance = 100 + i * 30;
            }
        }
    }

    /// <summary>
    /// Three rings of six slots. Each slot has one gate that closes and one that opens, on timings
    /// from a shuffled list of 0–5.
    /// </summary>
    public static void RandomDoorSwitchLevel()
    {
        int segments = 3;
        int numberOfGatesPerSegment = 6;
        float doorRadius = 12;
        float wallRadius = 10;
        // Integer arithmetic: 360 / 6 - 2 = 58, which leaves 2° between slots.
        float openingSize = 360 / numberOfGatesPerSegment - 2;
        float delayJump = 70;
        for (int j = 0; j < segments; j++)
        {
            z += j == 0 ? 0 : 200;
            RandomizeTubeAngle();
            List<int> randomDoors = new List<int>();
            for (int i = 0; i < numberOfGatesPerSegment; i++)
            {
                randomDoors.Add(i);
            }
            randomDoors.Shuffle();

            for (int i = 0; i < numberOfGatesPerSegment; i++)
            {
                TubeObject gate1 = CreateRing(openingSize, doorRadius, 0, 10);
                gate1.bottomEnd = wallRadius;
                gate1.bottomCurve = EaseOutExpo;
                gate1.bottomRepeatMode = RepeatMode.triggeredOnce;
                gate1.bottomDuration = 0.9f;
                gate1.animationDistance = 90f + randomDoors[i] * delayJump;
                TubeObject gate2 = CreateRing(openingSize, doorRadius, wallRadius, 10);
                gate2.bottomEnd = 0;
                gate2.bottomCurve = EaseOutExpo;
                gate2.bottomRepeatMode = RepeatMode.triggeredOnce;
                gate2.bottomDuration = 0.9f;
                // gate2 acts 1.5 × 70 = 105 before gate1. Example: slot order 0 gives gate1 at 90
                // and gate2 at -15, and order 5 gives 440 and 335.
                gate2.animationDistance = gate1.animationDistance - delayJump * 1.5f;
                tubeAngle += 360f / numberOfGatesPerSegment;
            }
        }
    }

    /// <summary>
    /// 20 pairs of opposite wall blocks, 20 apart. Each pair is turned 5° one way or the other from
    /// the last, making a zig-zag corridor.
    /// </summary>
    public static void JaggedPassageLevel()
    {
        RandomizeTubeAngle();
        int numberOfBlocks = 20;
        int i = 0;
        while (i < numberOfBlocks)
        {
            // Added before each pair, so even the first pair is 20 past the starting z.
            z += 20;
            TubeObject cube2 = CreateCubePillar(14, 39, 20);
            cube2.shadingType = ShadingType.directional;
            cube2.zRotation = 90;
            // The position uses xScale rather than yScale because the block has zRotation 90.
            cube2.yPosition = -tubeRadius + cube2.xScale / 2;
            tubeAngle += 180;
            cube2 = CreateCubePillar(14, 39, 20);
            cube2.shadingType = ShadingType.directional;
            cube2.zRotation = 90;
            cube2.yPosition = -tubeRadius + cube2.xScale / 2;

            i++;
            tubeAngle += 5 * (randomBool ? -1 : 1);
        }
    }

    /// <summary>
    /// 20 jagged wall pairs, each a child of one container. The container later swings ±120° around
    /// the tube as a whole.
    /// </summary>
    public static void SpinningJaggedPassageLevel()
    {
        int numberOfLevels = 20;
        float wallTransitionDuration = 0.3f;
        float zDistanceBetweenWalls = 23;
        float outerTubeDestinationAngle = 120f;
        RandomizeTubeAngle();
        // z jumps to the end of the section before the container is made, and it stays there after
        // the method returns. tubeAngle is reset to 0 afterward.
        z += zDistanceBetweenWalls * numberOfLevels;
        TubeObject outerTube = CreateContainer();
        tubeAngle = 0;
        // Wall zPosition counts back from the container: -11.5, -34.5, … and -448.5 for the last
        // pair.
        float pointer = -zDistanceBetweenWalls / 2;
        int i = 0;
        while (i < numberOfLevels)
        {
            TubeObject wall1 = CreateCubePillar(13, 39, zDistanceBetweenWalls - 1);
            outerTube.AddChild(wall1);
            wall1.zPosition = pointer;
            wall1.shadingType = ShadingType.directional;
            wall1.zRotation = 90;
            wall1.yPosition = -tubeRadius + wall1.xScale / 2;
            wall1.yPositionEnd = wall1.yPosition - 1;
            wall1.yPositionDuration = wallTransitionDuration;
            wall1.yPositionRepeatMode = RepeatMode.pingPong;
            wall1.yPositionCurve = EaseInOutQuad;
            // Each wall gets a random phase within its 0.3 s wobble, so the walls do not move as
            // one.
            wall1.animationDistance = Random.Range(0, wall1.yPositionDuration * 100);

            wall1 = CreateCubePillar(13, 39, zDistanceBetweenWalls - 1);
            outerTube.AddChild(wall1);
            wall1.zPosition = pointer;
            wall1.shadingType = ShadingType.directional;
            wall1.tubeAngle += 180;
            wall1.zRotation = 90;
            wall1.yPosition = -tubeRadius + wall1.xScale / 2;
            wall1.yPositionEnd = wall1.yPosition - 1;
            wall1.yPositionDuration = wallTransitionDuration;
            wall1.yPositionRepeatMode = RepeatMode.pingPong;
            wall1.yPositionCurve = EaseInOutQuad;
            wall1.animationDistance = Random.Range(0, wall1.yPositionDuration * 100);

            ++i;
            tubeAngle += 6 * (randomBool ? -1 : 1);
            pointer -= zDistanceBetweenWalls;
        }

        outerTube.tubeAngleEnd = outerTube.tubeAngle + outerTubeDestinationAngle * (randomBool ? -1 : 1);
        outerTube.tubeAngleDuration = 8 * gameSpeed / 100;
        outerTube.tubeAngleRepeatMode = RepeatMode.pingPong;
        outerTube.tubeAngleCurve = EaseInOutQuad;
        // At gameSpeed 100 the swing takes 8 time units, and its phase is random in [0, 1600).
        outerTube.animationDistance = Random.Range(0, outerTube.tubeAngleDuration * 200);
    }

    /// <summary>
    /// Seven split points. At each, two opposite pillars, 3 thick, widen to 15 and grow from 21 to
    /// 39 along their length when triggered at 100.
    /// </summary>
    public static void ClosingHalvesLevel()
    {
        float delay1 = 100;
        float motionDuration = 0.8f;
        float pillarPath = 15;
        float pillarHeight = 15;
        int numberOfSplits = 7;
        System.Func<float, float> curve = EaseInOutQuad;
        for (int i = 0; i < numberOfSplits; i++)
        {
            RandomizeTubeAngle();
            z += i == 0 ? 0 : 100 + intraLevelZSpacingIncrement;
            TubeObject pillar = CreateCubePillar(3, 21, pillarHeight);
            pillar.shadingType = ShadingType.directional;
            pillar.zRotation = 90;
            pillar.yPosition = -20 + pillar.xScale / 2;
            pillar.xScaleEnd = pillarPath;
            pillar.xScaleDuration = motionDuration;
            pillar.xScaleCurve = curve;
            pillar.xScaleRepeatMode = RepeatMode.triggeredOnce;
            pillar.yScaleEnd = 39;
            // Length finishes at 0.64, before the 0.8 width and position tweens.
            pillar.yScaleDuration = motionDuration * 0.8f;
            pillar.yScaleCurve = curve;
            pillar.yScaleRepeatMode = RepeatMode.triggeredOnce;
            // -20 + 15/2 = -12.5 keeps the pillar's base on -20 as it widens.
            pillar.yPositionEnd = -20 + pillarPath / 2;
            pillar.yPositionDuration = motionDuration;
            pillar.yPositionCurve = curve;
            pillar.yPositionRepeatMode = RepeatMode.triggeredOnce;
            pillar.animationDistance = delay1;
            tubeAngle += 180;
            pillar = CreateCubePillar(3, 21, pillarHeight);
            pillar.shadingType = ShadingType.directional;
            pillar.zRotation = 90;
            pillar.yPosition = -20 + pillar.xScale / 2;
            pillar.xScaleEnd = pillarPath;
            pillar.xScaleDuration = motionDuration;
            pillar.xScaleCurve = curve;
            pillar.xScaleRepeatMode = RepeatMode.triggeredOnce;
            pillar.yScaleEnd = 39;
            pillar.yScaleDuration = motionDuration * 0.8f;
            pillar.yScaleCurve = curve;
            pillar.yScaleRepeatMode = RepeatMode.triggeredOnce;
            pillar.yPositionEnd = -20 + pillarPath / 2;
            pillar.yPositionDuration = motionDuration;
            pillar.yPositionCurve = curve;
            pillar.yPositionRepeatMode = RepeatMode.triggeredOnce;
            pillar.animationDistance = delay1;
        }
    }

    /// <summary>
    /// Five pairs of opposite pillars in a container spinning 360° every 2. The pillars close
    /// inward when triggered at 120.
    /// </summary>
    public static void SwingyCloseyPillars()
    {
        float delay1 = 120;
        float motionDuration = 0.8f;
        float edgeDistance = 5;
        float pillarHeight = 80;
        int numberOfPillars = 5;
        System.Func<float, float> curve = EaseInOutQuad;
        for (int i = 0; i < numberOfPillars; i++)
        {
            RandomizeTubeAngle();
            z += i == 0 ? 0 : 180;

            TubeObject container = CreateContainer();
            TubeObject pillar = CreateCubePillar(5, pillarHeight, edgeDistance);
            container.AddChild(pillar);
            pillar.shadingType = ShadingType.directional;
            pillar.zRotation = 90;
            pillar.yPosition = -18;
            pillar.yPositionEnd = -pillar.xScale - 3;
            pillar.yPositionDuration = motionDuration;
            pillar.yPositionCurve = curve;
            pillar.yPositionRepeatMode = RepeatMode.triggeredOnce;
            pillar.animationDistance = delay1;
            tubeAngle += 180;
            TubeObject pillar2 = CreateCubePillar(5, pillarHeight, edgeDistance);
            pillar2.shadingType = ShadingType.directional;
            pillar2.zRotation = 90;
            pillar2.yPosition = -18;
            // pillar2 reads the first pillar's xScale. Both pillars come from the same
            // CreateCubePillar call.
            pillar2.yPositionEnd = -pillar.xScale - 3;
            pillar2.yPositionDuration = motionDuration;
            pillar2.yPositionCurve = curve;
            pillar2.yPositionRepeatMode = RepeatMode.triggeredOnce;
            pillar2.animationDistance = delay1;
            container.AddChild(pillar2);
            container.yRotationEnd = 360;
            container.yRotationDuration = 2;
            container.yRotationRepeatMode = RepeatMode.loop;
            // The spin phase is 50 or 100, chosen per pair.
            container.animationDistance = randomBool ? 50 : 100;
        }
    }

    /// <summary>
    /// 30 rows of 16 cubes. Each row sways around the tube along a sine wave, and each cube shrinks
    /// from height 9 to 2 and back.
    /// </summary>
    public static void GentlePathLevel()
    {
        // intraLevelZSpacingIncrement / 10 is integer division, so an increment of 25 gives a gap
        // of 14.
        float platformGap = 12 + intraLevelZSpacingIncrement / 10;
        for (int i = 0; i < 30; i++)
        {
            z += i == 0 ? 0f : platformGap + intraLevelZSpacingIncrement / 20;
            // tubeAngle is assigned, not added to, so the sway is absolute. Example: with
            // difficultyFactor 1 and i = 3, 24 × sin(1.5) ≈ 23.9°. At difficultyFactor 4 the swing
            // doubles.
            tubeAngle = 24f * Mathf.Sin(i / 2f) * Mathf.Pow(difficultyFactor, 0.5f);
            int j = 0;
            while (j < 16)
            {
                float duration = 1.8f;
                TubeObject cube1 = CreateCube(2, 9, 2);
                cube1.yScaleEnd = 2;
                cube1.yScaleDuration = duration;
                cube1.yScaleCurve = EaseInOutQuad;
                cube1.yScaleRepeatMode = RepeatMode.pingPong;
                cube1.yPosition = -20 + cube1.yScale / 2;
                cube1.yPositionEnd = -20 + cube1.yScaleEnd / 2;
                cube1.yPositionDuration = duration;
                cube1.yPositionCurve = EaseInOutQuad;
                cube1.yPositionRepeatMode = RepeatMode.pingPong;
                // The phase grows with the row, i × gap / 2. Example: row 10 with gap 12 gives 60,
                // so the shrink travels down the path as a wave.
                cube1.animationDistance = i * platformGap / 2;
                j++;
                // 16 steps of 20° cover 0–300. Slots 320 and 340 stay empty and form the gap
                // through each row.
                tubeAngle += 20;
            }
        }
    }
}
