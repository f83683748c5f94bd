/*
 * Prepares and starts a networked arena battle between team A and team B. The battle parameters
 * must first be stored in static fields through Setup; Start then runs the loading and the room
 * connection side by side. Loading builds the player models, then loads the config, stage, map
 * objects, character views, HUD and AI, and adds each step's share to a progress value that is
 * sent to the room. The battle begins only after both the room has been joined and loading has
 * finished, whichever happens last. Photon events and callbacks keep loading progress and actor
 * data in sync, and a watcher sends the player back to the title if the connection drops.
 */
#undef DEBUG_LOG

#define NO_DEBUG_LOG

using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using AssetBundles;
using AssetImport;
using Realize.Battle.Model;
using Realize.Battle.Controller;
using Realize.Battle.View;
using Realize.Calculators;
using Realize.Net.Model;
using Realize.Net.Protocol;
using Realize.Net.Photon;
using Realize.Net.Master;

namespace Realize.Battle.Controller
{
    using Sound;
    public class ArenaBattleSetup : Photon.PunBehaviour
    {
        /// <summary>
        /// When true, the end-of-load timing step also writes loader statistics and dumps the log
        /// buffer.
        /// </summary>
        public static bool speedTestMode = false;

        /// <summary>
        /// Behaviour tree asset that every arena character loads, whether it is AI-controlled or
        /// not.
        /// </summary>
        public const string arenaAITreeAssetName = "aibt_arena_basic_01";


        // models
        public ArenaBattle battle;                  // battle model and networking functions
        /// <summary>
        /// Shared loader for the map, map objects, character views, HUD and sequence, and also the
        /// source of the normal BGM name and the current map.
        /// </summary>
        public BattleSetup battleSetup;
        public BattleConnect connect;               // Arena battle connection

        public ArenaController arenaController;     // Arena Controller

        /// <summary>
        /// Prefab for the loading screen; SetupLoadingHUD instantiates it and keeps the copy in
        /// instanceHud.
        /// </summary>
        public LoadingProgressHud loadingProgressHud;
        LoadingProgressHud instanceHud;

        /// <summary>
        /// Set by OnJoinedRoom; TryGameStart needs both this and setuped to be true.
        /// </summary>
        bool connected = false;

        /// <summary>
        /// Set at the end of SetupStart, after every load step has been awaited.
        /// </summary>
        bool setuped = false;


        // setting
        static BattleInfo info;
        /// <summary>
        /// Id of the local player, with the same numbering as TeamIdBase: team A starts at 1 and
        /// team B follows it.
        /// </summary>
        static int ownPlayerId;

        static string endPoint;
        static int port;
        static string roomName;
        static string pluginName;
        static string ticketNumber;
        static int battleId;
        /// <summary>
        /// Filled by LoadConfig and passed to GameInit once loading is done.
        /// </summary>
        GameConfig gameConfig;

        /// <summary>
        /// Fallback BGM, used when battleSetup.normalBgm is null or empty.
        /// </summary>
        public string defaultBgmName = "bgm_01_ArenaBattle";

        static List<TArenaTeamMember> ownTeamMembers;

        /// <summary>
        /// Loading fraction built up so far; UpdateLoadingProgress keeps it at or below 0.99.
        /// </summary>
        float currentProgress = 0f;

        /// <summary>
        /// One entry per spawned character, added by SetupCharacterView and read by
        /// SetupOwnPlayerHuds to find the local player's skill levels.
        /// </summary>
        List<SpawnPlayerData> playerViews = new List<SpawnPlayerData>();

        /// <summary>
        /// BGM load started in LoadStageObjects and awaited only in PlayBGM, so the BGM loads
        /// alongside the rest of setup.
        /// </summary>
        AssetBundles.ABOperationLoadAsset bgmLoadOpe;
        
        /// <summary>
        /// Must be called before this component's Start runs, because Start and every loader read
        /// these static fields. The team member sequence is copied into a list with ToList.
        /// </summary>
        public static void Setup(BattleInfo setInfo,
                                 int setPlayerId,
                                 string setEndPoint,
                                 int setPort,
                                 string setRoomName,
                                 string setPluginName,
                                 string setTicketNumber,
                                 int setBattleId,
                                 IEnumerable<TArenaTeamMember> setOwnTeamMembers) {
            Debug.Log("ArenaBattleSetup setPlayerId=" + setPlayerId);
            info = setInfo;
            ownPlayerId = setPlayerId;
            endPoint = setEndPoint;
            port = setPort;
            roomName = setRoomName;
            pluginName = setPluginName;
            ticketNumber = setTicketNumber;
            battleId = setBattleId;
            ownTeamMembers = setOwnTeamMembers.ToList<TArenaTeamMember>();
        }

