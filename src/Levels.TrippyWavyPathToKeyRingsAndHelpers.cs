/*
 * Lays out a tube runner's obstacle courses. Each public level method walks the shared static
 * cursors z (depth along the tube) and tubeAngle (angle round it) through loops. At each stop it
 * calls a Create helper, which takes an object from TubeObject.GetInstance, stamps it with the
 * current z and tubeAngle, and sets mesh, collider, shading and scale. The level then sets
 * animation fields on the object: End value, Duration, Curve (one of the easing functions below),
 * RepeatMode and animationDistance. Helpers read the cursors at call time, so each method moves
 * them before creating an object, and their values on return carry into the next call.
 */
using UnityEngine;

public partial class Levels {
  #region Level functions
    
    /// <summary>
    /// Builds 25 rings of twelve pulsing, spinning pyramids along a swaying path.
    /// </summary>
    public static void TrippyWavyPathLevel() {
      // intraLevelZSpacingIncrement is integral (DolphinsLevel adds it into an int), so /10 here
      // and /20 below truncate. With an increment of 25, spacing is 32 and each ring step is 32+1
      // = 33.
      float spacing = 30+intraLevelZSpacingIncrement/10;
      for (int ringNumber = 0; ringNumber < 25; ringNumber++) {
        // The first ring stays at the entry z, and later rings step by spacing plus increment/20.
        // tubeAngle is reset each ring to a sine wave so the path sways: ring 0 starts at 0°, ring
        // 3 at 26·sin(1.5) ≈ 25.9°, ring 6 at 26·sin(3) ≈ 3.7°.
        z += ringNumber == 0 ? 0 : spacing+intraLevelZSpacingIncrement/20; tubeAngle = 26f*(Mathf.Sin((ringNumber)/2f));
        // There are twelve pyramids per ring, each 25° further round, so they cover 0° to 275°
        // from the ring's start angle and leave an 85° stretch between the last and the first.
        for (int i = 0; i < 12; i++) {
          float duration = 1.8f;
          // CreatePyramid copies the current z and tubeAngle, so the angle step at the end of this
          // loop must come after creation.
          TubeObject gem = CreatePyramid(4f, 12f, 3f);
          gem.yScaleEnd = 2;
          gem.yScaleDuration = duration;
          gem.yScaleCurve = EaseInOutQuad;
          gem.yScaleRepeatMode = RepeatMode.pingPong;

          // Position and scale are paired. Both position values are -20 plus half the y scale (12
          // gives -14, 2 gives -19), and they share duration, curve and ping-pong mode, so the
          // value at -20 stays fixed while the pyramid shrinks and grows.
          gem.yPosition = -20f+gem.yScale/2;
          gem.yPositionEnd = -20f+gem.yScaleEnd/2;
          gem.yPositionDuration = duration;
          gem.yPositionCurve = EaseInOutQuad;
          gem.yPositionRepeatMode = RepeatMode.pingPong;
          // Each ring's animation is offset by half its spacing times its index, e.g. ring 4 with
          // spacing 30 gets 60. Every pyramid in a ring shares it.
          gem.animationDistance = ringNumber*spacing/2;

          gem.yRotationEnd = 360;
          gem.yRotationRepeatMode = RepeatMode.loop;
          gem.yRotationDuration = 2;

          // Each pyramid swings round the tube by 90° plus one more degree per ring index (ring 10
          // swings 100°) and back, over a duration of 1 each way.
          gem.tubeAngleEnd = gem.tubeAngle + 90 + ringNumber;
          gem.tubeAngleDuration = 1f;
          gem.tubeAngleRepeatMode = RepeatMode.pingPong;
          gem.tubeAngleCurve = EaseInOutQuad;

          tubeAngle += 25;
        }
      }
    }

    public static void InvisiblePathLevel() {
      float spacing = 24;
      RandomizeTubeAngle();
      TubeObject gap = null;
      for(int ringNumber = 0; ringNumber<16; ringNumber++){
        // Each ring restarts tubeAngle on a 30·sin(ring/2) sway. Eight cubes 40° apart then cover
        // 280° from that start, leaving an 80° stretch between the last and the first.
        z += ringNumber == 0 ? 0 : spacing; tubeAngle = 30f*(Mathf.Sin((ringNumber)/2f));
        for(int i = 0; i<8; i++){
          float duration = 0.9f;
          gap = CreateCube(8,10,12);
          // The 8x10x12 cube starts at 13 + 10·1.5 = 28 and ping-pongs down to 17 and back every
          // 0.9.
          gap.yPosition = 13f+gap.yScale*1.5f;
          gap.yPositionEnd = 17;
          gap.yPositionDuration = duration;
          gap.yPositionCurve = EaseInOutQuad;
          gap.yPositionRepeatMode = RepeatMode.pingPong;
          // With spacing 24 this works out to 20·ringNumber − 40: ring 0 gets −40, ring 2 gets 0
          // and ring 15 gets 260, so the trigger moves out along with each ring's z.
          gap.animationDistance = ringNumber*spacing-4*ringNumber-40; //trigger player movement so that the opening reaches us before we do

          tubeAngle += 40;
        }
      }
    }

    public static void ArcEscalationLevel() {
      int numRings = 30;
      // ringNumber is a float, so ringNumber/numRings below is a real fraction from 0 up to 29/30,
      // not integer division.
      for (float ringNumber = 0; ringNumber < numRings; ringNumber++) {
        // Gaps shrink as the level goes on. The base gap falls from about 29.7 at ring 1 to about
        // 20.3 at ring 29, plus the truncated increment/4.
        z += ringNumber == 0 ? 0 : 30-10*(ringNumber/numRings)+intraLevelZSpacingIncrement/4;
        RandomizeTubeAngle();
        // The arc is the sum of two uniform draws in 10..80, so it lies in 20..160 and clusters
        // near 90. The integer Random.Range(3, 6) calls return 3, 4 or 5, since the upper bound is
        // exclusive.
        TubeObject ring = CreateRing(Random.Range(10f, 80f)+Random.Range(10f, 80f), Random.Range(3, 6), 0f, Random.Range(3, 6));
        ring.tubeAngleEnd = ring.tubeAngle + randomRotation;
        // An integer draw of 9..29 is divided by 1.3 plus progress. Ring 0 spans about 6.9 to 22.3
        // and the last ring (divisor ≈ 2.27) about 4.0 to 12.8, so later rings make their full
        // ±360 turn faster.
        ring.tubeAngleDuration = Random.Range(9, 30)/(1.3f+ringNumber/numRings);
      }
    }
    
