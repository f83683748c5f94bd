/*
 * A trigger on a reach-point object. The first collider to enter while the battle is playing
 * notifies QuestTerms of a reach and destroys this object, so each point reports only once.
 */
using UnityEngine;

namespace Realize.Battle.Controller
{
    /// <summary>
    ///　ReachPointObj につく　陣地に入るという条件をクリアできる
    /// </summary>
    public class ReachPoint : MonoBehaviour
    {
        private QuestTerms qTerms;
        private LocalBattle battle;

        private void Start()
        {
            qTerms = SingletonMonoBehaviour<QuestTerms>.Instance;
            battle = SingletonMonoBehaviour<LocalBattle>.Instance;
        }

        public void OnTriggerEnter(Collider other)
        {
            // Entries outside play are ignored, and the point stays in place for later.
            if (battle.IsPlaying())
            {
                qTerms.OnReach();
                Destroy(gameObject);
            }
        }
    }
}
