/*
 * Keeps a floating HUD over each living battle character by recycling pooled HUD objects per unit
 * type. Start hides the three templates, resolves the parent canvas, subscribes to lock-on changes
 * and fills the pools. Update then returns HUDs of dead or disabled characters to their pool,
 * gives pooled HUDs to living characters that lack one, and places each HUD over its character's
 * head. The other public methods find a character's HUD in the active list to change its gauge
 * sprite, status icons, lock-on marks or draw order.
 */
using UnityEngine;
using UnityEngine.UI;
using Realize.Battle.Model;

namespace Realize.Battle.Controller
{
  public class BattleCharFloatingHud : SingletonMonoBehaviour<BattleCharFloatingHud>
  {
    [SerializeField] TemplateInfo templateAllyUnit;
    [SerializeField] TemplateInfo templateEnemyUnit;
    [SerializeField] TemplateInfo templateNeutralUnit;

    /// <summary>
    /// Pool sizes per type. No HUDs are created after Start, so these cap how many of each type can
    /// be shown at once.
    /// </summary>
    [SerializeField] int allyUnitNum = 30;
    [SerializeField] int enemyUnitNum = 30;
    [SerializeField] int neutralUnitNum = 30;

    [SerializeField] Sprite playerHealhSprite;
    [SerializeField] Sprite allyHealhSprite;
    [SerializeField] Sprite enemyHealhSprite;
    [SerializeField] Sprite neutralHealthSprite;

    internal enum UnitType
    {
      Ally,
      Enemy,
      Neutral,
    }

    [System.Serializable]
    public class TemplateInfo
    {
      // テンプレとして作っておいた HUD への参照
      public CharacterParameterHudUi template;

      // 使いまわす用の HUD 雛形を配置しておくレイヤーへの参照
      public RectTransform parent;

      // スクリーン上で HUD を表示する時のズレ分を調整する値
      public Vector2 screenOffset;

      public void Hide()
      {
        this.template.gameObject.SetActive(false);
      }

      internal HudControl CreateControl(UnitType type)
      {
        // The clone's scale is reset after reparenting because SetParent keeps the world transform
        // by default, which can alter local scale.
        var t = Object.Instantiate(this.template.transform);
        t.SetParent(this.parent);
        t.localScale = Vector3.one;

        var unit = t.GetComponent<CharacterParameterHudUi>();
        var unitTransform = t.GetComponent<RectTransform>();
        return new HudControl(type, unit, this.screenOffset, unitTransform);
      }
    }

    readonly System.Collections.Generic.List<HudControl> hudControls = new System.Collections.Generic.List<HudControl>();
    readonly System.Collections.Generic.Dictionary<UnitType, System.Collections.Generic.Queue<HudControl>> hudPool = new System.Collections.Generic.Dictionary<UnitType, System.Collections.Generic.Queue<HudControl>>();

    RectTransform parentCanvas;

    void Start()
    {
      this.templateAllyUnit.Hide();
      this.templateEnemyUnit.Hide();
      this.templateNeutralUnit.Hide();

      // Used by HudControl.Update to turn world head positions into positions on this canvas.
      parentCanvas = HudUtil.GetParentCanvasTransform(GetComponent<RectTransform>());

      var ownerControl = OwnCharacterControl.Instance;
      // OwnCharacterControl.Instance must already exist when Start runs.
      ownerControl.onLockOnStateChanged.AddListener((Realize.Battle.View.Character chrview, bool holding) => {
        this.OnLockOnStateChanged(chrview, holding);
      });

      InitHudPool();
    }

    static string DebugLabel(Character character)
    {
      if (character == null)
        return "<null>";
      if (character.view != null)
        return character.view.gameObject + ":" + character.id;
      return character.baseParameter.MasterId + ":" + character.id;
    }