        void Start()
        {
            // Both coroutines run at once: loading does not wait for the connection, and
            // TryGameStart joins the two paths.
            StartCoroutine(SetupStart());
            StartCoroutine(TryConnect());
        }

        IEnumerator TryConnect() {
            // The error watcher starts only after Connect has finished, so a state that is still
            // disconnected during connection does not count as an error.
            yield return connect.Connect(endPoint, port, roomName, pluginName, ticketNumber, battleId);
            StartCoroutine(WatchNetworkError());
        }

        /// <summary>
        /// Checks the connection state once per frame. It leaves without error handling once the
        /// local battle model reports IsEnd, and shows the connection-error dialog once the client
        /// state is Disconnected or PeerCreated.
        /// </summary>
        IEnumerator WatchNetworkError() { 
            while (true) {
                yield return null;
                if (Realize.Battle.Controller.LocalBattle.ExistsInstance() &&
                    Realize.Battle.Controller.LocalBattle.Instance.model.IsEnd) {
                    // BattleがEndだったら制御を返す
                    yield break;
                }
                var state = PhotonNetwork.connectionStateDetailed;
                if (state == ClientState.Disconnected || state == ClientState.PeerCreated) {
                    break;
                }
            }
            ClientNetowrkError();
        }

        void OnDestroy() {
            // Puts the asset bundle cache back on its default policy when the scene is torn down.
            AssetBundles.ABLoaderCache.instance.SetDefaultPolicy();
        }

        IEnumerator SetupStart()
        {
            float startTime = StartLoadingTimeDiagnosis();
            // Makes the setup scene the active scene, so objects created during loading are placed
            // in it.
            Scene thisScene = SceneManager.GetSceneByName("ArenaBattleSetup");
            if (SceneManager.GetActiveScene() != thisScene) {
                SceneManager.SetActiveScene(thisScene);
            }
            // The player models must exist before LoadPlayers starts, because SetupCharacterView
            // looks each player up by id in battle.model.
            AddAllPlayers(info);

            // Chat and MVP events resolve a Photon actor number to a team member through
            // GetMemberByActorNr.
            connect.battleChatEvent.SetMemberGetter(GetMemberByActorNr);
            connect.battleMvpEvent.SetMemberGetter(GetMemberByActorNr);

            // The weights passed to the load steps are 0.5 for players, 0.05 for config, 0.3 for
            // the stage, 0.05 for the sequence and 0.09 for the HUD, which sum to 0.99.
            // EndLoadingProgress later reports the full 1.
            var coplayers = StartCoroutine(LoadPlayers(0.5f));      // 50%

            SetupLoadingHUD();

            AssetBundles.LogBuffer.ClockLog("### ArenaBattleSetup : config/stage/players");

            var cocfg = StartCoroutine(LoadConfig(0.05f));          // 5%
            var coaiset = StartCoroutine(Realize.Battle.Controller.AI.AiSkillConditionSetting.Load());
            var costage = StartCoroutine(LoadStageAndMapObjects(0.3f));     // 30%
            // The sequence load is never awaited. It only adds its progress share when it
            // completes.
            StartCoroutine(LoadSequence(0.05f));   // 5%

            AssetBundles.LogBuffer.ClockLog("### ArenaBattleSetup : sync-cfg/aiset/stage");

            yield return cocfg;             // 5%
            yield return costage;           // 10%

            AssetBundles.LogBuffer.ClockLog("### ArenaBattleSetup : sync-ply");

            yield return coplayers;  // 60% // 50% 押し出しがないので50%でいい（結局50%までしか表示されない）
            yield return costage;           // 90%

            AssetBundles.LogBuffer.ClockLog("### ArenaBattleSetup : HUD");

            // The HUD setup starts before the stage scene is activated and is awaited after, so
            // the HUD coroutine and the scene activation overlap.
            var coHud = StartCoroutine(SetupHUD(0.09f));    // 99%
            AssetBundles.LogBuffer.ClockLog("### ArenaBattleSetup : activate scene");
            AssetBundles.ABStageLoader.ActivateLastLoadedScene();
            yield return coHud;

            // The AI skill condition settings must be loaded before the battle model is
            // initialised.
            yield return coaiset;

            AssetBundles.LogBuffer.ClockLog("### ArenaBattleSetup : start battle");

            // This is set before GameInit, but TryGameStart is only reached after GameInit,
            // SetupMonsterParamsInArena and the BGM start.
            setuped = true;
            battle.GameInit(gameConfig, new BattleOptionSetup(true));
            battle.model.SetupMonsterParamsInArena();
            StartCoroutine(PlayBGM(bgmLoadOpe));

            StartCoroutine(EndLoadingTimeDiagnosis(startTime));

            TryGameStart();
        }

