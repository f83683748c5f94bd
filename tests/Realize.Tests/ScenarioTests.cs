using Assets.API.User;
using Assets.Game.Common;
using Assets.Game.Mission;
using Assets.UI.MoveScene;
using Realize.Effect;
using Realize.Net.Master;
using Realize.Net.Model;
using Realize.Scenario;
using Realize.Scenario.Common;
using Realize.Scenario.Data;
using Realize.Scenario.Resource;
using Realize.Start;
using UnityEngine.UI;
using static Realize.Tests.TestSupport;
using ActionParam = Realize.Scenario.Data.ScenarioChapterData.ChapterActionParam;
using Type_ = Realize.Scenario.Data.ScenarioChapterData.ActionType;

namespace Realize.Tests {
	[Collection("Engine")]
	public class ScenarioTests {
		const string Head = "<color=#ffd200>", Foot = "</color>";

		static T S<T>() where T : SingletonMonoBehaviour<T> { return SingletonMonoBehaviour<T>.Instance; }

		// A fresh scene with a balloon prefab, the given messages (ids 1..n) and actions, resources loaded.
		static ScenarioChapterData Scene( string[] messages, params ActionParam[] actions ){
			EngineHost.Reset();
			var m = S<ScenarioSettings>().message;
			m.balloonMoveSeconds = 0.1f;
			m.balloonFadeinSeconds = 0.1f;
			m.textCaptionWaitSeconds = 0f;
			S<ScenarioResourceMessage>().balloonPrefab = new GameObject( "balloon", typeof( RectTransform ) ).AddComponent<ScenarioMessageSet>();
			var chapter = new ScenarioChapterData();
			for( int i = 0; i < messages.Length; i++ ){
				chapter.messageList.Add( new ScenarioChapterData.MessageParam { messageId = i + 1, speaker = "S" + ( i + 1 ), message = messages[i] } );
			}
			chapter.actionList.AddRange( actions );
			return chapter;
		}

		static ActionParam Act( int id, Type_ type, Action<ActionParam> set = null ){
			var a = new ActionParam { actionId = id, actionType = type };
			if( set != null ) set( a );
			return a;
		}

		// Runs a routine on the manager until it ends; returns the game time it took.
		static float Run( IEnumerator routine ){
			bool done = false;
			float start = Time.time;
			S<ScenarioManager>().StartCoroutine( Then( routine, () => done = true ) );
			Assert.True( EngineHost.RunUntil( () => done, 3000 ) );
			return Time.time - start;
		}

		static void Setup( ScenarioChapterData chapter ){
			Run( S<ScenarioResourcesManager>().Load( chapter ) );
			Run( S<ScenarioMessage>().Setup() );
			Run( S<ScenarioEffect>().Setup() );
			Run( S<ScenarioJumpAndSelector>().Setup() );
		}

		static List<ScenarioMessageSet> Balloons(){
			return S<ScenarioResourceMessage>().balloonRoot.GetComponentsInChildren<ScenarioMessageSet>( true ).ToList();
		}

		// The manager shows two messages; the first balloon moves up by the margin, the scroll field grows, clicks advance.
		[Fact]
		public void MessagesShowInBalloonsAndOlderOnesMove(){
			var chapter = Scene( new[] { "Hi", "Yo" }, Act( 1, Type_.Message, a => a.messageId = 1 ), Act( 2, Type_.Message, a => a.messageId = 2 ) );
			var manager = S<ScenarioManager>();
			manager.StartCoroutine( manager.Play( chapter ) );

			Assert.True( EngineHost.RunUntil( () => Balloons().Count == 1 && Balloons()[0].GetMessageText().text == "Hi" ) );
			EngineHost.Run( 3 );
			Assert.Equal( 0, manager.actionIndex );
			manager.OnClickScreen();
			Assert.True( EngineHost.RunUntil( () => Balloons().Count == 2 && Balloons()[1].GetMessageText().text == "Yo" ) );

			var m = S<ScenarioSettings>().message;
			Assert.Equal( m.balloonAddPosition + m.balloonMargin, Balloons()[0].rectT.anchoredPosition );
			Assert.Equal( m.balloonAddPosition, Balloons()[1].rectT.anchoredPosition );
			Assert.Equal( "S2", Balloons()[1].GetSpeakerText().text );
			Assert.Equal( 2 * m.balloonMargin.y, S<ScenarioMessageScroll>().GetComponentInChildren<RectTransform>().sizeDelta.y );

			manager.clickLock.rollBack = true;
			manager.OnClickScreen();
			EngineHost.Run( 3 );
			Assert.True( manager.isPlaying );
			manager.clickLock.rollBack = false;
			manager.OnClickScreen();
			Assert.True( EngineHost.RunUntil( () => !manager.isPlaying, 10 ) );
		}