    public static void AdjacentSegmentedRingsLevel() {
      int numRings = 3;
      int numSegmentedRings = 3;
      float duration = 7f;
      
      for (int ringNum = 0; ringNum < numRings; ringNum++) {
        // Groups are 100 plus the increment apart. Inside each group every segmented ring adds
        // another 33, including the first, so the very first segmented ring already sits 33 past
        // the entry z.
        z += ringNum == 0 ? 0 : 100 + intraLevelZSpacingIncrement;
        
        // One random phase is drawn per group and shared by its three rings, as a float in 0..700
        // because duration*100 is a float.
        float animationDistance = Random.Range(0, duration*100);
        RandomizeTubeAngle();
          for (int segmentedRingNum = 0; segmentedRingNum < numSegmentedRings; segmentedRingNum++) {
            z += 33f;
            // Six 14° segments are spaced 60° apart, so each ring is mostly open.
            TubeObject ring = CreateSegmentedRing(6, 14f);
            // Spin direction alternates by the parity of group plus ring index: group 0 turns
            // +,−,+ and group 1 turns −,+,−. Neighbouring rings therefore counter-rotate, also
            // across group boundaries.
            ring.tubeAngleEnd = ring.tubeAngle + ((ringNum+segmentedRingNum)%2 == 0 ? 360 : -360);
            ring.tubeAngleDuration = duration;
            ring.animationDistance = animationDistance;
          }
      }
    }
    
    public static void OverlappingSegmentedRingsLevel() {
      int numRings = 5;
      int numSegmentedRings = 2;
      float duration = 8f;
      for (int ringNum = 0; ringNum < numRings; ringNum++) {
        z += ringNum == 0 ? 0 : 100 + intraLevelZSpacingIncrement;
      
        RandomizeTubeAngle();
          // There is no z step inside this loop, so both segmented rings of a group sit at the
          // same z. Their six 15° segments pass through each other as they counter-rotate: index 0
          // turns +360 and index 1 turns −360, each over 8.
          for (int segmentedRingNum = 0; segmentedRingNum < numSegmentedRings; segmentedRingNum++) {
            TubeObject ring = CreateSegmentedRing(6, 15f);
            ring.tubeAngleEnd = ring.tubeAngle + (segmentedRingNum%2 == 0 ? 360 : -360);
            ring.tubeAngleDuration = duration;
          }
      }
    }
    
    public static void PathOpeningLevel() {
      RandomizeTubeAngle();
      int additionalTubeAngle = 0;
      // direction is flipped at the top of every group, so the first group actually uses the
      // opposite of this draw.
      int direction = randomBool ? -1 : 1;
      
      int spacing = 20;
      int openingSize = 6;
      
      // 25/openingSize is integer division: 25/6 = 4 groups of 6, 24 rings in all.
      for (int j = 0; j < 25/openingSize; j++) {
        direction*=-1;
        for (int i = 0; i < openingSize; i++) {
          // The step comes before creation, so even the first ring sits spacing+1 = 21 past the
          // entry z.
          z += spacing+1;
          // A 315° ring leaves one 45° opening. All rings start at the same tubeAngle, because
          // nothing in the loop changes it.
          TubeObject ring = CreateRing(315, 4, 0f, spacing);
          // Each ring spins one full turn plus its accumulated offset, so the opening ends 4°
          // further along per ring. With direction +1 first, offsets run 0,4,…,20 in group 0 and
          // 24,20,…,4 in group 1, so the path zigzags back and forth.
          ring.tubeAngleEnd = ring.tubeAngle + randomRotation + additionalTubeAngle;
          // The duration is scaled by gameSpeed, giving 0.9 at 100. Starting with 0.9f makes the
          // product a float before the division.
          ring.tubeAngleDuration = 0.9f*gameSpeed/100;
          ring.tubeAngleCurve = EaseInOutQuad;
          ring.tubeAngleRepeatMode = RepeatMode.triggeredOnce;
          ring.animationDistance = (j == 0 ? 150 : 150) * gameSpeed/100; //trigger player movement so that the opening reaches us before we do
          
          additionalTubeAngle += 4*direction;
        }
      }
    }

    public static void DoublePathOpeningLevel() {
      RandomizeTubeAngle();
      TubeObject ring1 = null;
      TubeObject ring2 = null;

      float size = 135;
      float duration = 1;
      int spacing = 10;
      for (int i = 0; i < 20; i++) {
        // Pairs are 20 apart after the first (spacing 10 plus 10). The first pair gets a trigger
        // distance of 190 against 120 for the rest.
        z += i == 0 ? 0 : spacing+10;
        float animDistance = i == 0 ? 190 : 120;
        
        ring1 = CreateRing(size, 4, 0f, spacing);
        // Start angles are random integers 0..359, since integer Random.Range excludes 360. The
        // end angles below depend only on the shared tubeAngle.
        ring1.tubeAngle = Random.Range(0, 360);
        // ring1 ends one full turn from the shared tubeAngle, which is the same angle mod 360, and
        // ring2 ends 180° from it. Two opposite 135° rings then leave two 45° openings.
        ring1.tubeAngleEnd = tubeAngle + (randomBool ? 360 : -360);
        ring1.tubeAngleDuration = duration;
        ring1.tubeAngleCurve = EaseInOutQuad;
        ring1.tubeAngleRepeatMode = RepeatMode.triggeredOnce;
        ring1.animationDistance = animDistance;
        
        ring2 = CreateRing(size, 4, 0f, spacing);
        ring2.tubeAngle = Random.Range(0, 360);
        ring2.tubeAngleEnd = ring1.tubeAngleEnd + 180;
        ring2.tubeAngleDuration = duration;
        ring2.tubeAngleCurve = EaseInOutQuad;
        ring2.tubeAngleRepeatMode = RepeatMode.triggeredOnce;
        ring2.animationDistance = animDistance;

        // An integer draw of −4..3 nudges the openings a few degrees per pair, so the aligned path
        // wanders slightly.
        tubeAngle+=Random.Range(-4, 4);
      }
    }

    public static void WavyArmsLevel() {
      int numSpinners = 3;
      for (int spinnerNumber = 0; spinnerNumber < numSpinners; spinnerNumber++) {
        // Three spinners are placed 100 plus the increment apart, each at a fresh random
        // tubeAngle.
        z += spinnerNumber == 0 ? 0 : 100 + intraLevelZSpacingIncrement;
        
        RandomizeTubeAngle();
        CreateWavyArms(6, 25f, 25f);
      }
    }
    
    static TubeObject CreateWavyArms(int numberOfBlades, float bottomArcSpread, float topArcSpread) {
      int cubesPerBlade = 9;
      float cylinderHeight = 2f;
      float arcDuration = 0.9f;
      
      // One random phase in 0..90 is drawn per arm set and shared by all its blades.
      float animDist = Random.Range(0, arcDuration*100);
      
      // The container takes the current z and tubeAngle. The cylinders are added to it and then
      // given their own angles and heights.
      TubeObject container = CreateContainer();
      for (int blade = 0; blade < numberOfBlades; blade++) {
        for (int cubeNumber = 0; cubeNumber < cubesPerBlade; cubeNumber++) {
          TubeObject cylinder = CreateCylinder(3f, cylinderHeight, 3f);
          container.AddChild(cylinder);
          // Cylinders step up by 0.95 of their height of 2, so they overlap slightly: cylinder 0
          // sits at −19 and cylinder 8 at −19 + 15.2 = −3.8.
          cylinder.yPosition = -20f + cylinderHeight/2 + (cylinderHeight * cubeNumber*.95f);
          // The blend factor runs 0..1 over the 9 cylinders (n/8), moving the spread from its
          // bottom value to its top value. With 25 and 25, as WavyArmsLevel passes, every cylinder
          // swings ±25.
          float arcSpread = Mathf.Lerp(bottomArcSpread, topArcSpread, cubeNumber/(cubesPerBlade-1f));
          
          // Blade centres are 360/numberOfBlades apart (60° for six blades). Each cylinder
          // ping-pongs from centre − spread to centre + spread.
          cylinder.tubeAngle = blade * (360f/numberOfBlades) - arcSpread;
          cylinder.tubeAngleEnd = blade * (360f/numberOfBlades) + arcSpread;
          cylinder.tubeAngleDuration = arcDuration;
          cylinder.tubeAngleCurve = EaseInOutQuad;
          cylinder.tubeAngleRepeatMode = RepeatMode.pingPong;
          // Each higher cylinder lags by 7, so cylinder 8 trails cylinder 0 by 56.
          cylinder.animationDistance = animDist+cubeNumber*7; //cascade animation
        }
      }
      return container;
    }
    
