/*
 * A ScriptableObject asset that wraps one SkillAttackData so it can be edited and loaded as an
 * asset.
 */
using UnityEngine;
using Realize.Battle.Model;

namespace Realize.Battle.Controller
{
    public class SkillAttackDataAsset : ScriptableObject
    {
        public SkillAttackData skillAttackData;
    }
}