		// As the program runs them: the scenario scene's builder, the shipped chapter copied to a fresh data folder and
		// played; the player's part taps after each message, closes the reward window and takes the first choice (a jump).
		[Fact]
		public void ShippedChapterPlaysInTheScenarioScene(){
			EngineHost.Reset();
			string saved = EngineHost.DataPath;
			var output = new StringWriter();
			var console = Console.Out;
			try {
				EngineHost.DataPath = Path.Combine( Path.GetTempPath(), "scenario-" + Guid.NewGuid().ToString( "N" ) );
				MasterDb( new MItems { Id = 1, ItemType = 2, IconName = "icon_1" } );
				EngineHost.RegisterScene( ScenarioScene.Name, ScenarioScene.Build );
				ChangeNextScene.Instance.ChangeNext( ScenarioScene.Name );
				ScenarioStart.ChapterId = "1";
				Console.SetOut( output );
				Assert.True( EngineHost.RunUntil( () => { ScenarioStart.Frame(); return output.ToString().Contains( "played to the end" ); }, 3000 ) );
			} finally {
				Console.SetOut( console );
				EngineHost.DataPath = saved;
			}
			string player = Head + "プレイヤー" + Foot;
			Assert.Equal( new[] {
				"message: 案内人: ようこそ、" + player + "さん。",
				"reward: rewardItemWindow(Clone) 初回クリア報酬 / ×1 / 初回クリア報酬を獲得しました。",
				"message: 案内人: <b>初回</b><i>報酬</i>をどうぞ。",
				"choice: 出発する (jump 9)",
				"message: 案内人: では" + player + "、出発しましょう。",
			}, output.ToString().Split( '\n' ).Where( l => l.StartsWith( "message:" ) || l.StartsWith( "reward:" ) || l.StartsWith( "choice:" ) ) );
			Assert.Equal( 0f, S<ScenarioResourceEffect>().fadeImage.color.a );
		}

		// Typing keeps an open rich-text tag closed at every step, a tag right after a closing tag too; the callback waits for a skip.
		[Fact]
		public void TypewriterKeepsTagsClosedAndWaitsForSkip(){
			Setup( Scene( new[] { "a<b>bc</b><i>d</i>e" } ) );
			bool? result = null;
			var seen = new List<string>();
			S<ScenarioMessage>().StartCoroutine( S<ScenarioMessage>().ExecuteDispMessage( 1, r => result = r ) );
			EngineHost.RunUntil( () => {
				string t = Balloons()[0].GetMessageText().text;
				if( seen.Count == 0 || seen[seen.Count - 1] != t ) seen.Add( t );
				return t == "a<b>bc</b><i>d</i>e";
			} );
			Assert.Equal( new[] { "", "a<b></b>", "a<b>b</b>", "a<b>bc</b><i></i>", "a<b>bc</b><i>d</i>", "a<b>bc</b><i>d</i>e" }, seen );
			EngineHost.Run( 5 );
			Assert.Null( result );
			S<ScenarioMessage>().SkipAction();
			EngineHost.Step();
			Assert.True( result );
		}

		// A skip while typing shows the whole text at once; it does not also end the wait that follows.
		[Fact]
		public void SkipWhileTypingShowsAll(){
			Setup( Scene( new[] { "0123456789abcdefghij" } ) );
			bool? result = null;
			S<ScenarioMessage>().StartCoroutine( S<ScenarioMessage>().ExecuteDispMessage( 1, r => result = r ) );
			Text text = null;
			EngineHost.RunUntil( () => ( text = Balloons()[0].GetMessageText() ).text.Length == 3 );
			S<ScenarioMessage>().SkipAction();
			EngineHost.Step();
			Assert.Equal( "0123456789abcdefghij", text.text );
			EngineHost.Run( 3 );
			Assert.Null( result );
			S<ScenarioMessage>().SkipAction();
			EngineHost.Step();
			Assert.True( result );
		}