        /// <summary>
        /// Fills the loading screen with both teams and tells it which team is allied to the local
        /// player. Chat received during loading is forwarded to it.
        /// </summary>
        void SetupLoadingHUD()
        {
            instanceHud = Instantiate(loadingProgressHud);
            instanceHud.SetPlayers(info.AMembers.ToArray(), LocalBattle.IsAlly(Team.A), ticketNumber);
            instanceHud.SetPlayers(info.BMembers.ToArray(), LocalBattle.IsAlly(Team.B), ticketNumber);
            instanceHud.SetupChat();
            connect.onChatRecieve.AddListener(instanceHud.OnChatRecieve);
        }

        IEnumerator LoadSequence(float progress)
        {
            yield return battleSetup.LoadSequence();
            UpdateLoadingProgress(progress);
        }

        /// <summary>
        /// Splits the given share 60/40 between the shared battle HUD and the local player's own
        /// HUDs. For example, 0.09 becomes 0.054 and then 0.036.
        /// </summary>
        IEnumerator SetupHUD(float progress)
        {

            // HUDを開く前に情報を設定する
            yield return battleSetup.SetupHud(battle.model, battle.ownPlayer, true);              // 80%

            UpdateLoadingProgress(progress * 0.6f);

            yield return SetupOwnPlayerHuds(battle.ownPlayer);                                    // 19%

            UpdateLoadingProgress(progress * 0.4f);

            // Opens only the progress image part of the loading progression UI, and only if that
            // UI is present.
            if (SingletonMonoBehaviour<BattleUI>.Instance.loadingProgression != null)
                SingletonMonoBehaviour<BattleUI>.Instance.loadingProgression.Open();  // 進捗画像部分だけを開く
        }

        /// <summary>
        /// The loader's last yielded value is the loaded object, so it is read from Current once
        /// the enumerator has finished.
        /// </summary>
        IEnumerator LoadConfig(float progress)
        {
            var col = BattleSetupResource.ConfigLoad("Config");
            yield return col;
            gameConfig = (GameConfig)col.Current;
            UpdateLoadingProgress(progress);
        }

        /// <summary>
        /// The map gets 40% of the share and the map objects get 60%. With 0.3 that is 0.12 and
        /// then 0.18.
        /// </summary>
        IEnumerator LoadStageAndMapObjects(float progress) {
            yield return LoadStage(progress * 0.4f);
            yield return LoadStageObjects(progress * 0.6f);
        }

        IEnumerator LoadStage(float progress)
        {
            LogBuffer.ClockLog("### ArenaBattleSetup : load map");

            string mapName = GetLoadMapName();
            yield return battleSetup.LoadMap(mapName);
            UpdateLoadingProgress(progress);
        }

        static string GetLoadMapName() {
            // A missing MapId falls back to map 1.
            return AssetNameRules.PvpMapDataName(info.MapId ?? 1); ;
        }

        IEnumerator LoadStageObjects(float progress)
        {
            LogBuffer.ClockLog("### ArenaBattleSetup : load map objects");

            // Reports progress as each monster is created, scaled by how many have been created
            // out of the total. The callback is cleared after the objects are loaded so later
            // loads do not report into this step.
            battleSetup.onMonsterCreation = (n, monNum) => {
                UpdateLoadingProgress(progress * 0.5f, (n + 1) / monNum);
            };

            string mapName = GetLoadMapName();
            yield return battleSetup.LoadMapObjects(mapName, 1);

            battleSetup.onMonsterCreation = null;


            // The BGM load starts here, after the map objects, so battleSetup.normalBgm is read
            // only at this point.
            bgmLoadOpe = StartLoadBGM();

            // The arena controller is loaded against the map that battleSetup has just finished
            // loading.
            yield return arenaController.Load(battleSetup.currMap);

            UpdateLoadingProgress(progress);
        }

