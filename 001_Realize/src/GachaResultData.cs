using System.Collections.Generic;

/// <summary>
/// The items of the last draw, in the order the result screen shows them.
/// </summary>
public class GachaResultData
{
    public class ResultData
    {
        public enum Type { Hero, Weapon, Accessories }

        public int id;
        public string name;
        public int? rareId;
        /// <summary>True when the draw gave the item for the first time.</summary>
        public bool isAcquired;
        public Type type;
    }

    public List<ResultData> dataList = new List<ResultData>();

    public void Refresh()
    {
        dataList.Clear();
    }
}
