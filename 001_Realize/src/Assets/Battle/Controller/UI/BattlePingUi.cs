/*
 * Gates and tracks minimap pings. SendPing checks an enable flag and a cooldown before passing the
 * ping to LocalBattle, and CreatePing records ping UIs with their sender. UpdatePingObjects is
 * called with a frame delta; it prunes finished UIs and counts the cooldown down.
 * EnablePingFunction switches the flag and also every object gathered through AddPingFeatures.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Realize.Battle.Model;
using Realize.Battle.Controller;

namespace Assets.Battle.Controller.UI
{
  public class BattlePingUi : SingletonMonoBehaviour<BattlePingUi>
  {
    [Tooltip("ping機能不要時にdisableするオブジェクト")] GameObject[] pingFeatures;

    #region pingの設定値
    [Tooltip("pingを打てる頻度(秒)")]
    [SerializeField] float pingInterval = 1f;

    #endregion

    readonly List<MinimapPingBase> activePingUis = new List<MinimapPingBase>();

    float pingTimer;
    bool enablePingFunction = true;

    /// <summary>
    /// DisabledTaskの対象オブジェクトをpingUiに追加する
    /// </summary>
    public void AddPingFeatures(GameObject[] objects)
    {
      // A new array is built on each call, so earlier objects are kept; a null current array
      // counts as empty.
      var newPingFeatures = pingFeatures != null ? new List<GameObject>(pingFeatures.ToList()) : new List<GameObject>();
      newPingFeatures.AddRange(objects.ToList());
      pingFeatures = newPingFeatures.ToArray();
    }

    /// <summary>
    /// 地区によって無効にする(チュートリアルなど)
    /// </summary>
    public void EnablePingFunction(bool b)
    {
      enablePingFunction = b;
      if (pingFeatures == null)
      {
        return;
      }
      foreach (var o in pingFeatures)
      {
        o.SetActive(b);
      }
    }

    /// <summary>
    /// 終了したpingを削除する
    /// </summary>
    public void UpdatePingObjects(float dt)
    {
      activePingUis.RemoveAll((pui) => pui.isDead);
      // Clamped at zero, so SendPing's pingTimer > 0 test stops refusing once the full interval
      // has passed.
      pingTimer = Mathf.Max(pingTimer - dt, 0);
    }

    /// <summary>
    /// pingの生成
    /// </summary>
    public void CreatePing(Character pinger, MinimapPingBase pingUi)
    {
      if (pingUi == null)
      {
        return;
      }
      pingUi.pinger = pinger;
      activePingUis.Add(pingUi);
    }

    /// <summary>
    /// このキャラクターの出したpingを終了させる
    /// </summary>
    public void StopPing(Character pinger)
    {
      foreach (var pingUi in activePingUis)
      {
        if (pingUi.pinger == pinger)
        {
          // The entry stays in the list until UpdatePingObjects sees its isDead flag.
          pingUi.Dispose();
        }
      }
    }

    /// <summary>
    /// pingの送信
    /// </summary>
    public bool SendPing(Character pinger, PingType type, Vector position)
    {
      if (!enablePingFunction)
      {
        return false;
      }
      // Stop pings skip the cooldown but still restart it below. With a 1s interval, a normal ping
      // sent 0.4s after another is refused.
      if (pingTimer > 0 && type != PingType.Stop)
      {
        return false;
      }
      pingTimer = pingInterval;
      LocalBattle.Instance.Ping(pinger, (byte)type, position);
      return true;
    }
  }
}