        IEnumerator LoadPlayers(float progress)
        {
            LogBuffer.ClockLog("### ArenaBattleSetup : create player chars");

            yield return SetupAllPlayerViews(info, progress);
            // Runs after every view exists, so the local player's model already has its character
            // view linked.
            battle.ownCharacter = battle.model.GetPlayer(ownPlayerId).ownCharacter.view;
        }


        /// <summary>
        /// Returns null when neither the BbattleSetup BGM nor the default name is set. PlayBGM
        /// treats null as meaning no music.
        /// </summary>
        AssetBundles.ABOperationLoadAsset StartLoadBGM() {

            string bgmName = battleSetup.normalBgm;

            if (string.IsNullOrEmpty(bgmName)) {
                // BattleSetup側で指定されていない場合はデフォルトを使用
                bgmName = defaultBgmName;
            }

            if (!string.IsNullOrEmpty(bgmName)) {
                return SoundManager.LoadBgm(bgmName);
            }
            return null;
        }

        IEnumerator PlayBGM(AssetBundles.ABOperationLoadAsset bgmreq) {
            if (bgmreq == null) {
                yield break;
            }
            yield return bgmreq;
            SoundManager.PlayBgm(bgmreq);
        }

        /// <summary>
        /// Needs the local player's SpawnPlayerData, so it only runs after LoadPlayers has been
        /// awaited in SetupStart.
        /// </summary>
        IEnumerator SetupOwnPlayerHuds(Player ownPlayer)
        {
            var chr = ownPlayer.ownCharacter;
            int heroId = chr.baseParameter.MasterId;

            yield return UiIconPool.instance.LoadHeroIcons(heroId);
            yield return SingletonMonoBehaviour<BattleUI>.Instance.activeSkillCutin.Load(heroId);

            // 自キャラ（TeamMemberUiではなくて）情報
            SingletonMonoBehaviour<BattleUI>.Instance.ownPlayerStatusUi.SetPlayer(battle.ownPlayer);

            // Team member UI lists the allied players other than the local player; the local
            // player has its own status UI.
            var partyMembers = battle.model.players.Where(p=>LocalBattle.IsAlly(p.team) && p != battle.ownPlayer).ToList();
            SingletonMonoBehaviour<BattleUI>.Instance.SetupTeamMembers(partyMembers);

            // The entry is matched by the view's model owner. If there is no match, pd is null and
            // reading its fields fails.
            var pd = playerViews.FirstOrDefault(pv => pv.view.model.owner == ownPlayer);

            var activeSkill = chr.activeSkill;
            var activeSkillLevels = pd.activeSkillLevels;
            var weaponSkillIds = pd.weaponSkillIds;
            var weaponSkillLevels = pd.weaponSkillLevels;


            // Skill関係はアリーナシナリオそのままを使う
            SkillHudControl skillHud = new SkillHudControl();
            yield return skillHud.Load(chr, heroId, activeSkill, activeSkillLevels,
                weaponSkillIds, weaponSkillLevels, SingletonMonoBehaviour<BattleUI>.Instance.messageWindowEvent);
            skillHud.SetupHud(chr.id, SingletonMonoBehaviour<BattleUI>.Instance.skillUi);

        }

        /// <summary>
        /// Returns null when no player has that actor number.
        /// </summary>
        static TArenaTeamMember GetMemberByActorNr(int actorNr) {
            Player p = ArenaBattle.GetPlayerByActorNr(actorNr);
            return p != null ? p.member : null;
        }


        /// <summary>
        /// Maps a player id back to its team list. For example, with 3 A members, B's base is 4, so
        /// id 2 gives AMembers[1] and id 5 gives BMembers[1].
        /// </summary>
        TArenaTeamMember GetTeamMemberData(BattleInfo info, int playerId)
        {
            int teamABase = TeamIdBase(info, Team.A);
            int teamBBase = TeamIdBase(info, Team.B);

            if (playerId < teamBBase)
            {
                return info.AMembers[playerId - teamABase];
            }
            else
            {
                return info.BMembers[playerId - teamBBase];
            }
        }