		// The backlog: a change without a held button locks nothing; a waiting scroll snaps to 0 within 0.05, then unlocks.
		[Fact]
		public void BacklogScrollSnapsBackAndUnlocks(){
			Setup( Scene( new string[0] ) );
			var scroll = S<ScenarioMessageScroll>();
			var manager = S<ScenarioManager>();
			scroll.ScrollOnValueChanged( Vector2.one );
			Assert.False( manager.clickLock.rollBack );

			// The stand-in's Input reports no mouse, so the state a drag and its release leave is set here.
			manager.clickLock.rollBack = true;
			typeof( ScenarioMessageScroll ).GetProperty( "scrollState" ).SetValue( scroll, ScenarioMessageScroll.ScrollState.WaitScroll );
			var field = scroll.GetComponentInChildren<RectTransform>();
			field.anchoredPosition = new Vector2( 3f, 0.5f );
			EngineHost.Run( 3 );
			Assert.Equal( ScenarioMessageScroll.ScrollState.WaitScroll, scroll.scrollState );
			field.anchoredPosition = new Vector2( 3f, -0.04f );
			EngineHost.Step();
			Assert.Equal( new Vector2( 3f, 0f ), field.anchoredPosition );
			Assert.True( manager.clickLock.rollBack );
			EngineHost.Step();
			Assert.False( manager.clickLock.rollBack );
			Assert.Equal( ScenarioMessageScroll.ScrollState.Free, scroll.scrollState );
		}

		// The player markers become head tag + name + foot tag, with "プレイヤー" when there is no user.
		[Theory]
		[InlineData( "Alice", "Alice" )]
		[InlineData( null, "プレイヤー" )]
		public void PlayerNameMarkersAreReplaced( string userName, string shown ){
			Setup( Scene( new string[0] ) );
			if( userName != null ) S<ApiUser>().SetMyHomeResponse( new MyRoomIndexResponse { TUser = new TUser { Name = userName } } );
			string mes = "＜プレイヤー＞と＜プレイヤー名＞";
			S<ScenarioMessage>().ReplaceMessage( ref mes );
			Assert.Equal( Head + shown + Foot + "と" + Head + shown + Foot, mes );
		}

		// Fades go from the current alpha to 1 (out) or 0 (in) in the type's color over the given seconds, on a sine curve.
		[Theory]
		[InlineData( 1, 0f, 1f, false )]
		[InlineData( 2, 1f, 0f, false )]
		[InlineData( 3, 0f, 1f, true )]
		[InlineData( 4, 1f, 0f, true )]
		public void FadesOverTheGivenSeconds( int type, float from, float to, bool white ){
			Setup( Scene( new string[0] ) );
			var res = S<ScenarioResourceEffect>();
			res.fadeImage.color = new Color( 0.3f, 0.3f, 0.3f, from );
			bool? result = null;
			S<ScenarioEffect>().StartCoroutine( S<ScenarioEffect>().ExecuteSystemEffect( type, 1f, r => result = r ) );
			Color c = white ? res.whiteFadeColor : res.fadeColor;
			Assert.Equal( new Color( c.r, c.g, c.b, from ), res.fadeImage.color );

			EngineHost.Run( 16 );
			Assert.Equal( from + ( to - from ) * Mathf.Sin( Mathf.PI / 4f ), res.fadeImage.color.a, 3 );
			Assert.True( EngineHost.RunUntil( () => result == true, 20 ) );
			Assert.Equal( to, res.fadeImage.color.a );
			Assert.InRange( Time.time, 1f, 1.1f );
		}

		// Wait waits the seconds; a non-positive wait and an unknown type end at once; 99 runs the external routine.
		[Theory]
		[InlineData( 10, 0.5f, 0.5f )]
		[InlineData( 10, 0f, 0f )]
		[InlineData( 7, 3f, 0f )]
		[InlineData( 99, 0f, 0.2f )]
		public void WaitAndOtherSystemEffects( int type, float value, float seconds ){
			Setup( Scene( new string[0] ) );
			S<ScenarioEffect>().externalRoutine = () => Wait( 0.2f );
			bool? result = null;
			float took = Run( S<ScenarioEffect>().ExecuteSystemEffect( type, value, r => result = r ) );
			Assert.True( result );
			Assert.InRange( took, seconds - 0.001f, seconds + 0.07f );
		}

