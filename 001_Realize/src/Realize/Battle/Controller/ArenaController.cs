/*
 * Runs the arena match flow around LocalBattle. Load places the ally and enemy spawn cages, and
 * OpeningSequence plays the start sequence with the UI hidden. PlayInCage shows the cages, blocks
 * each spawn with a temporary obstacle and counts down on battle time, then hides the cages and
 * removes the obstacles. When the battle's end event fires, GameEnd plays a win or lose sequence
 * and locks player control. It then waits for the MVP network event, up to connectionAliveTime
 * seconds, before moving to the result scene. The event flag is set by a Photon callback that is
 * registered only while the component is enabled.
 */
using Assets.UI.MoveScene;
using AssetBundles;
using Realize.Battle.Model;
using Realize.Battle.View;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Realize.Battle.Controller
{
  public class ArenaController : SingletonMonoBehaviour<ArenaController>
  {
    public bool isReady { get; private set; }

    public LocalBattle battle;
    public BattleSequencer sequencer;
    public BattleAnnouncer announcer;
    public float uiHideTime = 0.5f;
    public float uiShowTime = 0.5f;
    public float connectionAliveTime = 30f;

    [Header("鳥カゴ設定")]
    public string spawnCageAllyName;
    public string spawnCageEnemyName;
    List<GameObject> cages = new List<GameObject>();

    public ArenaBasePointObstacle spawnCageObstacle;
    public float spawnCageHideDelay = 0.5f;

    private bool isNominateReceived = false;

    // Mono
    void Start()
    {
      // Falls back to the singleton when no battle is assigned in the inspector.
      if (battle == null)
        battle = LocalBattle.Instance;

      battle.onBattleEnd.AddListener(GameEnd);

      // The obstacle is only a template for cloning, so it is kept inactive;
      // InstantiateBaseObstacle switches each clone back on.
      spawnCageObstacle.gameObject.SetActive(false);
    }

    void OnEnable()
    {
      // Registered in OnEnable and removed in OnDisable, so events that arrive while the component
      // is disabled never set the flag.
      PhotonNetwork.OnEventCall += EventCallback;
    }

    void OnDisable()
    {
      PhotonNetwork.OnEventCall -= EventCallback;
    }

    void EventCallback(byte eventCode, object content, int senderId)
    {
      if (eventCode == BattleConnect.MvpEventCode)
      {
        // Only the MVP event code counts; GameEnd's wait ends early once this is true.
        isNominateReceived = true;
      }
    }

    void OnDestroy()
    {
      // Cages are children of no one, so they are destroyed with the controller.
      if (cages != null)
        cages.ForEach(Destroy);
    }

    // Process
    /// <summary>
    /// 鳥カゴ読み込み
    /// </summary>
    public IEnumerator Load(Map map)
    {
      // スポーン地点の鳥カゴをロードしてセット
      var r1 = ABLoader.instance.LoadAsset(spawnCageAllyName);
      yield return r1;
      var cageA = r1.GetAsset<GameObject>();
      var r2 = ABLoader.instance.LoadAsset(spawnCageEnemyName);
      yield return r2;
      var cageB = r2.GetAsset<GameObject>();

      var spawnData = map.spawn;
      var aTeamPos = spawnData.aTeam.position.ToVector3();
      var bTeamPos = spawnData.bTeam.position.ToVector3();
      // The ally cage is placed at whichever team's spawn belongs to the local side, so cageA
      // always marks the player's base whether they are team A or B.
      var allyPos = LocalBattle.IsAlly(Team.A) ? aTeamPos: bTeamPos;
      var enemyPos = LocalBattle.IsAlly(Team.A) ? bTeamPos : aTeamPos;

      cages.Add(Instantiate(cageA, allyPos, Quaternion.identity));
      cages.Add(Instantiate(cageB, enemyPos, Quaternion.identity));
    }

    /// <summary>
    /// 開始演出処理
    /// </summary>
    public IEnumerator OpeningSequence()
    {
      BattleUI.Instance.Hide(0f);
      yield return SequencerPlay(BattleSequencer.Type.ArenaStart);
      BattleUI.Instance.Show(uiShowTime);
    }

    /// <summary>
    /// 鳥カゴ演出処理
    /// </summary>
    public IEnumerator PlayInCage(Map map, int countDownTime)
    {
      // Obstacles are created before the cages show and destroyed only after the hide delay, so
      // spawns stay blocked for the whole countdown.
      var obstacles = InstantiateBaseObstacles(map);
      SetCageAnimatorTrigger(cages, "Show");
      yield return CountDown(countDownTime);
      yield return new WaitForSeconds(spawnCageHideDelay);
      SetCageAnimatorTrigger(cages, "Hide");
      foreach (var o in obstacles) Destroy(o);
    }

    GameObject[] InstantiateBaseObstacles(Map map)
    {
      var spawnData = map.spawn;
      var aTeamPos = spawnData.aTeam.position.ToVector3();
      var bTeamPos = spawnData.bTeam.position.ToVector3();

      var objects = new GameObject[]
      {
        InstantiateBaseObstacle(aTeamPos, Team.A),
        InstantiateBaseObstacle(bTeamPos, Team.B)
      };

      return objects;
    }

    GameObject InstantiateBaseObstacle(Vector3 pos, Team team)
    {
      var obstacleTrans = Instantiate(spawnCageObstacle.transform, pos, Quaternion.identity);

      var obstacle = obstacleTrans.GetComponent<ArenaBasePointObstacle>();
      obstacle.gameObject.SetActive(true);   // 初期値は非表示なので表示をONにする
      obstacle.Init(battle, team);

      return obstacle.gameObject;
    }

    IEnumerator CountDown(int countDownTime)
    {
      // Uses the battle model's elapsed time, not Unity time, so the countdown follows game time.
      var gameTime = battle.model.time;
      int lastDisp = -1;
      var startTime = gameTime.elapsed;
      while (gameTime.elapsed - startTime < countDownTime)
      {
        // Example with countDownTime 3: ct moves 0, 1, 2, showing 3, 2, 1, once each; after the
        // loop, 0 shows the go sign.
        var ct = (int)(gameTime.elapsed - startTime);
        if (ct != lastDisp)
        {
          BattlePreparingCall(countDownTime - ct);
          lastDisp = ct;
        }

        yield return null;
      }

      BattlePreparingCall(0);
    }

    void SetCageAnimatorTrigger(List<GameObject> cages, string triggerName)
    {
      // Cages without an Animator are skipped.
      var animators = cages.Select(o => o.GetComponent<Animator>()).Where(a => a != null);
      foreach (var animator in animators)
      {
        animator.SetTrigger(triggerName);
      }
    }

    void BattlePreparingCall(int count)
    {
      if (count > 0)
        MessageShow.Instance.TimeCount(count);
      else
        MessageShow.Instance.GoSign();

      if (announcer != null)
        announcer.BattlePreparingCall(count);
    }

    /// <summary>
    /// 演出実行
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    IEnumerator SequencerPlay(BattleSequencer.Type type)
    {
      yield return sequencer.SequencePlay(type);
    }

    void GameEnd(EndReason reason)
    {
      BattleUI.Instance.Hide(uiHideTime);
      var win = battle.model.GetWinningTeam();
      // Any result other than the own team winning, including no winner, plays the lose sequence.
      var type = (win == battle.ownTeam) ? BattleSequencer.Type.ArenaWin : BattleSequencer.Type.ArenaLose;
      StartCoroutine(EndSeqencerPlay(type));
    }

    IEnumerator EndSeqencerPlay(BattleSequencer.Type type)
    {
      // Control is cut before the end sequence so the player cannot act during it.
      battle.ownCharacterControl.enableControl = false;

      yield return SequencerPlay(type);

      // The scene change waits for event 50 for at most connectionAliveTime seconds.
      var waitStart = Time.realtimeSinceStartup;
      // Real time is used so the timeout still runs if the game's time scale is changed.
      yield return new WaitUntil(() => isNominateReceived || Time.realtimeSinceStartup - waitStart >= connectionAliveTime);

      TryArenaEnd();
    }

    private void TryArenaEnd()
    {
      SingletonMonoBehaviour<ChangeNextScene>.Instance.ChangeNext("BattleResult", false);
    }
  }
}