        int TeamIdBase(BattleInfo info, Team team)
        {
            // Team A ids start at 1 and team B ids follow straight after the last A id.
            return team == Team.A ? 1 : info.AMembers.Count + 1;
        }

        /// <summary>
        /// Registers one model player per team member, with ids from TeamIdBase, then refreshes the
        /// actor data so network actors can be matched to these players.
        /// </summary>
        void AddAllPlayers(BattleInfo info)
        {
            int teamABase = TeamIdBase(info, Team.A);
            for (var i = 0; i < info.AMembers.Count; i++)
            {
                AddPlayer(i + teamABase, Team.A, info.AMembers[i]);
            }

            int teamBBase = TeamIdBase(info, Team.B);
            for (int i = 0; i < info.BMembers.Count; i++)
            {
                AddPlayer(i + teamBBase, Team.B, info.BMembers[i]);
            }

            battle.UpdateActorData();
        }

        IEnumerator SetupAllPlayerViews(BattleInfo info, float progressStep)
        {
            // Splits the player share evenly. For example, 0.5 over 6 players gives about 0.083
            // per player, which SetupCharacterView reports in four quarters.
            float perPlayerStep = progressStep / (info.AMembers.Count + info.BMembers.Count);

            // All character views load at the same time, and each one is awaited in turn, so this
            // finishes when the slowest one is done.
            var cos = new List<Coroutine>();

            // A team
            {
                int teamABase = TeamIdBase(info, Team.A);
                for (int i = 0; i < info.AMembers.Count; i++)
                {
                    var co = StartCoroutine(SetupCharacterView(i + teamABase, i + teamABase, Team.A, info.AMembers[i], perPlayerStep));
                    cos.Add(co);
                }
            }

            // B team
            {
                int teamBBase = TeamIdBase(info, Team.B);
                for (int i = 0; i < info.BMembers.Count; i++)
                {
                    var co = StartCoroutine(SetupCharacterView(i + teamBBase, i + teamBBase, Team.B, info.BMembers[i], perPlayerStep));
                    cos.Add(co);
                }
            }

            foreach (var co in cos)
            {
                yield return co;
            }

            // Square icons load in the background and are not awaited, so their loading is not
            // counted in the progress.
            StartCoroutine(LoadSquareIcons(info.AMembers.Concat(info.BMembers).ToArray())); // 並行動作でいい
        }

        /// <summary>
        /// The parameter first takes the member's data and then the hero's data, in that order.
        /// </summary>
        void CopyArenaTeamMemberData(TArenaTeamMember member, Parameter param) {
            param.SetData(member);
            param.SetData(member.TArenaTeamMemberHero);
        }

        void AddPlayer(int playerId, Team team, TArenaTeamMember member)
        {
            LogBuffer.ClockLog("AddPlayer: playerId=" + playerId + " team=" + team + "  ownPlayerId=" + ownPlayerId);

            var player = new Player()
            {
                id = playerId,
                team = team,
                name = member.Name,
                member = member,
                level = member.TArenaTeamMemberHero.Level ?? 0
            };
            battle.model.EntryPlayer(player);

            // Only the player whose id equals ownPlayerId becomes the local player.
            if (playerId == ownPlayerId)
            {
                battle.ownPlayer = player;
            }
        }

        IEnumerator LoadSquareIcons(TArenaTeamMember[] members)
        {
            foreach (var m in members)
            {
                yield return UiIconPool.instance.LoadHeroSquareIcon(m.MHeroId ?? 0);
            }
        }

