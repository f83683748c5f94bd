/*
 * Pairs a base character prefab with the animator controller that drives it.
 */
using Realize.Battle.Model;
using Realize.Battle.View;
using Realize.Net.Model;
using UnityEngine;

namespace Realize.Battle.Controller
{
  public class BattleCharBaseAsset
  {
    public View.Character basePrefab;
    public RuntimeAnimatorController animatorController;
  }
}
