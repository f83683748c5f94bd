/*
 * Tracks whether the battle menu is open, pushes that flag into the animator's IsOpen parameter,
 * and shows a pinch marker when the HP or MP rate falls below a threshold.
 */
using UnityEngine;
using Realize.Battle.Model;

namespace Assets.Battle.Controller.UI
{
  public class BattleMenu : SingletonMonoBehaviour<BattleMenu>
  {
    [SerializeField] Animator animator;
    [SerializeField] private Transform pinch;
    private bool isOpen;

    [SerializeField] private float pinchRate = 0.2f;

    public void OnClickMenu()
    {
      isOpen ^= true;
      animator.SetBool("IsOpen", isOpen);
    }

    public void OpenMenu()
    {
      if(!isOpen)
      {
        isOpen = true;
      }

      animator.SetBool("IsOpen", true);
    }

    public void CloseMenu()
    {
      if(isOpen)
      {
        isOpen = false;
      }

      animator.SetBool("IsOpen", false);
    }

    public void UpdateBattleMenuPinch(float hpRate, float mpRate)
    {
      // Strictly below: with pinchRate 0.2, an hpRate of 0.15 shows the marker, while exactly 0.2
      // does not.
      var isNeedActive = (hpRate < pinchRate) || (mpRate < pinchRate);
      if(pinch.gameObject.activeSelf != isNeedActive)
      {
        pinch.gameObject.SetActive(isNeedActive);
      }
    }
  }
}