		static IEnumerator Wait( float seconds ){
			yield return new WaitForSeconds( seconds );
		}

		// Effects are emitted by name, follow their actor, and stop by name (after their wind-down), at once (force) or all together.
		[Fact]
		public void EffectsPlayFollowAndStopByName(){
			var chapter = Scene( new string[0],
				Act( 1, Type_.Effect, a => { a.effect = new ScenarioChapterData.EffectParam { resourceName = "ef_a" }; a.effectPosition = new Vector3( 1, 0, 0 ); a.effectTarget = "hero"; } ),
				Act( 2, Type_.Effect, a => a.effect = new ScenarioChapterData.EffectParam { resourceName = "ef_b" } ) );
			var actor = new GameObject( "actor" ).AddComponent<ScenarioActorParam>();
			actor.actorName = "hero";
			actor.transform.SetParent( S<ScenarioResourceActor>().transform );
			Setup( chapter );
			var fx = S<ScenarioEffect>();
			Action<bool> ok = r => Assert.True( r );
			Run( fx.ExecuteEffect( chapter.actionList[0], ok ) );
			Run( fx.ExecuteEffect( chapter.actionList[0], ok ) );
			Run( fx.ExecuteEffect( chapter.actionList[1], ok ) );
			var a = Active( "ef_a" );
			Assert.Equal( 2, a.Count );
			Assert.Single( Active( "ef_b" ) );

			actor.transform.position = new Vector3( 0, 5, 0 );
			EngineHost.Step();
			Assert.Equal( new Vector3( 1, 5, 0 ), a[0].transform.position );

			Run( fx.StopEffect( chapter.actionList[0].effect, ok ) );
			Assert.Equal( 2, Active( "ef_a" ).Count );
			EngineHost.Run( 20 );
			Assert.Empty( Active( "ef_a" ) );
			Assert.Single( Active( "ef_b" ) );

			Run( fx.ExecuteEffect( chapter.actionList[0], ok ) );
			Run( fx.ForceStopEffect( chapter.actionList[0].effect, ok ) );
			Assert.Empty( Active( "ef_a" ) );
			Run( fx.ExecuteEffectAssetAllStop( ok ) );
			EngineHost.Run( 20 );
			Assert.Empty( Active( "ef_b" ) );
		}

		static List<EffectAsset> Active( string name ){
			return S<ScenarioResourceEffect>().pool.GetComponentsInChildren<EffectAsset>().Where( e => e.name == name ).ToList();
		}

		// A choice: clicks are locked while it is up; choosing a button jumps to its action; an early press is ignored.
		[Fact]
		public void ChoiceJumpsToTheChosenAction(){
			var chapter = Scene( new string[0],
				Act( 1, Type_.Selector, a => a.selectorList = new List<ActionParam.ActionSelector> {
					new ActionParam.ActionSelector { text = "Go ＜プレイヤー＞", jumpActionId = 3 },
					new ActionParam.ActionSelector { text = "Stay", jumpActionId = 0 } } ),
				Act( 2, Type_.SystemEffect, a => { a.systemEffectType = 10; a.systemEffectValue = 100f; } ),
				Act( 3, Type_.SystemEffect, a => { a.systemEffectType = 10; a.systemEffectValue = 100f; } ) );
			var res = S<ScenarioResourceMessage>();
			res.selectorButtonList = new[] { Button( res ), Button( res ) };
			var manager = S<ScenarioManager>();
			manager.StartCoroutine( manager.Play( chapter ) );

			EngineHost.Step();
			Assert.True( manager.clickLock.selector );
			res.selectorButtonList[0].PushButton();
			Assert.True( res.selectorButtonList[0].gameObject.activeSelf );
			Assert.Equal( "Go " + Head + "プレイヤー" + Foot, res.selectorButtonList[0].GetComponentInChildren<Text>().text );

			EngineHost.Run( 10 );
			res.selectorButtonList[0].PushButton();
			Assert.False( res.selectorButtonList[1].gameObject.activeSelf );
			Assert.True( EngineHost.RunUntil( () => manager.actionIndex == 2, 20 ) );
			Assert.False( manager.clickLock.selector );
		}

