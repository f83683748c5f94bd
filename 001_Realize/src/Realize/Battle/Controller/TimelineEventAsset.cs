/*
 * A ScriptableObject that holds a timeline event list.
 */
namespace Realize.Battle.Controller {
    using UnityEngine;
    using Realize.Battle.Model;

    /// <summary>
    /// タイムラインイベントアセット
    /// </summary>
    public class TimelineEventAsset : ScriptableObject {
        /// <summary>
        /// Starts as an empty list.
        /// </summary>
        public TimelineEventList asset = new TimelineEventList();

        public TimelineEventAsset() {
        }
    }
}
