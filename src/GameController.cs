/*
 * Runs a play session from one MonoBehaviour. Start sets TubeObject's shared values and shows the
 * challenge menu, and SetChallengeIndex picks a level and builds it from a white flash's callback.
 * While playing, Update steers the ball by horizontal pointer drags, moves the level towards the
 * ball, and ends the run on any collision (Die) or on reaching the finish line (Finish). Die
 * rebuilds the same level after a red flash, and Finish stores stars and returns to the menu.
 * Delay queues actions that Update runs once their time comes, even when nothing is being played.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GameController : MonoBehaviour
{
  public GameCanvas gameCanvas;
  public ChallengeMenu challengeMenu;
  public FlashPanel flashPanel;
  public GameObject ball;
  public DeathBall deathBallPrefab;
  // The level's objects hang under this and it moves towards the ball, which stays at z 0.
  public Transform levelObjects;
  public AudioSource clickAudioSource;
  public AudioSource buttonUnlockedAudioSource;
  public AudioSource[] challengeStarAudioSources;
  /// <summary>
  /// Each pair holds an absolute due time, in Time.time, and the action to run then.
  /// </summary>
  private List<KeyValuePair<float, Action>> delayedActions = new List<KeyValuePair<float, Action>>();
  private int challengeIndex;
  private int deaths;
  private bool playing;
  private float distance;
  private float finishLine;
  private float ballAngle;
  private float pointerX;
  private DeathBall deathBall;

  public void Start()
  {
    TubeObject.ballRadius = 2f;
    // The squared radius is derived here, so with a radius of 2 it is 4. Both values must be set
    // before SetUp.
    TubeObject.ballRadiusSquared = TubeObject.ballRadius * TubeObject.ballRadius;
    TubeObject.shakingFactor = 1f;
    TubeObject.SetUp();
    this.challengeMenu.SetUp();
    this.ShowMenu();
    this.ball.SetActive(false);
  }

  public void OnDestroy()
  {
    TubeObject.CleanUp();
  }

  public void Delay(float seconds, Action action)
  {
    // An action runs in the first Update whose Time.time has reached its due time, so Delay(0, a)
    // runs a on the next frame.
    this.delayedActions.Add(new KeyValuePair<float, Action>(Time.time + seconds, action));
  }

  public void SetChallengeIndex(int index)
  {
    this.challengeIndex = index;
    this.deaths = 0;
    this.flashPanel.Flash(Color.white, () =>
    {
      this.challengeMenu.gameObject.SetActive(false);
      this.StartLevel();
    });
  }

  private void StartLevel()
  {
    // These Levels values are reset before the chosen level builder runs. The finish line then
    // sits 100 past wherever that builder leaves Levels.z.
    Levels.z = 300f;
    Levels.tubeAngle = 0f;
    Levels.gameSpeed = 100f;
    Levels.difficultyFactor = 1f;
    Levels.intraLevelZSpacingIncrement = 0;
    Levels.masterLevelList[this.challengeIndex]();
    this.finishLine = Levels.z + 100f;
    this.levelObjects.localPosition = Vector3.zero;
    // Only objects without a tubeObjectParent are moved under levelObjects; their children move
    // with them.
    foreach (TubeObject tubeObject in TopLevelTubeObjects())
      tubeObject.transform.SetParent(this.levelObjects, false);
    this.distance = 0f;
    this.ballAngle = 0f;
    this.ball.SetActive(true);
    this.playing = true;
  }

  private static TubeObject[] TopLevelTubeObjects()
  {
    return TubeObject.activeTubeObjects.Where(tubeObject => tubeObject.tubeObjectParent == null).ToArray();
  }

  private void RecycleLevel()
  {
    foreach (TubeObject tubeObject in TopLevelTubeObjects())
      TubeObject.RecycleInstance(tubeObject);
  }

  private void ShowMenu()
  {
    this.challengeMenu.gameObject.SetActive(true);
    this.challengeMenu.attentionBounceEnabled = Settings.GetStarsForLevel(Levels.masterLevelList[0].Method.Name) <= 0;
  }

  public void Update()
  {
    // The due actions are copied first and each is removed before it runs, so an action can call
    // Delay again without disturbing the loop.
    foreach (KeyValuePair<float, Action> delayedAction in this.delayedActions.Where(pair => pair.Key <= Time.time).ToArray())
    {
      this.delayedActions.Remove(delayedAction);
      delayedAction.Value();
    }
    if (!this.playing)
      return;
    // A new press resets the reference point, so the ball does not jump. Each pixel dragged then
    // turns the ball 0.5 degrees.
    if (Input.GetMouseButtonDown(0))
      this.pointerX = Input.mousePosition.x;
    if (Input.GetMouseButton(0))
    {
      this.ballAngle += (Input.mousePosition.x - this.pointerX) * 0.5f;
      this.pointerX = Input.mousePosition.x;
    }
    // At gameSpeed 100 and 1/60 s per frame, the distance grows by about 1.67 each frame.
    this.distance += Levels.gameSpeed * Time.deltaTime;
    this.levelObjects.localPosition = new Vector3(0f, 0f, -this.distance);
    foreach (TubeObject tubeObject in TopLevelTubeObjects())
      tubeObject.AnimateParameters(0f, -this.distance);
    // Angle 0 is the tube's floor, with the ball resting on the wall.
    TubeObject.ballPosition = Quaternion.Euler(0f, 0f, this.ballAngle) * new Vector3(0f, TubeObject.ballRadius - Levels.tubeRadius, 0f);
    // At ballAngle 90, the resting point (0, 2 - tubeRadius, 0) turns to (tubeRadius - 2, 0, 0).
    this.ball.transform.position = TubeObject.ballPosition;
    // A collision is checked before the finish line, so hitting something on the finishing frame
    // still counts as a death.
    if (TubeObject.activeTubeObjects.Any(tubeObject => tubeObject.isColliding != null && tubeObject.isColliding()))
      this.Die();
    else if (this.distance >= this.finishLine)
      this.Finish();
  }

  private void Die()
  {
    this.playing = false;
    // The count of deaths is reset only by SetChallengeIndex, so it covers every retry of the same
    // level.
    ++this.deaths;
    this.ball.SetActive(false);
    this.deathBall = Instantiate(this.deathBallPrefab);
    this.deathBall.transform.position = this.ball.transform.position;
    Material material = this.ball.GetComponent<MeshRenderer>().material;
    this.deathBall.SetColors(material.GetColor("_TopColor"), material.GetColor("_BottomColor"));
    // The death ball stays for 1 s before the red flash, and the same level is then rebuilt.
    this.Delay(1f, () => this.flashPanel.Flash(Color.red, () =>
    {
      Destroy(this.deathBall.gameObject);
      this.RecycleLevel();
      this.StartLevel();
    }));
  }

  private void Finish()
  {
    this.playing = false;
    string levelName = Levels.masterLevelList[this.challengeIndex].Method.Name;
    // 0 deaths give 3 stars, 1 death gives 2, and any more give 1. The result is stored only when
    // it beats the saved count.
    int stars = Mathf.Max(1, 3 - this.deaths);
    if (stars > Settings.GetStarsForLevel(levelName))
      Settings.SetStarsForLevel(levelName, stars);
    this.flashPanel.Flash(Color.white, () =>
    {
      this.RecycleLevel();
      this.ball.SetActive(false);
      this.ShowMenu();
      this.challengeMenu.AnimateUI(this.challengeIndex);
    });
  }
}