    public static void OddlyRockingSegmentsLevel() {
      int numRings = 5;
      // ringNumber is a float, so ringNumber*3/numRings is fractional. The int cast then gives 4,
      // 4, 5, 5 and 6 segments for rings 0 to 4.
      for (float ringNumber = 0; ringNumber < numRings; ringNumber++) {
        z += ringNumber == 0 ? 0 : 100 + intraLevelZSpacingIncrement;
        
        RandomizeTubeAngle();
        CreateOddlyRockingSegments((int)(4+ringNumber*3/numRings));
      }
    }
    
    static TubeObject CreateOddlyRockingSegments(int numberOfSegments) {
      // Each segment rocks a third of its share either way: 4 segments give ±30° about centres 90°
      // apart, and 6 give ±20° about centres 60° apart.
      float startingAngle = 360f/(numberOfSegments*3);
      TubeObject container = CreateContainer();
      for (int i = 0; i < numberOfSegments; i++) {
        // Every 18° segment has its own random period of 1..2.5 and phase of 0..dur·100, so the
        // segments rock out of step.
        float dur = Random.Range(1f, 2.5f);
        TubeObject ring = CreateRing(18, 4f, 0, 10);
        container.AddChild(ring);
        ring.tubeAngle = i * (360f/numberOfSegments) - startingAngle;
        ring.tubeAngleEnd = i * (360f/numberOfSegments) + startingAngle;
        ring.tubeAngleDuration = dur;
        ring.tubeAngleCurve = EaseInOutQuad;
        ring.tubeAngleRepeatMode = RepeatMode.pingPong;
        ring.animationDistance = Random.Range(0, dur*100);
      }
      return container;
    }
    
    public static void StartStopSegmentsLevel() {
      int numRings = 5;
      int numArcs = 4;
      float duration = 1f;
      for (int ringNumber = 0; ringNumber < numRings; ringNumber++) {
        z += ringNumber == 0 ? 0 : 100 + intraLevelZSpacingIncrement;
        
        RandomizeTubeAngle();
        // 360/numArcs and the /3 are integer maths: 90/3 gives four 30° segments, 90° apart.
        TubeObject ring = CreateSegmentedRing(numArcs, (360/numArcs)/3, 5, 0, 10);
        // The ring turns by exactly one segment spacing (±90°). Because the four segments repeat
        // every 90°, each loop restart matches where the last one ended, and EaseInOutCubic makes
        // every move start and stop smoothly.
        ring.tubeAngleEnd = tubeAngle + (360/numArcs)*(randomBool ? -1 : 1);
        ring.tubeAngleDuration = 1f;
        ring.tubeAngleCurve = EaseInOutCubic;
        ring.tubeAngleRepeatMode = RepeatMode.loop;
        ring.animationDistance = Random.Range(0, duration*100);
      }
    }
    
    public static void WideningSegmentsLevel() {
      float duration = 5f;
      int numArcs = 4;
      // The loop bound is the duration value of 5, so there are five rings, indices 0..4.
      for (int ringNumber = 0; ringNumber < duration; ringNumber++) {
        // The step is an integer draw of 100..124 plus the increment.
        z += ringNumber == 0 ? 0 : Random.Range(100, 125) + intraLevelZSpacingIncrement;
        
        RandomizeTubeAngle();
        // The container is made before the rings and takes the random tubeAngle. The four quarter
        // arcs are added to it at angles 0, 90, 180 and 270.
        TubeObject container = CreateContainer();
        for(int i=0; i < numArcs; i++){
          TubeObject ring = CreateRing(360/numArcs, 5, 0, 10);
          ring.tubeAngle = i * (360f/numArcs);
          // Each 90° arc ping-pongs down to 30° and back. At 30°, the four arcs cover 120° and
          // leave 240° open.
          ring.arcEnd = (360/numArcs)/3;
          ring.arcDuration = 1f;
          ring.arcCurve = EaseInOutCubic;
          ring.arcRepeatMode = RepeatMode.pingPong;
          // ringNumber/duration is float division, giving 110 at ring 0 down to 110 − 16 = 94 at
          // ring 4.
          ring.animationDistance = 110 - 20*(ringNumber/duration);
          container.AddChild(ring);
        }
        container.tubeAngleEnd = tubeAngle + randomRotation;
        // An integer draw of 5..9 is divided by difficultyFactor, so a higher factor makes the
        // container's full turn faster.
        container.tubeAngleDuration = Random.Range(5, 10)/difficultyFactor;
      }
    }
    
    public static void RevolvingDoorLevel() {
      int numRings = 3;
      for (int ringNumber = 0; ringNumber < numRings; ringNumber++) {
        z += ringNumber == 0 ? 0 : 175 + intraLevelZSpacingIncrement;
        
        RandomizeTubeAngle();
        
        // Two fixed bars are laid on their side (zRotation 90) 180° apart round the tube.
        // yPosition −20 + 10/2 = −15 uses xScale, since after the 90° z turn the x side stands in
        // for height.
        TubeObject blade = CreateCubePillar(10, 34, 2);
        blade.zRotation = 90;
        blade.yPosition = -20+blade.xScale/2;
        
        // The shared angle moves before the second bar and the container are made, so both take
        // tubeAngle + 180.
        tubeAngle+=180;
        
        blade = CreateCubePillar(10, 34, 2);
        blade.zRotation = 90;
        blade.yPosition = -20+blade.xScale/2;
        
        // Two 18x21x2 pillars sit at angle 90 inside a container, at y = −20 + 10.5 = −9.5 and 20
        // − 10.5 = 9.5.
        TubeObject container = CreateContainer();
        blade = CreateCubePillar(18, 21, 2);
        container.AddChild(blade);
        blade.shadingType = ShadingType.directional;
        blade.tubeAngle = 90;
        blade.yPosition = -20+blade.yScale/2;
        
        blade = CreateCubePillar(18,21,2);
        container.AddChild(blade);
        blade.shadingType = ShadingType.directional;
        blade.tubeAngle = 90;
        blade.yPosition = 20-blade.yScale/2;

        // The container starts at 90° about x and turns a further 360° over 3.5. The two fixed
        // bars are not in the container and do not turn.
        container.xRotation = 90; 
        container.xRotationEnd = container.xRotation + 360;
        container.xRotationDuration = 3.5f;
        
        tubeAngle+=5*(randomBool ? -1 : 1);
      }
    }
    