    void Update()
    {
      if(!LocalBattle.IsGamePlaying())
      {
        return;
      }

      // First pass: Activate(false) hides the HUD of a dead or missing target, and the HUD goes
      // back to its type's queue. The RemoveAll afterwards drops it from the active list, since
      // removing inside the foreach would throw.
      foreach (var h in this.hudControls)
      {
        h.Activate(IsAlived(h.targetChar));
        if (!h.active)
        {
          this.hudPool[h.unitType].Enqueue(h);
        }
      }
      hudControls.RemoveAll((hud) => !hud.active);

      // Second pass: living characters without a HUD get one. If the pool is empty or the
      // character opts out, GetHudControl returns null and the check repeats next frame. With 30
      // ally HUDs, a 31st ally shows nothing until another ally HUD is freed.
      foreach (var chr in LocalBattle.Instance.model.characters)
      {
        if (IsAlived(chr) && this.hudControls.FindIndex((h) => h.targetChar == chr) < 0)
          GetHudControl(chr);
      }

      foreach (var h in this.hudControls)
      {
        h.Update(parentCanvas);
      }
    }

    internal static bool IsAlived(Character character)
    {
      // Alive means present, enabled and IsAlive. A null target therefore releases its HUD.
      return character != null && character.enabled && character.IsAlive();
    }

    void InitHudPool()
    {
      CreateNewHuds(UnitType.Ally,templateAllyUnit,allyUnitNum);
      CreateNewHuds(UnitType.Enemy,templateEnemyUnit,enemyUnitNum);
      CreateNewHuds(UnitType.Neutral,templateNeutralUnit,neutralUnitNum);
    }

    void CreateNewHuds(UnitType type, TemplateInfo tmpl, int num)
    {
      System.Collections.Generic.Queue<HudControl> hud;
      if (!this.hudPool.TryGetValue(type, out hud))
      {
        hud = new System.Collections.Generic.Queue<HudControl>();
        this.hudPool[type] = hud;
      }
      this.hudPool[type] = hud;

      for (int i = 0; i < num; ++i)
      {
        var h = tmpl.CreateControl(type);
        hud.Enqueue(h);
      }
    }

    /// <summary>
    /// Every HUD except the locked character's has its hold mark hidden. The target's HUD then
    /// shows the hold mark while holding and the plain lock-on mark otherwise. A null view changes
    /// nothing.
    /// </summary>
    void OnLockOnStateChanged(Realize.Battle.View.Character chrView, bool holding)
    {
      if (chrView == null)
        return;

      var character = chrView.model;
      HudControl target = null;
      foreach (var hud in this.hudControls)
      {
        if (hud.targetChar == character)
        {
          target = hud;
          continue;
        }
        hud.hudUnit.HideLockOnHoldMark();
      }
      if (target != null)
      {
        if (holding)
          target.hudUnit.ShowLockOnHoldMark();
        else
          target.hudUnit.ShowLockOnMark();
      }

    }

    public void SetHealthImage(Character chr)
    {
      var hud = this.hudControls.Find((h) => h.targetChar == chr);
      if (hud != null)
        UpdateHealthImage(hud, chr);
    }

    HudControl GetHudControl(Character chr)
    {
      if (chr.baseParameter.isNoFloatingHUD)
      {
        return null;
      }

      var hud = DequeuFreshControlObj(chr);
      if (hud == null)
      {
        return null;
      }

      var player = chr.owner;
      // Player-owned non-monsters are bound through their Player and target that player's own
      // character. Monsters and ownerless characters are bound directly.
      if (!chr.IsMonster() && player != null)
      {
        hud.InitForPlayer(player);
      }
      else
      {
        hud.Init(chr);
      }

      UpdateHealthImage(hud, chr);
      this.hudControls.Add(hud);

      // Sorting again after each add keeps the owner character's HUD as the last sibling, so it
      // draws above the others.
      SortingHudObjSet(HudUtil.ownerCharacterModel);
      return hud;
    }
    HudControl DequeuFreshControlObj(Character chr)
    {
      // Takes from the queue for the character's team. It returns null when that queue is empty
      // instead of creating a new HUD.
      var type = GetUnitType(chr);

      System.Collections.Generic.Queue<HudControl> hudQueue;
      if (this.hudPool.TryGetValue(type, out hudQueue))
      {
        if (hudQueue.Count > 0)
        {
          return hudQueue.Dequeue();
        }
      }
      return null;
    }
    public void SortingHudObjSet(Character chr)
    {
      var hud = this.hudControls.Find((h) => h.targetChar == chr);
      if (hud != null)
      {
        hud.unitTransform.SetAsLastSibling();
      }
    }
    UnitType GetUnitType(Character chr)
    {
      // Neutral is checked first; every other team is split into ally or enemy by HudUtil.IsAlly.
      switch (chr.team)
      {
        case Team.Neutral:
          return UnitType.Neutral;
        default:
          return HudUtil.IsAlly(chr.team) ? UnitType.Ally : UnitType.Enemy;
      }
    }
    public Sprite GetHealthSprite(Character chr)
    {
      // With no character, the neutral sprite is used.
      if (chr == null)
        return neutralHealthSprite;

      switch (chr.team)
      {
        case Team.Neutral:
          return neutralHealthSprite;
        default:
          // Allied teams use the player sprite for the owner's own character and the ally sprite
          // for everyone else. Non-allied, non-neutral teams get the enemy sprite.
          return HudUtil.IsAlly(chr.team) ? HudUtil.ownerCharacterModel != chr ? allyHealhSprite : playerHealhSprite : enemyHealhSprite;
      }
    }
    public void AddStatus(Character character, IStatus status,StatusViewData viewData)
    {
      // Status changes for characters with no active HUD are dropped, not stored for later.
      var hud = this.hudControls.Find((h) => h.targetChar == character);
      if (hud != null) {
        hud.hudUnit.AddStatus(status,viewData);
      }
    }
    public void RemoveStatus(Character character, IStatus status)
    {
      var hud = this.hudControls.Find((h) => h.targetChar == character);
      if (hud != null) {
        hud.hudUnit.RemoveStatus(status);
      }
    }

