using System.Collections.Generic;
using Realize.Net.Model;

namespace Assets.API.User
{
    /// <summary>
    /// The client's copy of the user's data: set from the home data at login and updated from later responses.
    /// </summary>
    public partial class ApiUser : SingletonMonoBehaviour<ApiUser>
    {
        TUser tUser;
        TPublicInfo tPublicInfo;
        int? manaJewel;
        int? rank;
        long inGameMoney;
        List<THero> tHeros = new List<THero>();
        List<TWeapon> tWeapons = new List<TWeapon>();
        List<TAccessory> tAccessories = new List<TAccessory>();
        List<TStackItem> tStackItems = new List<TStackItem>();
        List<TTreasureHuntTeam> tTreasureHuntTeams = new List<TTreasureHuntTeam>();

        public TQuestClearState tQuestClearState;
        /// <summary>The gacha tab that the gacha top opens on (read once, then reset by it).</summary>
        public int gachaTypeDefault;
        /// <summary>True once the login chain has finished in this run.</summary>
        public bool isLoginFlow;

        protected override void Awake()
        {
            base.Awake();
            DontDestroyOnLoad(gameObject);
        }

        public void SetMyHomeResponse(MyRoomIndexResponse response)
        {
            tUser = response.TUser;
            tPublicInfo = response.TPublicInfo;
            manaJewel = response.ManaJewel;
            rank = response.Rank;
        }

        public void ResetTUser()
        {
            tUser = null;
            tPublicInfo = null;
            manaJewel = null;
            rank = null;
            inGameMoney = 0;
            tHeros.Clear();
            tWeapons.Clear();
            tAccessories.Clear();
            tStackItems.Clear();
            tTreasureHuntTeams.Clear();
            tQuestClearState = null;
            isLoginFlow = false;
        }

        public TUser GetTUser() { return tUser; }
        public string GetPublicId() { return tPublicInfo != null ? tPublicInfo.PublicId : null; }
        public string GetName() { return tPublicInfo != null ? tPublicInfo.Name : null; }
        public int? GetRank() { return rank; }
        public int? GetManaJewel() { return manaJewel; }
        public long GetInGameMoney() { return inGameMoney; }
        public List<THero> GetTHeros() { return tHeros; }
        public List<TWeapon> GetTWeapons() { return tWeapons; }
        public TWeapon GetTWeapon(int? id) { return tWeapons.Find(w => w.Id == id); }
        public List<TStackItem> GetTStackItems() { return tStackItems; }
        public List<TTreasureHuntTeam> GetTTreasureHuntTeams() { return tTreasureHuntTeams; }

        public void SetManaJewel(int? value)
        {
            manaJewel = value;
        }

        public void AddInGameMoney(int money)
        {
            inGameMoney += money;
        }

        // Each update replaces the rows with the same id and adds the new ones.
        public void UpdateTHeros(List<THero> heroes) { Merge(tHeros, heroes, (a, b) => a.Id == b.Id); }
        public void UpdateTWeapons(List<TWeapon> weapons) { Merge(tWeapons, weapons, (a, b) => a.Id == b.Id); }
        public void UpdateTAccessory(List<TAccessory> accessories) { Merge(tAccessories, accessories, (a, b) => a.Id == b.Id); }
        /// <summary>Stack items are one row per item master id, holding the quantity now owned.</summary>
        public void UpdateTStackItems(List<TStackItem> items) { Merge(tStackItems, items, (a, b) => a.MStackItemId == b.MStackItemId); }

        static void Merge<T>(List<T> rows, List<T> updates, System.Func<T, T, bool> same)
        {
            foreach (var row in updates.ToArray())
            {
                int i = rows.FindIndex(r => same(r, row));
                if (i >= 0) rows[i] = row;
                else rows.Add(row);
            }
        }
    }
}