    public static void PaddleWheelLevel() {
      int numRings = 3;
      for (int ringNumber = 0; ringNumber < numRings; ringNumber++) {
        z += ringNumber == 0 ? 0 : 175 + intraLevelZSpacingIncrement;

        RandomizeTubeAngle();
      
         // Two full 12-high rings, one turned 90° about x so their planes cross, are grouped and
         // spun together about x from 57° through 417° over 3.
         TubeObject container = CreateContainer();
        TubeObject ring = CreateRing(360, 12, 0f, 3f);
        ring.tubeAngle = 0;
        ring.shadingType = ShadingType.directional;
        ring.zRotation = 180;
        container.AddChild(ring);

        ring = CreateRing(360, 12, 0f, 3f);
        ring.tubeAngle = 0;
        ring.shadingType = ShadingType.directional;
        ring.xRotation = 90;
        ring.zRotation = 180;
        container.AddChild(ring);
        container.xPosition = 0.05f;

        container.xRotation = 57; 
        container.xRotationEnd = container.xRotation + 360;
        container.xRotationDuration = 3.0f;
      }
    }
    
    public static void CubeShiftLevel() {
      float maxRadialShiftFactor = 0.75f;
      float duration = 0;
      
      float cubeSize = 3.5f;
      // radius is tubeRadius less half the 3.5 cube, the distance a cube's centre keeps from the
      // axis.
      float radius = tubeRadius-cubeSize/2;
      for (int i = 0; i < 30; i++) {
        z += i == 0 ? 0 : 14+intraLevelZSpacingIncrement/4; RandomizeTubeAngle();
        TubeObject cube = CreateCube(cubeSize, cubeSize, cubeSize);
        // The start point equals (0, −radius), the bottom of that circle, which is angle π in the
        // sin/cos form used below.
        cube.yPosition = -tubeRadius + cubeSize/2;
        cube.xPositionCurve = EaseInOutCubic;
        cube.yPositionCurve = cube.xPositionCurve;
        cube.zRotationCurve = cube.xPositionCurve;
        cube.xPositionRepeatMode = RepeatMode.pingPong;
        cube.yPositionRepeatMode = RepeatMode.pingPong;
        cube.zRotationRepeatMode = RepeatMode.pingPong;
        
        // The target angle in radians is drawn from 0.8 to 4π/5 ≈ 2.51 or from 6π/5 ≈ 3.77 to 9π/5
        // ≈ 5.65, each range with equal odds. Bands around the start at π and around 0 are left
        // out, so each cube moves off to one side or the other.
        float angle = randomBool ? Random.Range(0.8f, 4f*Mathf.PI/5f) : Random.Range(6*Mathf.PI/5, 9*Mathf.PI/5);
        // x = sin and y = cos put the target on the same circle of the given radius.
        cube.xPositionEnd = Mathf.Sin(angle) * radius;
        cube.yPositionEnd = Mathf.Cos(angle) * radius;
        // The end rotation follows the target angle, e.g. 2.0 rad gives −114.6°.
        cube.zRotationEnd = -angle*Mathf.Rad2Deg;
        // This folds the end rotation by 90° steps until it is within 45° of the current
        // zRotation: with zRotation 0, −114.6 becomes −24.6. A cube with equal sides looks the
        // same after a quarter turn, so the spin stays short. Each step cuts |d| until it is at
        // most 45, so the loop ends.
        while(true){
          float d = cube.zRotationEnd-cube.zRotation;
          if(Mathf.Abs(d) <= 45) break;
          cube.zRotationEnd -= Mathf.Sign(d)*90;
        }

        // The target always lies on the circle, so the root equals radius and the ratio is 1.
        // Duration comes to 0.5 + 0.75 = 1.25 for every cube.
        duration = 0.5f + maxRadialShiftFactor*Mathf.Pow(Mathf.Pow(cube.xPositionEnd,2)+Mathf.Pow(cube.yPositionEnd,2), 0.5f)/radius;
        cube.xPositionDuration = duration;
        cube.yPositionDuration = duration;
        cube.zRotationDuration = duration;
      }
    }
    
    public static void RotatingOutsideRingsLevel() {
      int numRings = 3;
      int numSegmentedRings = 4;
      for (int ringNumber = 0; ringNumber < numRings; ringNumber++) {
        z += ringNumber == 0 ? 0 : 100+intraLevelZSpacingIncrement;
        // Duration, direction and phase are drawn once per group before the inner loop, so all
        // four rings of a group turn alike.
        float duration = Random.Range(5f, 8f);
        float rotation = randomRotation;
        float animationDistance = Random.Range(0, duration*100);
        
        RandomizeTubeAngle();
          for (int segmentedRingNum = 0; segmentedRingNum < numSegmentedRings; segmentedRingNum++) {
            TubeObject ring = CreateRing(220, 14f, 4, 5);
            ring.shadowType = ShadowType.directional;
            // Each ring is placed 3 beyond the tube radius.
            ring.yPosition = -tubeRadius-3;
            // This overwrites the shared angle: the four rings sit at 0, 90, 180 and 270.
            // zRotation starts at the same value and turns one full ±360 from it.
            ring.tubeAngle = segmentedRingNum * (360/numSegmentedRings);
            ring.zRotation = ring.tubeAngle;
            ring.zRotationEnd = ring.tubeAngle + rotation;
            ring.zRotationDuration = duration;
            ring.animationDistance = animationDistance;
          }
      }
    }
    
    public static void RandomFlyingFishLevel() {
      int numFish = 30;
      float duration = 2f;
      for (int fishNum = 0; fishNum < numFish; fishNum++) {
        RandomizeTubeAngle();  
        z += fishNum == 0 ? 0 : 20+intraLevelZSpacingIncrement/4;
        TubeObject container = CreateContainer();
        // The container pivots at −tubeRadius and spins from 50° to 410° over 2. The pyramid is
        // its child, 15 up and tilted 80°, so it swings round the pivot.
        container.yPosition = -tubeRadius;
        container.zRotation = 50;
        container.zRotationEnd = container.zRotation+360;
        container.zRotationDuration = duration;
        TubeObject pyramid = CreatePyramid(4, 10, 4);
        pyramid.tubeAngle = 0;
        container.AddChild(pyramid);
        pyramid.yPosition = 15;
        pyramid.zRotation = 80;
        // An integer draw gives 18..21.
        container.animationDistance = Random.Range(18, 22);
      }
    }
    