        IEnumerator SetupCharacterView(int playerId, int objId, Team team, TArenaTeamMember member, float progressStep)
        {
            LogBuffer.ClockLog("AddCharacter entry");

            // The hero's MHeroId must be set, because .Value is read without a null check.
            var paramCoroutine = BattleSetupResource.LoadHeroParameter(member.TArenaTeamMemberHero, member.TArenaTeamMemberHero.MHeroId.Value);
            yield return paramCoroutine;
            var parameter = (Parameter)paramCoroutine.Current;

            CopyArenaTeamMemberData(member, parameter);
            UpdateLoadingProgress(progressStep, 0.25f);

            LogBuffer.ClockLog("AddCharacter load param end");

            var weaponSkills = new List<SkillAttackData>();
            var weaponLevels = new List<int>();

            var passiveSkills = parameter.SelfPassives == null ? new List<PassiveSkillData>()
                : parameter.SelfPassives.ToList();

            foreach (var w in member.TArenaTeamMemberHeroEquipWeapons) {
                // A weapon's passive skill is added only when both its level and its id are
                // non-zero.
                if ((w.PassiveSkillLevel ?? 0) > 0 && (w.MPassiveSkillId ?? 0) != 0) {
                    passiveSkills.Add(RealizeCalculatorClient.PassiveSkills.GetPassiveSkillData(w.MPassiveSkillId ?? 0, w.PassiveSkillLevel ?? 1));
                }
                // A weapon with no active skill, or with level 0, adds a null and a 0. This keeps
                // weaponSkills and weaponLevels aligned with the weapon slots.
                if (w.MWeaponActiveSkillId == null || (w.ActiveSkillLevel ?? 0) == 0) {
                    weaponSkills.Add(null);
                    weaponLevels.Add(0);
                    continue;
                }

                var skillCol = BattleSetupResource.LoadActiveSkill(w.MWeaponActiveSkillId.Value);
                yield return skillCol;
                weaponSkills.Add((SkillAttackData)skillCol.Current);
                weaponLevels.Add(w.ActiveSkillLevel.Value);
            }
            foreach (var a in member.TArenaTeamMemberHeroEquipAccessories) {
                // Each accessory has three passive slots. A slot with id 0 is skipped, and a
                // missing level defaults to 1.
                if ((a.MPassiveSkillId_1 ?? 0) != 0) {
                    passiveSkills.Add(RealizeCalculatorClient.PassiveSkills.GetPassiveSkillData(a.MPassiveSkillId_1 ?? 0, a.MPassiveSkillLevel_1 ?? 1));
                }
                if ((a.MPassiveSkillId_2 ?? 0) != 0) {
                    passiveSkills.Add(RealizeCalculatorClient.PassiveSkills.GetPassiveSkillData(a.MPassiveSkillId_2 ?? 0, a.MPassiveSkillLevel_2 ?? 1));
                }
                if ((a.MPassiveSkillId_3 ?? 0) != 0) {
                    passiveSkills.Add(RealizeCalculatorClient.PassiveSkills.GetPassiveSkillData(a.MPassiveSkillId_3 ?? 0, a.MPassiveSkillLevel_3 ?? 1));
                }
            }

            LogBuffer.ClockLog("AddCharacter load active skill data");
            UpdateLoadingProgress(progressStep, 0.25f);


            var modelPlayer = battle.model.GetPlayer(playerId);

            bool isOwnPlayer = (playerId == ownPlayerId);

            // Equipped weapons and accessories are converted into the form the view factory takes.
            // The list order follows the equip lists.
            var wpns = member.TArenaTeamMemberHeroEquipWeapons.Select(eqwpn => eqwpn.ToTWeapon()).ToList();
            var accs = member.TArenaTeamMemberHeroEquipAccessories.Select(eqacc => eqacc.ToTAccessory()).ToList();

            var characterCoroutine = battleSetup.CreateCharacterView(parameter, wpns, accs, isOwnPlayer);
            yield return characterCoroutine;
            var charView = (Realize.Battle.View.Character)characterCoroutine.Current;
            // The active-skill cut-in plays by the rarity of the first equipped weapon.
            var firstWeapon = member.TArenaTeamMemberHeroEquipWeapons.Select(w => SingletonMonoBehaviour<MasterDataCache>.Instance.Get<MWeapons>(w.MWeaponId)).FirstOrDefault();
            if (firstWeapon != null) charView.currentWeaponRarity = firstWeapon.MRareId;

            LogBuffer.ClockLog("AddCharacter load paramter");
            UpdateLoadingProgress(progressStep, 0.25f);



            // One element per weapon, in equip order, alongside the skill arrays built above.
            var wpnElems = GetWeaponElements(member);
            battle.EntryCharacter(charView, wpnElems, weaponSkills.ToArray(), weaponLevels.ToArray(), passiveSkills.ToArray(), modelPlayer, objId);

            charView.Init();

            charView.enableAttackFlash = false;
            charView.deadEffectType = Effect.BattleEffectType.ArenaHeroDeadEffect;
            charView.emitDeadEffectOnDeadStart = true;

            // Every character loads the arena AI tree, but only NPC players have AI control
            // switched on when play starts.
            yield return charView.btAiControl.LoadAI(arenaAITreeAssetName);

            if (member.isNpcPlayer)
            {
                battle.onPlayStart.AddListener(charView.btAiControl.EnableAIControl);
                LogBuffer.ClockLog("AddCharacter load AI");
            }


            // プレイ開始イベントによるStart。
            // （内部のUpdateが始まるので、表示オブジェキトを再配置しておくタイミング。）
            // メインからロードする関係で、先にPlayStartを登録しておく必要がある（AddListenerの最後に割り込ませる必要がある）。
            // また、生成時にモデルを参照する必要がある関係で、配置開始地点は、ここで設定する。
            LogBuffer.ClockLog("AddPlayer view playerId=" + playerId);
            var pd = new SpawnPlayerData();
            var tmhero = member.TArenaTeamMemberHero;
            pd.view = charView;
            // A level counts only when its IsActiveSkill flag is true. For example, if slot 2 has
            // level 5 but its flag is false or missing, slot 2 is 0.
            pd.activeSkillLevels = new int[] {
                tmhero.IsActiveSkill_1 ?? false ? tmhero.ActiveSkillLevel_1 ?? 0 : 0,
                tmhero.IsActiveSkill_2 ?? false ? tmhero.ActiveSkillLevel_2 ?? 0 : 0,
                tmhero.IsActiveSkill_3 ?? false ? tmhero.ActiveSkillLevel_3 ?? 0 : 0,
            };
            // Unlike weaponSkills, these lists keep 0 for empty slots and are given to
            // SkillHudControl.
            pd.weaponSkillIds = member.TArenaTeamMemberHeroEquipWeapons.Select(w => w.MWeaponActiveSkillId ?? 0).ToList();
            pd.weaponSkillLevels = member.TArenaTeamMemberHeroEquipWeapons.Select(w => w.ActiveSkillLevel ?? 0).ToList();
            playerViews.Add(pd);

            // Character loading runs alongside the stage load, so the spawn point can only be
            // taken once the map has been set.
            yield return new WaitUntil(() => battleSetup.currMap != null);    // 地図が読み込まれるまで待機

            SetLocalPlayerInitialAlignment(modelPlayer);

            UpdateLoadingProgress(progressStep, 0.25f);

        }

