/*
 * Wires the game up in code at load time. Inactive templates are built under a Prefabs root: the
 * tube object, the death ball and two kinds of challenge button. Then come the GameController with
 * its sounds, Ball and LevelObjects roots, and a Canvas holding the gems counter, touch blocker,
 * challenge menu and flash panel. Every component field is filled by hand. TubeObject's static
 * arrays get one mesh or material for each enum name, and the menu bounce and the flash are built
 * as clips set on Animators.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Builds in code what the game's scene and prefabs hold in Unity, in their plainest form: the
// meshes, materials and clips are blank placeholders.
public static class MainScene
{
  /// <summary>
  /// The attribute is what makes Program.Load call this method.
  /// </summary>
  [RuntimeInitializeOnLoadMethod]
  public static void Load()
  {
    Transform prefabs = Create("Prefabs", null).transform;
    // Prefabs is deactivated before anything goes under it, so every object created beneath it
    // sits in an inactive hierarchy and serves only as a template.
    prefabs.gameObject.SetActive(false);

    // Enum.GetNames lists names in order of their values; "ring" gets no mesh.
    TubeObject.meshes = Enum.GetNames(typeof(MeshType)).Where(name => name != "ring").Select(name => new Mesh { name = name }).ToArray();
    TubeObject.shadingMaterials = Enum.GetNames(typeof(ShadingType)).Select(name => CreateMaterial(name)).ToArray();
    // Each shadow material is looked up under its ShadowType name followed by "Shadow".
    TubeObject.shadowMaterials = Enum.GetNames(typeof(ShadowType)).Select(name => CreateMaterial(name + "Shadow")).ToArray();
    GameObject tubeObject = Create("TubeObject", prefabs, typeof(MeshFilter), typeof(MeshRenderer), typeof(TubeObject));
    TubeObject.tubeObjectPrefab = tubeObject.GetComponent<TubeObject>();
    TubeObject.tubeObjectPrefab.meshFilter = tubeObject.GetComponent<MeshFilter>();
    TubeObject.tubeObjectPrefab.meshRenderer = tubeObject.GetComponent<MeshRenderer>();

    // One Ball material is shared by the ball and the death-ball template. Its _TopColor and
    // _BottomColor are what GameController.Die copies and what Program's dump prints.
    Material ballMaterial = CreateMaterial("Ball");
    ballMaterial.SetColor("_TopColor", new Color(1f, 0.85f, 0.2f));
    ballMaterial.SetColor("_BottomColor", new Color(0.95f, 0.35f, 0.1f));
    GameObject deathBall = Create("DeathBall", prefabs, typeof(MeshRenderer), typeof(Rigidbody), typeof(DeathBall));
    deathBall.GetComponent<MeshRenderer>().sharedMaterials = new Material[] { ballMaterial };
    deathBall.GetComponent<DeathBall>().rigidBody = deathBall.GetComponent<Rigidbody>();
    ChallengeButton challengeButton = CreateChallengeButton("ChallengeButton", prefabs);
    ChallengeButton challengeButtonAttention = CreateChallengeButton("ChallengeButtonAttention", prefabs);
    // Only the attention variant gets an Animator, so only it has an attentionBounceAnimator.
    challengeButtonAttention.attentionBounceAnimator = challengeButtonAttention.gameObject.AddComponent<Animator>();

    // GameController, Ball, LevelObjects and Canvas are created with no parent. Ball starts active
    // until GameController.Start turns it off.
    GameObject gameControllerObject = Create("GameController", null, typeof(GameController));
    GameController gameController = gameControllerObject.GetComponent<GameController>();
    gameController.clickAudioSource = CreateSound("ClickSound", gameControllerObject.transform);
    gameController.buttonUnlockedAudioSource = CreateSound("ButtonUnlockedSound", gameControllerObject.transform);
    gameController.challengeStarAudioSources = new AudioSource[3];
    // The three star sounds are named ChallengeStar1Sound to ChallengeStar3Sound.
    for (int index = 0; index < 3; ++index)
      gameController.challengeStarAudioSources[index] = CreateSound("ChallengeStar" + (index + 1) + "Sound", gameControllerObject.transform);
    gameController.ball = Create("Ball", null, typeof(MeshRenderer));
    gameController.ball.GetComponent<MeshRenderer>().sharedMaterials = new Material[] { ballMaterial };
    gameController.deathBallPrefab = deathBall.GetComponent<DeathBall>();
    gameController.levelObjects = Create("LevelObjects", null).transform;

    Transform canvas = Create("Canvas", null, typeof(GameCanvas)).transform;
    GameCanvas gameCanvas = canvas.GetComponent<GameCanvas>();
    gameCanvas.gameController = gameController;
    gameCanvas.gemsText = Create("Gems", canvas, typeof(Text)).GetComponent<Text>();
    gameCanvas.invisibleTouchBlocker = Create("InvisibleTouchBlocker", canvas, typeof(Image));
    // The touch blocker starts hidden.
    gameCanvas.invisibleTouchBlocker.SetActive(false);
    gameController.gameCanvas = gameCanvas;

    GameObject menu = Create("ChallengeMenu", canvas, typeof(ChallengeMenu), typeof(Animator));
    ChallengeMenu challengeMenu = menu.GetComponent<ChallengeMenu>();
    challengeMenu.gameController = gameController;
    challengeMenu.challengeButtonPrefab = challengeButton;
    challengeMenu.challengeButtonAttentionPrefab = challengeButtonAttention;
    challengeMenu.currentStarsText = Create("CurrentStars", menu.transform, typeof(Text)).GetComponent<Text>();
    challengeMenu.totalStarsText = Create("TotalStars", menu.transform, typeof(Text)).GetComponent<Text>();
    challengeMenu.content = (RectTransform)Create("Content", menu.transform, typeof(RectTransform)).transform;
    challengeMenu.gemAwards = new int[] { 5, 10, 15 };
    var bounce = new AnimationClip { name = "ChallengeMenuBounce" };
    // Over 0.3 s this clip drives ChallengeMenu's field t from 0 up to 1 at 0.15 s and back to 0.
    bounce.SetCurve("", typeof(ChallengeMenu), "t", new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(0.15f, 1f), new Keyframe(0.3f, 0f)));
    challengeMenu.bounceAnimator = menu.GetComponent<Animator>();
    challengeMenu.bounceAnimator.SetClips(bounce);
    gameController.challengeMenu = challengeMenu;

    GameObject flash = Create("FlashPanel", canvas, typeof(Image), typeof(FlashPanel), typeof(Animator));
    FlashPanel flashPanel = flash.GetComponent<FlashPanel>();
    flashPanel.image = flash.GetComponent<Image>();
    var flashClip = new AnimationClip { name = "Flash" };
    // At 0.25 s the clip sends the FlashPanelMidpoint message to the panel's object.
    flashClip.AddEvent(new AnimationEvent { time = 0.25f, functionName = "FlashPanelMidpoint" });
    // The active curve stays above 0 until its last key, so the panel stays on for the clip's full
    // 0.5 s and is switched off when the clip ends.
    flashClip.SetCurve("", typeof(GameObject), "m_IsActive", new AnimationCurve(new Keyframe(0f, 1f), new Keyframe(0.5f, 0f)));
    flash.GetComponent<Animator>().SetClips(flashClip);
    // The flash panel starts switched off.
    flash.SetActive(false);
    gameController.flashPanel = flashPanel;
  }

  // Components are added once the object is in place, so a prefab's scripts never wake.
  private static GameObject Create(string name, Transform parent, params Type[] components)
  {
    // RectTransform must go to the constructor, where it takes the place of the plain Transform;
    // every other component is added after the object is parented.
    var gameObject = new GameObject(name, components.Where(type => type == typeof(RectTransform)).ToArray());
    gameObject.transform.SetParent(parent, false);
    foreach (Type type in components.Where(type => type != typeof(RectTransform)))
      gameObject.AddComponent(type);
    return gameObject;
  }

  private static Material CreateMaterial(string name)
  {
    return new Material(Shader.Find(name));
  }

  private static AudioSource CreateSound(string name, Transform parent)
  {
    return Create(name, parent, typeof(AudioSource)).GetComponent<AudioSource>();
  }

  private static ChallengeButton CreateChallengeButton(string name, Transform parent)
  {
    // Each button has a Number text and three star icons, Star1 to Star3, matching the three stars
    // that achievedStars can show.
    GameObject button = Create(name, parent, typeof(Image), typeof(Button), typeof(ChallengeButton));
    ChallengeButton challengeButton = button.GetComponent<ChallengeButton>();
    challengeButton.levelNumberText = Create("Number", button.transform, typeof(Text)).GetComponent<Text>();
    challengeButton.achievedStarIcons = new GameObject[3];
    for (int index = 0; index < 3; ++index)
      challengeButton.achievedStarIcons[index] = Create("Star" + (index + 1), button.transform, typeof(Image));
    return challengeButton;
  }
}