    public static void TopplingCylindersLevel() {
      int numPillars = 30;
      float initialTilt = 8f;
      float finalTilt = 60f;
      for (int pillarNum = 0; pillarNum < numPillars; pillarNum++) {
        // An integer step of 60..299 keeps consecutive pillars at least 60° apart round the tube
        // either way.
        tubeAngle += Random.Range(60, 300);
        z += pillarNum == 0 ? 0 : 30+intraLevelZSpacingIncrement/2;
        float direction = randomBool ? -1 : 1;
        TubeObject container = CreateContainer();
        container.yPosition = -tubeRadius;
        // The pillar tilts from 8° to 60° in one random direction, once, over 0.4. EaseInCubic
        // makes the fall speed up.
        container.zRotation = initialTilt*direction;
        container.zRotationEnd = finalTilt*direction;
        container.zRotationDuration = 0.4f;
        container.zRotationCurve = EaseInCubic;
        container.zRotationRepeatMode = RepeatMode.triggeredOnce;
        container.animationDistance = 50;
        container.zRotationShakingDistance = 200;
        container.zRotationShakingAmount = 5;
        TubeObject cylinderPillar = CreateCylinderPillar(3, 20, 3);
        cylinderPillar.tubeAngle = 0;
        container.AddChild(cylinderPillar);
        // The 20-high pillar is offset by half its height, 10, from the container's origin at
        // −tubeRadius.
        cylinderPillar.yPosition = cylinderPillar.yScale/2;
      }
    }
    
    public static void PlusFansLevel() {
      tubeAngle = 0;
      int numFansets = 3;
      int bladesPerFanset = 4;

      // The duration is 0.8 at gameSpeed 100, and the same value drives both quarter turns.
      float duration = 0.8f*gameSpeed/100;
      for (int fansetNumber = 0; fansetNumber < numFansets; fansetNumber++) {
        z+= fansetNumber == 0 ? 0 : 175+intraLevelZSpacingIncrement;
        float tiTubeAngle = randomAngle;
        // The starting phase of −duration·150 (−120 at speed 100) rises by duration·100 per blade,
        // giving inner triggers of −120, −40, 40 and 120.
        float animationDistance = -duration*150;
        float endAng = randomBool ? -90 : 90;
        float sign = (randomBool ? -1 : 1);
        for (int i = 0; i < bladesPerFanset; i++) {
          TubeObject fixedBlade = CreateCubePillar(2.5f, 21, 2.5f);
          // The second pillar copies the first's height and is turned 90°, forming a plus.
          TubeObject anotherFixedBlade = CreateCubePillar(2.5f, fixedBlade.yScale, 2.5f);
          anotherFixedBlade.zRotation = 90;
          TubeObject bladePlusFixedBlades = CreateContainer();
          bladePlusFixedBlades.AddChild(fixedBlade);
          bladePlusFixedBlades.AddChild(anotherFixedBlade);
          // The inner container turns to ±90° once, and the outer fanset turns the same way again,
          // triggered duration·400 later (320 at speed 100), for 180° in all. A plus made of equal
          // bars looks the same after each quarter turn.
          bladePlusFixedBlades.zRotationEnd = endAng;
          bladePlusFixedBlades.zRotationCurve = EaseInOutCubic;
          bladePlusFixedBlades.zRotationRepeatMode = RepeatMode.triggeredOnce;
          bladePlusFixedBlades.zRotationDuration = duration;
          bladePlusFixedBlades.animationDistance = animationDistance;

          TubeObject fanset = CreateContainer();
          fanset.AddChild(bladePlusFixedBlades);
          fanset.zRotationEnd = endAng;
          fanset.zRotationCurve = EaseInOutCubic;
          fanset.zRotationRepeatMode = RepeatMode.triggeredOnce;
          fanset.zRotationDuration = duration;
          fanset.animationDistance = animationDistance + duration*400;

          // The four fansets share z and sit 90° apart from a random start, going one way or the
          // other round the tube according to sign.
          fanset.tubeAngle = tiTubeAngle + (360/bladesPerFanset)*i*sign;
          fanset.yPosition = -tubeRadius + 8;
          
          animationDistance += duration*100;
        }
      }
    }
    
    public static void ShardsLevel() {
      int numPyramidsPillars = 25;
      for (int pPillarNumber = 0; pPillarNumber < numPyramidsPillars; pPillarNumber++) {
        RandomizeTubeAngle();  
        z += pPillarNumber == 0 ? 0 : 40+intraLevelZSpacingIncrement/2;
        // An integer draw of 15..34 degrees is applied with a random sign.
        float rotation = Random.Range(15, 35);
        TubeObject container = CreateContainer();
        container.yPosition = tubeRadius;
        container.zRotation = (randomBool ? -rotation : rotation);
        // The pillar is 3..7 wide, 40 high and 9..13 deep, from integer draws.
        TubeObject pyramidsPillar = CreatePyramidPillar(Random.Range(3, 8), 40, 6 + Random.Range(3, 8) );
        container.AddChild(pyramidsPillar);
        pyramidsPillar.tubeAngle = 0;
        pyramidsPillar.yRotation = randomAngle;
        // It starts at −(40 + 10) = −50 and slides once to −20 over 1 with EaseInOutCubic.
        pyramidsPillar.yPosition = -pyramidsPillar.yScale-10;
        pyramidsPillar.yPositionEnd = -20;
        pyramidsPillar.yPositionDuration = 1f;
        pyramidsPillar.yPositionCurve = EaseInOutCubic;
        pyramidsPillar.yPositionRepeatMode = RepeatMode.triggeredOnce;
        pyramidsPillar.xPositionShakingDistance = 150;
        pyramidsPillar.xPositionShakingAmount = 2;
        pyramidsPillar.animationDistance = 120 * gameSpeed/100; //use hardcoded distance so pillars stop in unison
      }
    }

    public static void SpinningBowlsLevel() {
      int plates = 4;
      int blocks = 3;
      for (int plateNumber = 0; plateNumber < plates; plateNumber++) {
        RandomizeTubeAngle();
        // Spacing tightens with each plate: 130, 110 and 90 after the first.
        z += plateNumber == 0 ? 0 : 150 - plateNumber*20;
        for (int blockNumber = 0; blockNumber < blocks; blockNumber++) {
          TubeObject ring = CreateRing(270, 4, 0, 10);
          ring.shadowType = ShadowType.directional;
          // Each 270° ring is shrunk to 0.87 and laid flat by xRotation 90. It is lifted by half
          // its zScale of 10 to −tubeRadius + 5 and spun once per 0.6 in a loop.
          ring.xScale = 0.87f;
          ring.yScale = 0.87f;
          ring.xRotation = 90;
          ring.yPosition = -tubeRadius + ring.zScale/2;
          ring.zRotationEnd = 360;
          ring.zRotationDuration = 0.6f;
          ring.zRotationRepeatMode = RepeatMode.loop;
          ring.animationDistance = 14;
          
          // Plate n gets a 35-high cylinder on its first n blocks: none on plate 0 and three on
          // plate 3.
          if (blockNumber < plateNumber) {
            TubeObject cylinder = CreateCylinder(4, 35, 4);
            cylinder.yPosition = -20;
          }
          
          // 360/blocks is integer 120, so the three blocks of a plate are spaced evenly round the
          // tube.
          tubeAngle += (360/blocks);
        }
      }
    }
    