        /// <summary>
        /// Moves the model and the view to the same spawn point so they start in the same place. It
        /// is called for every player, not just the local one.
        /// </summary>
        void SetLocalPlayerInitialAlignment(Player modelPlayer) {
            var alignment = battleSetup.currMap.spawn.GetSpwanPoint(battle.model, modelPlayer.ownCharacter);
            modelPlayer.ownCharacter.Warp(alignment);
            modelPlayer.ownCharacter.view.move.Warp(alignment);
        }



        static ushort[] GetWeaponElements(TArenaTeamMember member) {
            return member.TArenaTeamMemberHeroEquipWeapons.Select(w => {
                // Element ids come from the weapon master data. A weapon with no master entry
                // falls back to element 1.
                return SingletonMonoBehaviour<MasterDataCache>.Instance.Get<MWeapons>(w.MWeaponId);
            }).Select(wm=>(ushort)(wm == null ? 1 : wm.MElementId)).ToArray();
        }

        public override void OnJoinedRoom()
        {
            connected = true;
            // Announces the local player id to every client in the room before the actor data is
            // refreshed.
            battle.RaiseEvent(BattleCode.PlayerId, ownPlayerId, ReceiverGroup.All);
            battle.UpdateActorData();
            // If loading has already finished, joining the room is what starts the battle.
            TryGameStart();
        }

        void TryGameStart()
        {
            // Does nothing until both the room join and the loading are done. The second of the
            // two to finish triggers the start.
            if (connected && setuped)
            {
                // ゲームが始まる時間を同期
                Debug.Log("Send GamePrepared");

                // Reports 100% just before the start, because UpdateLoadingProgress never goes
                // past 0.99.
                EndLoadingProgress();

                battle.GameStart();

            }
        }

        // カスタマイズ認証のレスポンスに使うので適当に定義
        void OnCustomAuthenticationResponse()
        {
        }

        //===============================================================================================================
        // Main
        //===============================================================================================================

