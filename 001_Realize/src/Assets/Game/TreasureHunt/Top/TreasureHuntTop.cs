/*
 * Drives the treasure hunt top screen as a state machine over five panels: area, spot, party,
 * formation and helper. Setup waits for the data holder and each panel singleton, fetches hunt
 * info from the server, builds the panels from the cached team and log lists, and wires their
 * callbacks to the handlers here. Each handler runs a coroutine that may call the hunt API. It
 * then either moves to a new state through UpdateState, which shows only the panels whose bits are
 * set, or changes to the result, log or top scene. The data holder carries the chosen team id,
 * spot id and return responses for later scenes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.API.User;
using Assets.Game.TreasureHunt.Common.Data;
using Assets.Game.TreasureHunt.Common.Formation;
using Assets.Game.TreasureHunt.Common.Helper;
using Assets.Game.TreasureHunt.Top.Area;
using Assets.Game.TreasureHunt.Top.Party;
using Assets.Game.TreasureHunt.Top.Spot;
using Assets.UI.Anim;
using Assets.UI.Button;
using Assets.UI.Dialog;
using Assets.UI.LoadAsset;
using Assets.UI.MoveScene;
using Realize.Api.Models.Enums;
using Realize.Net.Api;
using Realize.Net.Master;
using Realize.Net.Model;
using UnityEngine;

namespace Assets.Game.TreasureHunt.Top
{

	/// <summary>
	/// トレジャーハント・トップシーンの状態制御
	/// </summary>
	public class TreasureHuntTop : SceneControlerBase
	{
		/// <summary>
		/// Tween that PlayStartSign plays and waits on before the scene is changed after a
		/// successful start.
		/// </summary>
		[SerializeField] private UILeanTweenPlayer startSign;
		/// <summary>
		/// Tween that PlayEndSign plays before moving to the result scene after a return or an
		/// immediate return.
		/// </summary>
		[SerializeField] private UILeanTweenPlayer endSign;

		/// <summary>
		/// 状態
		/// </summary>
		enum State
		{
			/// <summary>
			/// Each value maps to one bit in UpdateStateInfo, and Helper also keeps the Party panel
			/// shown.
			/// </summary>
			Area,
			Spot,
			Party,
			Formation,
			Helper,
		}

		/// <summary>
		/// 現在の状態と、ひとつ前の状態の記録
		/// </summary>
		TreasureHuntTop.State state;
		/// <summary>
		/// UpdateState sets this to the state being left, so ExcuteDisideFormation can go back to
		/// the Area or Party screen that opened the formation window.
		/// </summary>
		TreasureHuntTop.State beforeState;

		// キャッシュ
		TreasureHuntData dataMan;
		TreasureHuntArea areaMan;
		TreasureHuntSpot spotMan;
		TreasureHuntParty partyMan;
		TreasureHuntFormation formationMan;
		TreasureHuntHelper helperMan;

		public override IEnumerator SetupSceneUnique ()
		{
			// ステートを管理するスクリプト
			state = State.Area;

			// データは保存しているオブジェクトから参照するのでその初期化完了待ち
			// 初期化順によるnullを避けるための処理
			while (dataMan == null) {
				// Polls once per frame until the singleton exists, and the loops run one after
				// another, so setup does not go on until all six are present.
				dataMan = TreasureHuntData.Instance;
				yield return null;
			}
			while (areaMan == null) {
				areaMan = TreasureHuntArea.Instance;
				yield return null;
			}
			while (spotMan == null) {
				spotMan = TreasureHuntSpot.Instance;
				yield return null;
			}
			while (partyMan == null) {
				partyMan = TreasureHuntParty.Instance;
				yield return null;
			}
			while (formationMan == null) {
				formationMan = TreasureHuntFormation.Instance;
				yield return null;
			}
			while (helperMan == null) {
				helperMan = TreasureHuntHelper.Instance;
				yield return null;
			}

			// ------------
			// データの取得
			// ------------
			// 部隊データ・出撃エリア情報の取得
			yield return dataMan.GetApiTreasureHuntInfo();

			// ユーザの部隊データ更新
			dataMan.UpdateApiUserTTreasureHuntTeams();

			// 部隊ログ情報の作成
			dataMan.SetupLogGroup();

			// These lists are passed by ref to both the area and party panels, so both start from
			// the same fetched team and log data.
			List<TTreasureHuntTeam> tTreasureHuntTeams = dataMan.GetTTreasureHuntTeams;
			List<TTreasureHuntLogGroup> tTreasureHuntLogGroups = dataMan.GetTTreasureHuntLogGroups;

			// ------------
			// UI初期化
			// ------------

			// ------
			// エリア
			// ------
			yield return areaMan.Setup();

			// 出撃エリアパネルの生成
			TreasureHuntAreaData areaManData = new TreasureHuntAreaData() {
				tTreasureHuntClearStates = dataMan.GetTTreasureHuntClearStates,
				clearMQuestIds = dataMan.GetTClearMQuestIds
			};

			// Panel building has to come after GetApiTreasureHuntInfo, because the clear states
			// and cleared quest ids come from that response.
			areaMan.SetupAreaPanel(ref areaManData);
			// 部隊パネルの初期化
			areaMan.SetupTeamPanel(ref tTreasureHuntTeams, ref tTreasureHuntLogGroups);

			// リストのタップ情報
			areaMan.OnClickTeamPanelFormation = OnClickTeamPanelFormation;
			areaMan.OnClickTeamPanelAchieve = OnClickTeamPanelAchieve;
			areaMan.OnClickTeamPanelReturn = OnClickTeamPanelReturn;
			areaMan.OnClickTeamPanelLog = OnClickTeamPanelLog;
			areaMan.OnClickAreaPanel = OnClickAreaPanel;

			// --------
			// スポット
			// --------
			yield return spotMan.Setup();
			spotMan.OnClickPanelCallback = OnClickSpotPanel;
			spotMan.OnClickBackButtonCallback = OnClickSpotBack;

			// ---------
			// パーティー
			// ---------
			yield return partyMan.Setup();
			// パーティーデータの作成
			partyMan.SetupTreasureHuntPartyData(ref tTreasureHuntTeams, ref tTreasureHuntLogGroups);
			// パーティーの情報
			partyMan.OnClickFormation = OnClickPartyFormation;
			partyMan.OnClickHelper = OnClickPartyHelper;
			partyMan.OnClickStart = OnClickPartyStart;
			partyMan.OnClickBack = OnClickPartyBack;

			// ----------
			// 部隊編成
			// ----------
			yield return formationMan.Setup();
			formationMan.OnClickDisideCallback = OnClickDisideFormation;

			// ------
			// ヘルパー
			// ------
			helperMan.CreatePanel(dataMan.GetTPublicInfos);
			helperMan.OnClickCloseCallback = OnClickCancelHelper;
			helperMan.OnClickPanelCallback = OnClickDisideHelper;

			// After this call both state and beforeState are Area, because state was already Area,
			// and only the area panel is shown.
			UpdateState(State.Area);

			yield return null;
		}

		public override IEnumerator EndSceneUnique ()
		{
			yield return null;
		}

		/// <summary>
		/// ステートを更新
		/// </summary>
		void UpdateState(State next)
		{
			// The old state is recorded first so the formation flow can return to the screen it
			// came from.
			beforeState = state;
			state = next;
			UpdateStateInfo(next);
		}

		/// <summary>
		/// ステートに応じた情報の更新
		/// </summary>
		/// <param name="next">Next.</param>
		void UpdateStateInfo(State next)
		{
			// One bit per panel, in the same index order as the list in UpdateInfoActiveSelf.
			const int Area = 1 << 0;
			const int Spot = 1 << 1;
			const int Party = 1 << 2;
			const int Formation = 1 << 3;
			const int Helper = 1 << 4;

			int flg = 0;

			switch (next) {
			case State.Area:
				flg +=  Area;
				UpdateInfoActiveSelf(flg);
				break;
			case State.Spot:
				flg +=  Spot;
				UpdateInfoActiveSelf(flg);
				// 情報の更新
				spotMan.Open();
				break;
			case State.Party:
				flg += Party;
				UpdateInfoActiveSelf(flg);
				// 情報の更新
				partyMan.Open();
				break;
			case State.Formation:
				flg += Formation;
				UpdateInfoActiveSelf(flg);
				formationMan.OpenWiondow();
				break;
			case State.Helper:
				// Helper sets 4 + 16 = 20, so the party panel stays active under the helper window
				// while area, spot and formation are hidden.
				flg += (Party + Helper);
				UpdateInfoActiveSelf(flg);
				helperMan.Open();
				break;
			default:
				// Throws for any value not in the enum.
				throw new ArgumentOutOfRangeException("next", next, null);
			}
		}

		/// <summary>
		/// 各情報:アクティブ自らの更新
		/// </summary>
		void UpdateInfoActiveSelf(int flg)
		{
			// Order must match the bit constants: index 0 is bit Area, index 4 is bit Helper.
			List<GameObject> allInfo = new List<GameObject> () {
				areaMan.gameObject,// Area
				spotMan.gameObject,// Spot
				partyMan.gameObject,// Party
				formationMan.gameObject,// Formation
				helperMan.gameObject,// Helper
			};

			for (int i = 0; i < allInfo.Count; i++) {
				// Bit i decides panel i. With flg 20, indices 2 (party) and 4 (helper) are active
				// and the rest are inactive, and SetActive is only called where the state changes.
				bool next = (((1 << i) &flg) != 0);
				if (allInfo [i].activeSelf != next) {
					allInfo [i].SetActive (next);
				}
			}
		}

		void OnClickTeamPanelFormation(object obj)
		{
			// The area panel passes a zero-based team index here, not a team id.
			int index = (int)obj;
			StartCoroutine(ExcuteOpenFormation(index));
		}

		IEnumerator ExcuteOpenFormation(int index)
		{
			// 選択部隊のチームデータをキャッシュ
			// チーム番号についてだが、TTreasureHuntTeamのTeamNoは1,2,3になっている
			// ゲームの仕様としてインデックスに1を足してチーム番号とする
			int teamNo = index + 1;

			List<TTreasureHuntTeam> teams = dataMan.GetTTreasureHuntTeams;
			// 部隊番号を教える
			formationMan.SetTeamNo = teamNo;
			// Icons for the teams are set up before the footer and header close and the state
			// switches to Formation.
			yield return formationMan.SetupIcon(teams);
			// フッター非表示
			var footer = Assets.Game.Common.Footer.FooterSceneController.Instance;
			if (footer != null) {
				yield return footer.Close();
			}
			// ヘッダー非表示
			var header = Assets.Game.Common.Header.HeaderSceneController.Instance;
			if (header != null) {
				yield return header.Close();
			}

			// Entering Formation from Area or Party records that screen as beforeState.
			UpdateState(State.Formation);
		}

		void OnClickTeamPanelAchieve(object obj)
		{
			// Here the panel passes a team id, which is also handed to the shop dialog along with
			// StartImmediateReturn as its callback.
			int teamId = (int) obj;
			int jewelNum = GetRequiredJewelToAchieve(teamId);
			DialogControler.Instance.OpenShopDialog(11, jewelNum, teamId, StartImmediateReturn, null);
		}

		int GetRequiredJewelToAchieve(int? teamId)
		{
			TTreasureHuntTeam team = ApiUser.Instance.GetTTreasureHuntTeams().FirstOrDefault(t => t.Id == teamId);
			// A hunt with no return time gives DateTime.MinValue, which GetRemainingTime turns
			// into zero, so the minimum charge applies.
			DateTime returnTime = team.TTreasureHuntings.Find (x => x.TTreasureHuntTeamId == team.Id).ReturnTime.GetValueOrDefault();
			int remainingTime = GetRemainingTime(returnTime) / 60;
			// GameparameterByTreasureHunt
			float blockMinutes = MasterDataCache.Instance.GetMGameParameterValue (GameParameterType.TreasureHuntImmediateMinute);
			float jewelsPerBlock = MasterDataCache.Instance.GetMGameParameterValue (GameParameterType.TreasureHuntImmediateJewelNum);
			// The cost is whole blocks of remaining minutes times jewels per block, and never less
			// than one block's price. For example, with 30-minute blocks at 5 jewels, 125 minutes
			// left gives 125/30 = 4.16, cut to 4, so 20 jewels. With 10 minutes left the count is
			// 0 blocks, which is raised to 5 jewels.
			int jewel = (int)Mathf.Max (jewelsPerBlock, ((int)(remainingTime / blockMinutes) * jewelsPerBlock));
			return jewel;
		}

		/// <summary>
		/// Returns the seconds from server time until returnTime, or 0 once that time has passed.
		/// </summary>
		int GetRemainingTime(DateTime returnTime)
		{
			int remainingTime = 0;
			var nowTime = ApiClient.ServerTime;
			if (returnTime > nowTime) {
				remainingTime = (int)(returnTime - nowTime).TotalSeconds;
			}
			return remainingTime;
		}

		void StartImmediateReturn(object obj)
		{
			StartCoroutine(ExcuteImmediateReturn(obj));
		}

		IEnumerator ExcuteImmediateReturn(object obj)
		{
			// The argument is treated as a team id and mapped to the team number the API expects.
			int teamId = (int) obj;
			int? teamNo = dataMan.GetTeamNo(teamId);
			var api = TreasureHuntApi.TreasureHuntExecImmediateReturn(new TreasureHuntExecImmediateReturnRequest() {
				TeamNo = teamNo
			});
			yield return api.WaitForDone();
			// On an API error nothing is cached and the scene stays as it is.
			if (api.IsError) {
				yield break;
			}
			// The team id and response are kept in the data holder for the result scene to read.
			dataMan.teamId = teamId;
			dataMan.responseImmediateReturn = api.response;
			// ユーザデータ更新
			int? manaJewel = api.response.NowManaJewel;
			ApiUser.Instance.SetManaJewel(manaJewel);

			// 演出
			yield return StartCoroutine (PlayEndSign ());
			// リザルト
			ChangeNextScene.Instance.ChangeNext("TreasureHuntResult", false, FADE_TYPE.Default, FADE_TYPE.Default);
		}

		void OnClickTeamPanelReturn(object obj)
		{
			int teamId = (int) obj;
			StartCoroutine(ExcuteTeamPanelReturn(teamId));
		}

		IEnumerator ExcuteTeamPanelReturn(int teamId)
		{
			dataMan.teamId = teamId;
			int? teamNo = dataMan.GetTeamNo(teamId);
			// This stops before the sign and the result scene when the return call fails, which
			// leaves responseReturn unset.
			dataMan.responseReturn = null;
			yield return TreasureHunReturn(teamNo);
			if (dataMan.responseReturn == null) {
				yield break;
			}
			yield return PlayEndSign();
			ChangeNextScene.Instance.ChangeNext("TreasureHuntResult", false, FADE_TYPE.Default, FADE_TYPE.Default);
		}

		void OnClickTeamPanelLog(object obj)
		{
			int teamId = (int) obj;
			// The log scene reads the team id from the data holder.
			dataMan.teamId = teamId;
			ChangeNextScene.Instance.ChangeNext("TreasureHuntLog", false, FADE_TYPE.Default, FADE_TYPE.Default);
		}

		void OnClickAreaPanel(object obj)
		{
			int mAreaId = (int) obj;
			StartCoroutine(ExcuteStartTreasureHuntSpot(mAreaId));
		}

		IEnumerator ExcuteStartTreasureHuntSpot(int mAreaId)
		{
			// トレジャーハント情報の更新
			List<TTreasureHuntTeam> teams = dataMan.GetTTreasureHuntTeams;
			// Spot panels are refreshed for the chosen area before the state change opens them.
			spotMan.UpdateSpotPanel(mAreaId, ref teams);
			yield return null;
			// スポット画面へステートを移す
			UpdateState(State.Spot);
			yield return null;
		}

		void OnClickSpotPanel(object obj)
		{
			StartCoroutine(ExcuteOnClickSpotPanel(obj));
		}

		IEnumerator ExcuteOnClickSpotPanel(object obj)
		{
			var data = obj as SpotPanelReturnData;
			if (data == null) {
				yield break;
			}

			// 誤った多重クリックが出来ないようにロックをかける
			UIButtonController.Instance.SetLockedButton = true;

			// スポットIDキャッシュ
			int id = data.spotId;
			// isSeach decides below whether to go to the log scene for this team or on to party
			// selection.
			bool isSeach = data.isSeach;

			// 次画面用にキャッシュ
			dataMan.spotId = id;

			// スポット左右閉じ
			yield return spotMan.CloseLeft ();

			// 多重クリック防止ロックを解除
			UIButtonController.Instance.SetLockedButton = false;

			// お宝発見の場合はログに飛ばす
			if (isSeach) {
				// 次シーンにデータを渡す
				dataMan.teamId = data.teamId;
				ChangeNextScene.Instance.ChangeNext("TreasureHuntLog", false, FADE_TYPE.Default, FADE_TYPE.Default);
			} else {
				// 部隊編成
				UpdateState(State.Party);
			}
		}

		void OnClickSpotBack()
		{
			StartCoroutine(ExcuteOnClickSpotBack());
		}

		IEnumerator ExcuteOnClickSpotBack()
		{
			// 誤った多重クリックが出来ないようにロックをかける
			UIButtonController.Instance.SetLockedButton = true;

			// スポット左右閉じ
			yield return spotMan.CloseRight ();

			// 階層を戻る
			UpdateState(State.Area);

			// 多重クリック防止ロックを解除
			UIButtonController.Instance.SetLockedButton = false;
		}

		void OnClickPartyFormation(object obj)
		{
			// The party screen passes the same zero-based team index that the area panel uses.
			int index = (int)obj;
			StartCoroutine(ExcutePartyFormation(index));
		}

		IEnumerator ExcutePartyFormation(int index)
		{
			// パーティーを閉じて次へ
			partyMan.Close();
			yield return null;
			// Waits while the party panel reports IsClose before opening formation, so Party stays
			// the recorded state to return to.
			while (partyMan.IsClose)
			{
				yield return null;
			}
			yield return ExcuteOpenFormation(index);
		}

		void OnClickPartyHelper(object obj)
		{
			// Switching to Helper keeps the party panel shown underneath.
			UpdateState(State.Helper);
		}

		void OnClickDisideHelper(object obj)
		{
			int index = (int)obj;
			// The index points into the same public info list that the helper panels were built
			// from in setup.
			var nextHelpet = dataMan.GetTPublicInfos[index];
			partyMan.UpdateHelper(nextHelpet);
			// 画像を更新
			StartCoroutine(partyMan.UpdateHelperIcon(partyMan.GetTeamIndex));
			// The icon update and the closing run as separate coroutines, so the window may close
			// before the icon finishes.
			StartCoroutine(ExcuteCloseHelper());
		}

		void OnClickCancelHelper()
		{
			StartCoroutine(ExcuteCloseHelper());
		}

		IEnumerator ExcuteCloseHelper()
		{
			helperMan.Close();
			yield return null;
			if (helperMan.IsCloseWindow)
			{
				yield return null;
			}
			// Going back to Party drops the helper bit and reopens the party panel through
			// partyMan.Open.
			UpdateState(State.Party);
		}

		void OnClickPartyStart(object obj)
		{
			var data = obj as TreasureHuntPartyStartData;
			if (data == null)
			{
				return;
			}
			int? teamId = data.teamId;
			// The party screen passes a team id, mapped here to the team number that the start API
			// takes.
			int? teamNo = dataMan.GetTeamNo(teamId);

			// If there is no team with this number, or the team has no heroes, a dialog is shown
			// and the API is not called.
			if (!CheckTeamMenberNum(teamNo))
			{
				DialogControler.Instance.OpenDialog(22, null, null);
				return;
			}

			// spotId was cached when a spot panel was clicked.
			int? spotId = dataMan.spotId;
			string publicId = data.publicId;
			StartCoroutine(ExcuteTreasureHuntStart(spotId, teamNo, publicId));
		}

		void OnClickPartyBack()
		{
			StartCoroutine(ExcuteCloseParty());
		}

		IEnumerator ExcuteCloseParty()
		{
			partyMan.Close();
			yield return null;
			while (partyMan.IsClose)
			{
				yield return null;
			}
			// Backing out of the party screen returns to the spot screen.
			UpdateState(State.Spot);
		}

		IEnumerator ExcuteTreasureHuntStart(int? spotId, int? teamNo, string publicId)
		{
			var api = TreasureHuntApi.TreasureHuntExecStart(new TreasureHuntExecStartRequest() {
				MTreasureHuntAreaSpotId = spotId,
				TeamNo = teamNo,
				PublicId = publicId,
			});
			yield return api.WaitForDone();
			if (api.IsError)
			{
				yield break;
			}

			yield return StartCoroutine (PlayStartSign ());
			// After a successful start, the TreasureHuntTop scene is loaded again instead of a
			// result scene.
			ChangeNextScene.Instance.ChangeNext("TreasureHuntTop", false, FADE_TYPE.Default, FADE_TYPE.Default);
		}

		bool CheckTeamMenberNum(int? teamNo)
		{
			TTreasureHuntTeam team = 
				dataMan
				.GetTTreasureHuntTeams
				.Find(x => x.TeamNo == teamNo);
			// A team number with no matching team counts as not ready, as does a team with zero
			// heroes.
			if (team == null)
			{
				return false;
			}
			List<int?> tHeroIds = team.TTreasureHuntTeamHeros.Select(x => x.THeroId).ToList();
			if (tHeroIds.Count == 0)
			{
				return false;
			}
			return true;
		}

		IEnumerator TreasureHunReturn(int? teamNo)
		{
			// 部隊を帰還させる
			var api = TreasureHuntApi.TreasureHuntExecReturn(new TreasureHuntExecReturnRequest () {
				TeamNo = teamNo
			});
			yield return api.WaitForDone ();
			if (api.IsError) {
				yield break;
			}

			// データを保存しておく
			dataMan.responseReturn = api.response;
		}

		IEnumerator PlayStartSign()
		{
			// Plays the tween, polls IsTweening once per frame until it ends, then stops it.
			startSign.Play ();
			while (startSign.IsTweening()) yield return null;
			startSign.Stop ();
		}

		IEnumerator PlayEndSign()
		{
			endSign.Play ();
			while (endSign.IsTweening()) yield return null;
			endSign.Stop ();
		}

		/// <summary>
		/// 決定
		/// </summary>
		void OnClickDisideFormation(object obj)
		{
			int teamNo = (int)obj;
			// The hero ids come from the current selection in the formation window.
			List<int?> tHeroIds = formationMan.GetHeroIds;
			StartCoroutine(ExcuteDisideFormation(teamNo, tHeroIds));
		}


		IEnumerator ExcuteDisideFormation(int? teamNo, List<int?> tHeroIds)
		{
			// A null or empty selection skips the API call and leaves the stored team unchanged,
			// but the window still closes.
			if (tHeroIds != null && tHeroIds.Count != 0)
			{
				// 編成部隊の場合は部隊を編成する 
				yield return ExcuteTeamOrganization(teamNo, tHeroIds);
			}

			// モデルを削除
			formationMan.ClearFormationModel();

			// 保存してるデータを要素とした各UIを更新する

			// パネルチームの情報更新
			// パーティーチームの情報更新

			List<TTreasureHuntTeam> teams = dataMan.GetTTreasureHuntTeams; 
			// Every team is refreshed, not only the edited one, because the update can remove
			// heroes from other teams. Index i is used as the panel index.
			for (int i = 0; i < teams.Count; i++) {
				TTreasureHuntTeam team = teams[i];
				// トレジャーハント：> エリアのUI変更
				areaMan.UpdatePanelMembers(i, ref team);
				// トレジャーハント：> 部隊編成のUI変更
				partyMan.UpdateMemberData(i, ref team);
				partyMan.UpdateInfo(i);
			}

			// ローディング中の場合は、1フレーム待機
			if (LoadSceneAsset.Instance.IsLoading()) {
				yield return null;
			}
			// ウィンドウを閉じる
			formationMan.CloseWiondow ();

			yield return null;
			// Waits while the window reports IsCloseWindow before changing state.
			while (formationMan.IsCloseWindow) {
				yield return null;
			}
			// 次のステートへ
			UpdateState (beforeState);
			// フッター再表示
			var footer = Assets.Game.Common.Footer.FooterSceneController.Instance;
			// The footer and header were closed in ExcuteOpenFormation and are reopened here after
			// the state change.
			if (footer != null) {
				yield return footer.Open();
			}
			// ヘッダー再表示
			var header = Assets.Game.Common.Header.HeaderSceneController.Instance;
			if (header != null) {
				yield return header.Open();
			}
		}

		IEnumerator ExcuteTeamOrganization(
			int? teamNo,
			List<int?> tHeroIds
		) {
			// apiを叩くモデル
			var api = TreasureHuntApi.TreasureHuntTeamOrganization(new TreasureHuntTeamOrganizationRequest() {
				TeamNo = teamNo,
				THeroIds = tHeroIds
			});
			yield return api.WaitForDone();
			// On an API error the cached teams are not touched, and the caller still goes on to
			// close the window.
			if (api.IsError) {
				yield break;
			}
			// データの保存更新
			UpdateTreasureHuntFormation(api.response.TTreasureHuntTeam);
		}

		void UpdateTreasureHuntFormation(TTreasureHuntTeam tTreasureHuntTeam)
		{
			// 記録フラグ
			bool isUpdate = false;

			// 記録済みのデータ
			List<TTreasureHuntTeam> oldTeams = dataMan.GetTTreasureHuntTeams;
			// Hero ids of the updated team, used to remove those heroes from every other team.
			List<int?> tHeroIds = tTreasureHuntTeam.TTreasureHuntTeamHeros.Select(x => x.THeroId).ToList();
			// 自らのデータを開け、
			// 取得しているものと比較しつつデータ更新
			foreach (var team in oldTeams) {
				// チーム番号が一致していれば
				if (team.TeamNo == tTreasureHuntTeam.TeamNo) {
					// 要素を書き換え
					team.TTreasureHuntTeamHeros = tTreasureHuntTeam.TTreasureHuntTeamHeros;
					// Marks that a cached team with this number was found.
					isUpdate = true;
				} else if (team.TTreasureHuntTeamHeros != null){
					// TTreasureHuntTeamの複数箇所に同じキャラがいる事はありえないので
					// 現在のチーム内に、更新チーム名簿に入っているキャラがいれば削除
					List<TTreasureHuntTeamHero> updateTTreasureHuntTeamHeros =
						new List<TTreasureHuntTeamHero>();

					foreach (var tTreasureHuntTeamHero in team.TTreasureHuntTeamHeros) {
						// Keeps a hero only if its id is not in the updated team. For example, if
						// team 1 becomes {5, 7} and team 2 held {7, 9}, team 2 is left with {9}.
						if (tHeroIds.FindIndex(x => x == tTreasureHuntTeamHero.THeroId) < 0) {
							updateTTreasureHuntTeamHeros.Add (tTreasureHuntTeamHero);
						}
					}
					// 残ったメンバーで更新
					team.TTreasureHuntTeamHeros = updateTTreasureHuntTeamHeros;
				}
			}

			// 一致するチームがなければ追加
			if (!isUpdate) {
				// A team number that is not yet cached is added as a new entry.
				oldTeams.Add(tTreasureHuntTeam);
			}

			// 新しいデータの生成
			dataMan.SetTTreasureHuntTeams = oldTeams;
		}

	}

}