		static ScenarioSelectorButton Button( ScenarioResourceMessage res ){
			var b = new GameObject( "button" ).AddComponent<ScenarioSelectorButton>();
			b.transform.SetParent( res.selectorWindow.transform );
			return b;
		}

		// A jump goes to the action with that id; an unknown id is ignored and the next action runs.
		[Fact]
		public void JumpSkipsToTheAction(){
			var ran = new List<int>();
			var chapter = Scene( new string[0],
				Act( 1, Type_.Jump, a => a.jumpActionId = 3 ),
				Act( 2, Type_.SystemEffect, a => a.systemEffectType = 99 ),
				Act( 3, Type_.Jump, a => a.jumpActionId = 42 ),
				Act( 4, Type_.SystemEffect, a => a.systemEffectType = 99 ) );
			var manager = S<ScenarioManager>();
			S<ScenarioEffect>().externalRoutine = () => { ran.Add( manager.actionIndex ); return Enumerable.Empty<object>().GetEnumerator(); };
			Run( manager.Play( chapter ) );
			Assert.Equal( new[] { 3 }, ran );
		}

		// The reward window follows the item type: type 1 the hero-get presentation, type 6 the present-box text, others the plain text.
		[Theory]
		[InlineData( 1, null )]
		[InlineData( 6, "初回クリア報酬として\nプレゼントボックスに送られました。" )]
		[InlineData( 2, "初回クリア報酬を獲得しました。" )]
		public void RewardWindowByItemType( int itemType, string description ){
			RewardScene( itemType );
			bool? result = null;
			S<ScenarioEffect>().StartCoroutine( S<ScenarioEffect>().ExecuteSystemEffect( 20, 7.9f, r => result = r ) );
			EngineHost.Run( 3 );
			var root = S<ScenarioResourceEffect>().systemEffectRoot;
			Button close;
			if( description == null ){
				close = root.GetComponentInChildren<HeroGetSpine>().GetComponentInChildren<Button>();
			} else {
				var window = root.GetComponentInChildren<RewardWindow>();
				var texts = window.GetComponentsInChildren<Text>().Select( t => t.text ).ToList();
				Assert.Equal( new[] { "初回クリア報酬", "×1", description }, texts );
				close = window.GetComponentInChildren<Button>();
			}
			Assert.Null( result );
			close.onClick.Invoke();
			Assert.True( EngineHost.RunUntil( () => result == true, 5 ) );
		}

		// A skip window still open is closed first; the reward window opens when it has closed.
		[Fact]
		public void RewardWindowOpensAfterTheSkipWindowCloses(){
			RewardScene( 2 );
			var skip = new GameObject( "skip" ).AddComponent<WindowController>();
			S<ScenarioEffect>().StartCoroutine( S<ScenarioEffect>().RewardWindowView( 7, 1, skip ) );
			EngineHost.Step();
			var window = S<ScenarioResourceEffect>().systemEffectRoot.GetComponentInChildren<RewardWindow>( true );
			Assert.False( window.gameObject.activeSelf );
			Assert.True( EngineHost.RunUntil( () => window.gameObject.activeSelf, 10 ) );
			Assert.Equal( Vector3.zero, skip.transform.localScale );
		}

		static void RewardScene( int itemType ){
			Setup( Scene( new string[0] ) );
			var common = S<ScenarioResourceCommon>();
			common.heroGetSpine = new GameObject( "hero", typeof( RectTransform ) ).AddComponent<HeroGetSpine>();
			common.rewardItemWindow = new GameObject( "reward", typeof( RectTransform ) ).AddComponent<RewardWindow>();
			MasterDb( new MItems { Id = 7, ItemType = itemType, IconName = "icon_7" } );
		}

		static void MasterDb( params MItems[] items ){
			string path = Path.Combine( Path.GetTempPath(), "realize_scenario_master_" + Environment.ProcessId + ".db" );
			var db = TestDb.MasterDb( path );
			db.ExecuteNonQuery( "DROP TABLE IF EXISTS MItems" );
			TestDb.Table( db, items );
		}
	}
}