        void UpdateLoadingProgress(float progress, float scale = 1f)
        {
            currentProgress += progress * scale;
            // Keeps the value below 1 during loading. For example, 0.95 plus 0.09 is held at 0.99.
            currentProgress = Mathf.Min(currentProgress, 0.99f);
            // Progress is only sent once the room has been joined. Steps done before that still
            // add to the total, which goes out with the next update.
            if (connect.joined)
            {
                battle.UpdateLoadingProgress(currentProgress, ownPlayerId);
            }
        }

        void EndLoadingProgress()
        {
            battle.UpdateLoadingProgress(1f, ownPlayerId);
            Debug.Log("finish!");
        }


        /// <summary>
        /// Handles Photon events that are active while this component is enabled.
        /// </summary>
        void EventCallback(byte eventCode, object content, int senderId)
        {
            switch ((BattleCode)eventCode)
            {
                case BattleCode.LoadingProgress:
                    // Unpacks the sender's progress and stores it on that player's member. An
                    // unknown player id is ignored.
                    SendProgress progress = Register.Unpack<SendProgress>((byte[])content);
                    var p = battle.model.GetPlayer(progress.id);
                    if (p != null) {
                        p.member.progress = progress.progress;
                    }
                    break;

                case BattleCode.GameStart:
                    // ゲームが始まる時間を同期 by progressUIを消す
                    if (SingletonMonoBehaviour<BattleUI>.Instance.loadingProgression != null)
                        SingletonMonoBehaviour<BattleUI>.Instance.loadingProgression.Hide();
                    break;
            }
        }

        public override void OnPhotonPlayerConnected(PhotonPlayer newPlayer)
        {
            battle.UpdateActorData();
        }


        //プレイヤープロパティ変更通知(全員)
        public override void OnPhotonPlayerPropertiesChanged(object[] playerAndUpdatedProps)
        {
            // データ更新
            battle.UpdateActorData();
        }

        //他プレイヤー退出通知(ローカルのPUNオブジェクト破棄前)（全員）
        public override void OnPhotonPlayerDisconnected(PhotonPlayer otherPlayer)
        {
            battle.UpdateActorData();
        }

        void OnEnable()
        {
            // Subscribes while enabled and unsubscribes in OnDisable, so the handler is never
            // registered twice.
            PhotonNetwork.OnEventCall += EventCallback;
        }

        void OnDisable()
        {
            if (PhotonNetwork.OnEventCall != null)
            {
                PhotonNetwork.OnEventCall -= EventCallback;
            }
        }

        /// <summary>
        /// Skill information for one spawned character: the hero's three active skill levels and
        /// one weapon skill id and level per equipped weapon.
        /// </summary>
        class SpawnPlayerData {
            public Realize.Battle.View.Character view;
            public int[] activeSkillLevels;
            public List<int> weaponSkillIds;
            public List<int> weaponSkillLevels;
        }

        /// <summary>
        /// Clears the log buffer and resets loader statistics, and returns the start time that
        /// EndLoadingTimeDiagnosis uses to log the elapsed time.
        /// </summary>
        static float StartLoadingTimeDiagnosis() {
            float startTime = Time.realtimeSinceStartup;
            LogBuffer.Clear();
            LogBuffer.ClockLog("### ArenaBattleSetup " + startTime + " ###");
            ABLoader.instance.ResetStatistics();

            return startTime;
        }

        static IEnumerator EndLoadingTimeDiagnosis(float startTime) {
            float endTime = Time.realtimeSinceStartup;

            LogBuffer.ClockLog("### ArenaBattleSetup: elapsed time " + (endTime - startTime) + " ###");
            
            if (speedTestMode) {
                ABLoader.instance.LogStatistics();
                yield return LogBuffer.Dump();
            }
        }

        /// <summary>
        /// Shows the common connection error dialog. Confirming it moves to the title scene.
        /// </summary>
        public static void ClientNetowrkError() {
            Debug.LogError("ClientNetworkError!");
            SingletonMonoBehaviour<Assets.UI.Dialog.DialogControler>.Instance.OpenDialog(
                Assets.Game.Common.ErrorSettings.ERROR_TITLE,
                Assets.Game.Common.ErrorSettings.COMMON_CONNECTION_ERROR_MESSAGE,
                null,
                (object obj) => {
                    SingletonMonoBehaviour<Assets.UI.MoveScene.ChangeNextScene>.Instance.ChangeNext(Assets.Game.Common.ErrorSettings.GO_TO_TITLE_SCENE);
                },
                null
            );
        }
    }
}
