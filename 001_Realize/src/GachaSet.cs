using System;
using UnityEngine;

/// <summary>
/// One drawn item as the draw presentation shows it.
/// </summary>
[Serializable]
public class GachaSet
{
    public string name;
    public int rareId;
    public bool isNew;
    public Sprite icon;
    /// <summary>The item's model, placed on its slot when the item is new.</summary>
    public GameObject gameObj;
}