    public static void DolphinsLevel() {
      z += 40;
      int numDolphins = 50;
      RandomizeTubeAngle();
      // The baseline is taken once, 150 before the first dolphin's z. Dolphin n then triggers at
      // 150 + n·bodySpacing (150, 159, 168… with no increment).
      float animationDistance = z-150; //bring them around in segments
      for (int dolphinNum = 0; dolphinNum < numDolphins; dolphinNum++) {
        // This uses integer division and gives the same result on every pass.
        int bodySpacing = 9 + intraLevelZSpacingIncrement/10;
        z += dolphinNum == 0 ? 0 : bodySpacing;
        float direction = randomRotation;

        tubeAngle += Random.Range(60f, 300f);
        TubeObject dolphin = CreateContainer();
        // Each dolphin moves 600 along z, once, over 600/40 = 15, while its container circles a
        // full turn every 30.
        dolphin.zPositionEnd = dolphin.zPosition + 600;
        dolphin.zPositionDuration = (dolphin.zPositionEnd - dolphin.zPosition)/40;
        dolphin.zPositionCurve = EaseInOutQuad;
        dolphin.zPositionRepeatMode = RepeatMode.triggeredOnce;
        dolphin.tubeAngleEnd = tubeAngle + direction;
        dolphin.tubeAngleDuration = 30;
        dolphin.tubeAngleRepeatMode = RepeatMode.loop;
        dolphin.animationDistance = z-animationDistance;

        TubeObject wave = CreateContainer();
        dolphin.AddChild(wave);
        wave.yPosition = -9;
        // An integer draw gives −1..1. The wave rises from −9 to near 0 and back once, over 8,
        // with EaseOutQuad.
        wave.yPositionEnd = Random.Range(-1, 2);
        wave.yPositionDuration = 8;
        wave.yPositionCurve = EaseOutQuad;
        wave.yPositionRepeatMode = RepeatMode.triggeredPingPong;
        // The trigger grows with the dolphin's place along the line, plus 0..49 of jitter.
        wave.animationDistance = 275 + dolphinNum*bodySpacing+Random.Range(0, 50);

        float animationDistance2 = Random.Range(0, 200);
        // extension, −2..2, scales the body by 0.25 per step and sets the stroke: yDuration runs
        // 0.4..0.6 and the top of the bob runs from −17 to −13.
        int extension = Random.Range(-2, 3);
        float yDuration = 0.5f + (0.05f)*extension;

        TubeObject bellyRot = CreateContainer();
        wave.AddChild(bellyRot);
        bellyRot.tubeAngle = 0;
        bellyRot.yPosition = -21;
        bellyRot.yPositionEnd = (-15)+extension;
        bellyRot.yPositionDuration = yDuration;
        bellyRot.yPositionCurve = EaseInOutSin;
        bellyRot.yPositionRepeatMode = RepeatMode.pingPong;
        bellyRot.animationDistance = animationDistance2;
        
        TubeObject belly = CreatePyramid(4+0.25f*extension, 10+0.25f*extension, 4+0.25f*extension);
        bellyRot.AddChild(belly);
        belly.tubeAngle = 0;
        // The body is tilted 15° toward the sign of the circling direction.
        belly.yRotation = (direction < 0 ? -1 : 1)*15;
        
        belly.xRotation = 135;
        // The belly pitches between 135° and 45° with the same duration and curve as the bob,
        // offset by yDuration·30.
        belly.xRotationEnd = 45;
        belly.xRotationDuration = yDuration;
        belly.xRotationCurve = EaseInOutSin;
        belly.xRotationRepeatMode = RepeatMode.pingPong;
        belly.animationDistance = animationDistance2 + yDuration*30;
      }
      // The cursor moves past the 600 each dolphin travels, so later objects start beyond where
      // the last dolphin's run ends.
      z += 600;
    }

    public static void NestedRockingRingsLevel() {
      int numRings = 3;
      int numNestedRings = 5;
      float thickness = 2;
      float offset = 0;

      for (int ringNumber = 0; ringNumber < numRings; ringNumber++) {
        RandomizeTubeAngle();        
        z += ringNumber == 0 ? 0 : 150;
        float currentOffset = offset;
        for (int i = 0; i < numNestedRings; i++) {
          // Five concentric full rings form bands [0,2], [2,4] … [8,10], each 5 deep.
          TubeObject ring = CreateRing(360, currentOffset + thickness, currentOffset, 5);
          ring.yRotation = 90;
          ring.yRotationEnd = 270;
          ring.yRotationDuration = 1.5f;
          ring.yRotationRepeatMode = RepeatMode.pingPong;
          ring.yRotationCurve = EaseInOutQuad;
          // Each band swings about y from 90° to 270° and back over 1.5, with triggers falling by
          // 6 per band: 60, 54, 48, 42, 36.
          ring.animationDistance = 60-i*6;
          currentOffset += thickness;
        }
      }
    }
    
    public static void EllipsoidShardsLevel() {
      int numPyramidsPillars = 30;
      for (int pPillarNumber = 0; pPillarNumber < numPyramidsPillars; pPillarNumber++) {
        RandomizeTubeAngle();  
        // Pillars are 30 apart, 10 less than in ShardsLevel.
        z += pPillarNumber == 0 ? 0 : 30+intraLevelZSpacingIncrement/2;
        float rotation = Random.Range(15, 35);
        TubeObject container = CreateContainer();
        container.yPosition = tubeRadius;
        container.zRotation = (randomBool ? -rotation : rotation);
        // This is the same drop as ShardsLevel but with ellipsoids. The y scale of 40 always
        // exceeds 4, so CreateEllipsoid picks the high-density sphere mesh.
        TubeObject pyramidsPillar = CreateEllipsoid(Random.Range(3, 8), 40, 6 + Random.Range(3, 8) );
        container.AddChild(pyramidsPillar);
        pyramidsPillar.tubeAngle = 0;
        pyramidsPillar.yRotation = randomAngle;
        pyramidsPillar.yPosition = -pyramidsPillar.yScale-10;
        pyramidsPillar.yPositionEnd = -20;
        pyramidsPillar.yPositionDuration = 1f;
        pyramidsPillar.yPositionCurve = EaseInOutCubic;
        pyramidsPillar.yPositionRepeatMode = RepeatMode.triggeredOnce;
        pyramidsPillar.xPositionShakingDistance = 150;
        pyramidsPillar.xPositionShakingAmount = 2;
        pyramidsPillar.animationDistance = 120 * gameSpeed/100; //use hardcoded distance so pillars stop in unison
      }
    }
    
