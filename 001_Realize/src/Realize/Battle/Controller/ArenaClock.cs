/*
 * Keeps the battle clock in step with a time server. Update calls Send, which fires onSendRequest
 * with the current local time once the request interval has passed. OnAdjust takes each reply,
 * estimates one-way latency as half the round trip, and keeps the last 10 samples. It averages the
 * samples near the mean to set systemTime.adjustment, the offset from local time to server time.
 * Once enough samples agree, requests slow from every 1 s to every 5 s.
 */
using Realize.Battle.Model;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Realize.Battle.Controller
{
  internal class ArenaClock
  {
    public bool enabled = true;

    const int queueLimit = 10;
    const float startupClockRequestInterval = 0.5f;   // タイムサーバー送信間隔(s)
    const float shortClockRequestInterval = 1.0f; // タイムサーバー送信間隔(s)
    const float longClockRequestInterval = 5.0f;  // タイムサーバー送信間隔(s)
    float clockRequestInterval = shortClockRequestInterval;
    private readonly Queue<float> latencyQueue = new Queue<float>();
    private SystemTime systemTime;
    public System.Action<float> onSendRequest;

    float lastSendTime;
    float lastReceivedClientTime;

    float systemLocalTime
    {
      get { return systemTime.localTime; }
    }

    internal void Init(SystemTime _systemTime)
    {
      systemTime = _systemTime;
    }

    public void OnAdjust(float clientSendTime, float serverTime)
    {
      if (!enabled || systemTime == null)
        return;

      // Replies that arrive late or twice are dropped, so only a newer send stamp can update the
      // offset.
      if (lastReceivedClientTime >= clientSendTime)
        return;
      lastReceivedClientTime = clientSendTime;

      var l = (systemLocalTime - clientSendTime) * 0.5f; // ネットワークの往復時間の半分
      latencyQueue.Enqueue(l);
      while (latencyQueue.Count > queueLimit)
        latencyQueue.Dequeue();

      var ave = latencyQueue.Average();
      // The spread is the root of the summed squared deviations, halved, with no division by the
      // sample count. With one sample, or all samples equal, it is 0, so no sample passes the
      // strict filter below.
      var sdv = Mathf.Sqrt(latencyQueue.Select(d => (d - ave) * (d - ave)).Sum()) * 0.5f; // uploadとdownloadの計測評価で２で割ることをごまかしてるので２で割る
      var vs = latencyQueue.Where(d => Mathf.Abs(d - ave) < sdv).ToArray();
      if (vs.Length > 0)
      {
        var newLatency = vs.Average();
        // Example: sent at local 10.0, reply handled at 10.2 (latency 0.1), serverTime 50.3:
        // adjustment = 50.3 - 10.2 - 0.1 = 40.0.
        systemTime.adjustment = serverTime - systemLocalTime - newLatency; // ズレ
      }
      else
      {
        // With no trusted latency, the offset ignores transit time.
        systemTime.adjustment = serverTime - systemLocalTime;
      }

      if (vs.Length > 5)
        clockRequestInterval = longClockRequestInterval;
      else
        clockRequestInterval = shortClockRequestInterval;
    }

    public void Update()
    {
      if (!enabled || systemTime == null)
        return;

      Send();
    }

    void Send()
    {
      if (!enabled || systemTime == null)
        return;

      // The interval must be strictly exceeded. lastSendTime starts at 0, so the first request
      // goes out once local time passes the interval.
      if (lastSendTime + clockRequestInterval >= systemLocalTime)
        return;

      if (onSendRequest == null)
        return;

      lastSendTime = systemLocalTime;
      onSendRequest(lastSendTime);
    }
  }
}
