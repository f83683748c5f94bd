/*
 * Turns the battle's tower updates into UnityEvents for other components. Start waits until the
 * game is playing, subscribes to the battle's tower update event, and snapshots the tower list
 * with every capturable flag set to false. Each frame it compares each tower's "no guardian alive"
 * state with the stored flag and fires onCapturableChangedEvent only when the state changes. Each
 * tower update is classed as a cancel, a return to neutral or a capture; a capture event also says
 * whether the own player's character is among the capturers.
 */
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UI.Common;
using Realize.Battle.Model;
using System.Collections.Generic;

namespace Realize.Battle.Controller
{
    public class TowerEventNotifier : SingletonMonoBehaviour<TowerEventNotifier>
    {
        public class CancelEvent : UnityEvent<Tower, Team> { };
        public class ToNeutralEvent : UnityEvent<Tower, Team> { };
        public class CaptureEvent : UnityEvent<Tower, Team, bool> { };
        public class CapturableChangedEvent : UnityEvent<Tower, bool> { };

        public CancelEvent onCancel = new CancelEvent();
        public ToNeutralEvent onChangedToNeutral = new ToNeutralEvent();
		public CaptureEvent onCaptured = new CaptureEvent();
        public CapturableChangedEvent onCapturableChangedEvent = new CapturableChangedEvent();
        public bool enableEventLog = false;
		
		LocalBattle battle;

        // 全ての拠点 (古い SDS チュートリアルではタワーじゃない拠点もあったため、 Tower でも Outpost でもなく Tower が選ばれている)
        List<Tower> allTowers;
        // それぞれの拠点が、守備役の全滅によりキャプチャー可能になっているかどうか
        // 全滅していなければ(守護キャラがいれば)false を維持し続け、生きている守護キャラがいないときに true で通知する。
        List<bool> allTowerCapturable;

        IEnumerator Start()
        {
            // Everything below waits for play, so until then allTowers is null and Update does
            // nothing.
            yield return new WaitUntil(LocalBattle.IsGamePlaying);
            
            battle = SingletonMonoBehaviour<LocalBattle>.Instance;
            	
            battle.onTowerUpdate.AddListener(this.OnTowerUpdate);

            this.allTowers = battle.model.towers.ToList();
            // All flags start as false, so a tower with no guardian alive fires a change to true
            // on the first Update.
            this.allTowerCapturable = allTowers.Select(t => false).ToList();
        }

        void Update()
        {
            UpdateTowerCapturableFlags();
        }

        void UpdateTowerCapturableFlags()
        {
            if (allTowers == null)
                return;

            for (int i = 0; i < allTowers.Count; i++)
            {
                var t = allTowers[i];
                // 全滅してたらキャプチャー可にする
                // 生きてるのがいるならキャプチャー不可にする
                var capturable = !t.isAnyGuardiansAlive;
                // Only transitions fire the event, so listeners see each change once instead of
                // every frame.
                if (capturable != allTowerCapturable[i])
                {
                    // NOTE:
                    // smoothing は入れていない。
                    // Unity の event system を使っているので、
                    // ブーストゲージや陣取りゲージはこれを使うべきではない。
                    // instance event method の paramater タイプでサポートされるパラメータの数には制限があるため、
                    // たくさんの値を変更するシステムにこのイベントを使うのはあまり良くない。
                    // 個別でポーリングしたほうがいい。
                    allTowerCapturable[i] = capturable;
                    onCapturableChangedEvent.Invoke(t, capturable);
                }
            }
        }

        void OnTowerUpdate(Tower tower, float progress, Team team, List<Character> capturingCharacters)
        {
            // Computed before the branch, but only the capture event uses it.
            var isPlayerTeamCapture = capturingCharacters.Any((chr) => IsOwnPlayer(chr));
            
            // An update that reports the tower's own team is treated as a cancelled capture, and
            // the event carries the team that was capturing.
            if (team == tower.team)
            {
                onCancel.Invoke(tower, tower.capturingTeam);
            }
            else if (team == Team.Neutral)
            {
                // A return to neutral is reported only for a tower owned by team A or B, and the
                // event carries that former owner.
                if (tower.team == Team.A || tower.team == Team.B)
                {
                    onChangedToNeutral.Invoke(tower, tower.team);
                }
            }
            else
            {
                // Any other team means that team has captured the tower.
                onCaptured.Invoke(tower, team, isPlayerTeamCapture);
            }
			
			// The log lists both the tower's own capturing characters and the characters passed
			// with the event.
			Debug.Log($"tower update event: {string.Format("TOWER {0}/t={1}/capt={2}/iscap{3}", tower.name, tower.team, tower.capturingTeam, tower.isCapturing)}\nprogress:{progress} team:{team}\nchars:{string.Join("/", tower.capturingCharacters.Select(c=>c.Name).ToArray())}\narg chars:{string.Join("/", capturingCharacters.Select(c=>c.Name).ToArray())}");
        }

        bool IsOwnPlayer(Character chr)
        {
            // Returns false until Start has stored the battle, and otherwise compares chr to the
            // own character by reference.
            return this.battle != null && battle.ownPlayer.ownCharacter == chr;
        }
    }
}