    public static void KeyRingsLevel() {
      int numKeys = 3;
      float ringThickness = 3;
      tubeAngle = 0;
      for (int i = 0; i < numKeys; i++) {
        // Keys step 150 here and 150 more at the end of each pass, so they are 300 apart and the
        // cursor ends 150 past the last.
        z += i == 0 ? 0 : 150;
        int sign = (randomBool ? -1 : 1);
        // A full 360° ring (top 11, bottom 10, depth 3, 60 slats) is raised to y 8.
        TubeObject circ = CreateRing(360, 11, 10, ringThickness, 60);
        circ.yPosition = 8;
        // Two containers at the ring's height each hold a ring narrowed to 0.8 in x, turned 90°
        // about y and set 16 below. Both loop through 360° about z every 2.
        TubeObject rotRing = CreateContainer();
        rotRing.yPosition = circ.yPosition;
        TubeObject fan = CreateRing(360, 11, 10, ringThickness, 60);
        rotRing.AddChild(fan);
        fan.yPosition = -16f;
        fan.xScale = 0.8f;
        fan.yRotation = 90;

        TubeObject rotRing2 = CreateContainer();
        rotRing2.yPosition = circ.yPosition;
        TubeObject fan2 = CreateRing(360, 11, 10, ringThickness, 60);
        rotRing2.AddChild(fan2);
        fan2.yPosition = -16f;
        fan2.xScale = 0.8f;
        fan2.yRotation = 90;
        
        float angle = 360;
        float duration = 2f;
        float animationDistance = 0;

        rotRing.zRotationEnd= angle;
        rotRing.zRotationDuration = duration;
        rotRing.zRotationRepeatMode = RepeatMode.loop;
        rotRing.zRotationCurve = EaseInOutQuad;
        rotRing.animationDistance = animationDistance;

        rotRing2.zRotationEnd= angle;
        rotRing2.zRotationDuration = duration;
        rotRing2.zRotationRepeatMode = RepeatMode.loop;
        rotRing2.zRotationCurve = EaseInOutQuad;
        // The second spinner triggers 10 after the first (0 and 10).
        rotRing2.animationDistance = rotRing.animationDistance + 10;

        z += 150;
      }
    }
    
    public static void TestLevel() {
      // This only moves the cursor 100 and creates no objects.
      z += 100;
    }
    
  #endregion

  #region Helper Methods
    /// <summary>
    /// A fair coin from Random.value, which lies in [0, 1].
    /// </summary>
    static public bool randomBool { get { return Random.value < 0.5f; } }
    /// <summary>
    /// Returns −1 or 1 with equal odds.
    /// </summary>
    static public int randomSign { get { return Random.value < 0.5f ? -1 : 1; } }
    /// <summary>
    /// The float overload is used, so any real angle from 0 to 360 can come back.
    /// </summary>
    static public float randomAngle { get { return Random.Range(0, 360f); } }
    /// <summary>
    /// A full turn in either direction; levels add it to a start angle to spin one revolution.
    /// </summary>
    static public float randomRotation { get { return randomBool ? 360 : -360; } }
    /// <summary>
    /// This sets the shared cursor, so the helpers called next use the new angle.
    /// </summary>
    static public void RandomizeTubeAngle() { tubeAngle = randomAngle; }
    
    #region Easing Curves
    
    /// <summary>
    /// Each curve maps 0..1 onto 0..1, from 0 at 0 to 1 at 1.
    /// </summary>
    public static float Linear(float t) { return t; }
    public static float EaseInQuad(float t) { return t*t; }
    public static float EaseOutQuad(float t) { return t*(2-t); }
    /// <summary>
    /// A quadratic ease-in runs to the midpoint and is then mirrored: 0.25 gives 0.125 and 0.75
    /// gives 0.875.
    /// </summary>
    public static float EaseInOutQuad(float t) { return t < 0.5f ? 2*t*t : -1+(4-2*t)*t; }
    /// <summary>
    /// An ease-out half is joined to an ease-in half, fast at both ends and slow in the middle:
    /// 0.25 gives EaseOutQuad(0.5)/2 = 0.375.
    /// </summary>
    public static float EaseOutInQuad(float t) { return t < 0.5f ? EaseOutQuad(2*t)/2 : 0.5f + EaseInQuad(2*t-1)/2; }
    public static float EaseInCubic(float t) { return t*t*t; }
    /// <summary>
    /// 1 + (t−1)³: 0.5 gives 0.875.
    /// </summary>
    public static float EaseOutCubic(float t) { return 1 + Mathf.Pow(t-1, 3); }
    /// <summary>
    /// 0.25 gives 4·0.015625 = 0.0625, and 0.75 gives 0.9375.
    /// </summary>
    public static float EaseInOutCubic(float t) { return t < 0.5f ? 4*t*t*t : 1 + 4*Mathf.Pow(t-1, 3); }
    public static float EaseOutQuart(float t) { return 1 - Mathf.Pow(t-1, 4); }
    public static float EaseInOutQuart(float t) { return t < 0.5f ? 8*Mathf.Pow(t, 4) : 1 - 8*Mathf.Pow(t-1, 4); }
    public static float EaseInQuint(float t) { return Mathf.Pow(t, 5); }
    /// <summary>
    /// A quarter cosine wave: 0.5 gives about 0.293.
    /// </summary>
    public static float EaseInSin(float t) { return 1 - Mathf.Cos(t*Mathf.PI/2); }
    /// <summary>
    /// A half cosine wave, symmetric about 0.5, where it gives exactly 0.5.
    /// </summary>
    public static float EaseInOutSin(float t) { return (1 - Mathf.Cos(t*Mathf.PI))/2; }
    /// <summary>
    /// Without the t == 0 case, the formula would give 2^−10 ≈ 0.00098 rather than 0.
    /// </summary>
    public static float EaseInExpo(float t) { return t == 0 ? 0 : Mathf.Pow(2, 10*(t-1)); }
    /// <summary>
    /// Likewise, this forces exactly 1 at t == 1, where the formula leaves 1 − 2^−10.
    /// </summary>
    public static float EaseOutExpo(float t) { return t == 1 ? 1 : 1 - Mathf.Pow(2, -10*t); }
    public static float EaseInOutExpo(float t) {
      // The ends are pinned to exact 0 and 1 for the same reason; 0.25 gives 2^−5/2 ≈ 0.0156.
      if (t == 0 || t == 1)
        return t;
      return t < 0.5f ? Mathf.Pow(2, 20*t-10)/2 : (2 - Mathf.Pow(2, 10-20*t))/2;
    }
    /// <summary>
    /// 0.5 gives about 0.134. Inputs above 1 make the root's argument negative, so Mathf.Sqrt
    /// yields NaN.
    /// </summary>
    public static float EaseInCirc(float t) { return 1 - Mathf.Sqrt(1 - t*t); }
    
    #endregion
    
    #region Primitive Creation Helpers
    
    public static TubeObject CreateContainer() {
      // This sets no mesh or collider, only position and angle, and it is the only Create helper
      // here that calls UpdateScale.
      TubeObject container = TubeObject.GetInstance();

      container.zPosition = z;
      container.tubeAngle = tubeAngle;
      container.UpdateScale();
      
      return container;
    }
    
    public static TubeObject CreateSphere(float size) {
      TubeObject sphere = TubeObject.GetInstance();
      // Sizes up to 4 use the plain sphere mesh and larger ones the high-density mesh: 4 gives
      // sphere and 4.5 gives highDensitySphere.
      sphere.meshType = size <= 4f ? MeshType.sphere : MeshType.highDensitySphere;
      sphere.colliderType = ColliderType.sphere;
      sphere.shadingType = ShadingType.directional;
      sphere.shadowType = ShadowType.directional;

      sphere.zPosition = z;
      sphere.tubeAngle = tubeAngle;
      sphere.xScale = size;
      sphere.yScale = size;
      sphere.zScale = size;
      return sphere;
    }
    