    /// <summary>
    /// Every gauge sprite is recomputed because the player/ally choice depends on the owner
    /// character; the given character's HUD is then brought to the front.
    /// </summary>
    public void OnChangeControlPlayer(Character chr)
    {
      foreach (var h in this.hudControls)
      {
        UpdateHealthImage(h, h.targetChar);
      }
      this.SortingHudObjSet(chr);
    }

    void UpdateHealthImage(HudControl hud, Character character)
    {
      hud.SetHealthImage(character, GetHealthSprite(character));
    }


    internal class HudControl
    {
      /// <summary>
      /// True while assigned to a living target. Whether the HUD is actually visible is decided
      /// separately in Update.
      /// </summary>
      public bool active = false;
      public CharacterParameterHudUi hudUnit;

      public Vector2 offset;
      public RectTransform unitTransform;
      public Character targetChar;
      public UnitType unitType;

      internal HudControl(UnitType type, CharacterParameterHudUi unit, Vector2 screenOffset, RectTransform unitTransform)
      {
        this.unitType = type;
        this.hudUnit = unit;
        this.offset = screenOffset;
        this.unitTransform = unitTransform;
        this.Activate(false);
      }

      internal void InitForPlayer(Player player)
      {
        this.hudUnit.SetPlayer(player);
        this.targetChar = player.ownCharacter;
        this.Activate(true);
      }
      internal void Init(Character chr)
      {
        this.hudUnit.SetCharacter(chr);
        this.targetChar = chr;
        this.Activate(true);
      }

      internal void Update(RectTransform parentCanvas)
      {
        // 対象の座標の位置からスクリーン上での位置を算出
        var isTargetVisible =
          this.targetChar != null &&
          this.targetChar.view != null &&
          this.targetChar.view.willRendered &&
          HudUtil.IsVisible(this.targetChar);

        // Shown only while assigned and while the target's view will be rendered and HudUtil
        // reports it visible. Otherwise it is hidden but stays assigned.
        bool shouldBeShow = this.active && isTargetVisible;

        Show(shouldBeShow);

        if (shouldBeShow)
        {
          // The head position is converted to canvas coordinates, then shifted by the template's
          // screenOffset.
          var v = targetChar.view.GetHeadPos();
          var ss = HudUtil.WorldToScreen(Camera.main, parentCanvas, v);
          this.unitTransform.anchoredPosition = ss + this.offset;
        }
      }

      internal void SetHealthImage(Character chr, Sprite gaugeSprite)
      {
        this.hudUnit.SetHealthGaugeImage(gaugeSprite);
      }
      internal void Activate(bool b)
      {
        // Acts only on a change. Deactivating also hides the HUD, while activating leaves showing
        // it to the next Update.
        if (this.active != b)
        {
          this.active = b;
          if (!this.active)
          {
            this.Show(false);
          }
        }
      }

      void Show(bool b)
      {
        HudUtil.ActivateGameObject(this.unitTransform.gameObject, b);
      }
    }
  }
}