    public static TubeObject CreateEllipsoid(float xScale, float yScale, float zScale) {
      TubeObject sphere = TubeObject.GetInstance();
      // The mesh is picked by the largest of the three scales, so (3, 40, 9) takes the
      // high-density mesh.
      sphere.meshType = Mathf.Max(Mathf.Max(xScale, yScale),zScale) <= 4f ? MeshType.sphere : MeshType.highDensitySphere;
      sphere.colliderType = ColliderType.ellipsoid;
      sphere.shadingType = ShadingType.directional;
      sphere.shadowType = ShadowType.directional;

      sphere.zPosition = z;
      sphere.tubeAngle = tubeAngle;
      sphere.xScale = xScale;
      sphere.yScale = yScale;
      sphere.zScale = zScale;
      return sphere;
    }

    public static TubeObject CreateCube(float xScale, float yScale, float zScale) {
      TubeObject cube = TubeObject.GetInstance();
      // Mesh and collider are set before the cursors and scales are copied. The pillar, pyramid
      // and cylinder helpers below follow the same order.
      cube.meshType = MeshType.cube;
      cube.colliderType = ColliderType.cube;
      cube.shadingType = ShadingType.directional;
      cube.shadowType = ShadowType.directional;

      cube.zPosition = z;
      cube.tubeAngle = tubeAngle;
      cube.xScale = xScale;
      cube.yScale = yScale;
      cube.zScale = zScale;
      return cube;
    }
    
    public static TubeObject CreateCubePillar(float xScale, float yScale, float zScale) {
      TubeObject cubePillar = TubeObject.GetInstance();
      // The pillar mesh shares the cube collider.
      cubePillar.meshType = MeshType.cubePillar;
      cubePillar.colliderType = ColliderType.cube;
      cubePillar.shadingType = ShadingType.directional;
      cubePillar.shadowType = ShadowType.directional;

      cubePillar.zPosition = z;
      cubePillar.tubeAngle = tubeAngle;
      cubePillar.xScale = xScale;
      cubePillar.yScale = yScale;
      cubePillar.zScale = zScale;
      return cubePillar;
    }
    
    public static TubeObject CreatePyramid(float xScale, float yScale, float zScale) {
      TubeObject pyramid = TubeObject.GetInstance();
      pyramid.meshType = MeshType.pyramid;
      pyramid.colliderType = ColliderType.pyramid;
      pyramid.shadingType = ShadingType.directional;
      pyramid.shadowType = ShadowType.directional;

      pyramid.zPosition = z;
      pyramid.tubeAngle = tubeAngle;
      pyramid.xScale = xScale;
      pyramid.yScale = yScale;
      pyramid.zScale = zScale;
      return pyramid;
    }

    public static TubeObject CreatePyramidPillar(float xScale, float yScale, float zScale) {
      TubeObject pyramidPillar = TubeObject.GetInstance();
      // The pyramid pillar mesh shares the pyramid collider.
      pyramidPillar.meshType = MeshType.pyramidPillar;
      pyramidPillar.colliderType = ColliderType.pyramid;
      pyramidPillar.shadingType = ShadingType.directional;
      pyramidPillar.shadowType = ShadowType.directional;

      pyramidPillar.zPosition = z;
      pyramidPillar.tubeAngle = tubeAngle;
      pyramidPillar.xScale = xScale;
      pyramidPillar.yScale = yScale;
      pyramidPillar.zScale = zScale;
      return pyramidPillar;
    }

    public static TubeObject CreateCylinder(float xScale, float yScale, float zScale) {
      TubeObject cylinder = TubeObject.GetInstance();
      cylinder.meshType = MeshType.cylinder;
      cylinder.colliderType = ColliderType.cylinder;
      cylinder.shadingType = ShadingType.directional;
      cylinder.shadowType = ShadowType.directional;

      cylinder.zPosition = z;
      cylinder.tubeAngle = tubeAngle;
      cylinder.xScale = xScale;
      cylinder.yScale = yScale;
      cylinder.zScale = zScale;
      return cylinder;
    }
    
    public static TubeObject CreateCylinderPillar(float xScale, float yScale, float zScale) {
      TubeObject cylinderPillar = TubeObject.GetInstance();
      // The cylinder pillar mesh shares the cylinder collider.
      cylinderPillar.meshType = MeshType.cylinderPillar;
      cylinderPillar.colliderType = ColliderType.cylinder;
      cylinderPillar.shadingType = ShadingType.directional;
      cylinderPillar.shadowType = ShadowType.directional;

      cylinderPillar.zPosition = z;
      cylinderPillar.tubeAngle = tubeAngle;
      cylinderPillar.xScale = xScale;
      cylinderPillar.yScale = yScale;
      cylinderPillar.zScale = zScale;
      return cylinderPillar;
    }
    
    /// <summary>
    /// numberOfSlats is set before the mesh type, since the ring's mesh is built from it.
    /// </summary>
    public static TubeObject CreateRing(float arc, float top, float bottom, float zScale, int numberOfSlats = 60) {
      TubeObject ring = TubeObject.GetInstance();
      ring.numberOfSlats = numberOfSlats;
      ring.meshType = MeshType.ring;
      ring.colliderType = ColliderType.ring;
      ring.shadingType = ShadingType.directional;
      ring.shadowType = ShadowType.directional;

      ring.zPosition = z;
      ring.tubeAngle = tubeAngle;
      // zScale is set directly, while arc, top and bottom go through SetArcTopBottom last, after
      // the mesh type is chosen.
      ring.zScale = zScale;
      ring.SetArcTopBottom(arc, top, bottom);
      return ring;
    }
    
    /// <summary>
    /// The segments are spaced evenly round the tube inside one container.
    /// </summary>
    public static TubeObject CreateSegmentedRing(int numberOfSegments, float segmentArc, float top = 5, float bottom = 0, float zScale = 10) {
      // The container takes the current z and tubeAngle, and each segment's angle is set after it
      // is added: six segments sit at 0, 60, …, 300.
      TubeObject container = CreateContainer();
      for (int i = 0; i < numberOfSegments; i++) {
        TubeObject ring = CreateRing(segmentArc, top, bottom, zScale);
        container.AddChild(ring);
        ring.tubeAngle = i * (360f/numberOfSegments);
      }
      return container;
    }
    
    public static TubeObject CreateGem() {
      TubeObject gem = TubeObject.GetInstance();
      gem.meshType = MeshType.gem;
      gem.colliderType = ColliderType.gem;
      gem.shadingType = ShadingType.gem;
      gem.shadowType = ShadowType.directional;

      gem.zPosition = z;
      gem.tubeAngle = tubeAngle;
      // The gem has a fixed 5x4x5 size. It bobs between −16 and −13 every 0.6 in ping-pong and
      // turns 360° about y over 2.
      gem.xScale = 5;
      gem.yScale = 4;
      gem.zScale = 5;
      gem.yPosition = -16f;
      gem.yPositionEnd = -13f;
      gem.yPositionDuration = 0.6f;
      gem.yPositionCurve = EaseInOutCubic;
      gem.yPositionRepeatMode = RepeatMode.pingPong;
      gem.yRotation = 0;
      gem.yRotationEnd = 360;
      gem.yRotationDuration = 2f;
      return gem;
    }
    
    #endregion
  #endregion
}
