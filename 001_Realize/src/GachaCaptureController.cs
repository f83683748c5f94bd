/*
 * Runs a gacha result presentation as a chain of animated cuts. Setting start, or testStart which
 * Update picks up, calls StartEnable. StartEnable fills each result slot from gachaSets with its
 * rarity-tier objects, name, icon, model and new-item objects, lays out the icon targets by result
 * count, and plays cut 0. Update then moves to the next cut when the current cut's Animator leaves
 * the state recorded two frames after it was played, or when skip is set. pause or isGetScene
 * freeze the animator, and GachaCaptureGetScene shares isGetScene, skip and skipLock with this
 * class.
 */
using UnityEngine;

public class GachaCaptureController : MonoBehaviour {
	/// <summary>
	/// One-shot trigger: Update clears it and assigns start, which runs StartEnable.
	/// </summary>
	public bool					testStart;

	/// <summary>
	/// Any assignment, true or false, runs StartEnable; the assigned value is ignored.
	/// </summary>
	public bool					start {
		set {
			StartEnable();
		}
	}
	/// <summary>
	/// Copy of gachaSets.Length taken in StartEnable; it decides which slots are filled and which
	/// icon layout is used.
	/// </summary>
	private int					numLotterys;
	public bool					isPlaying;
	public bool					isEnd;
	/// <summary>
	/// Set by GachaCaptureGetScene while a new-item scene is showing; while true, Update hides
	/// deactiveOnGetSceneObjs and holds the current cut's animator at speed 0.
	/// </summary>
	public bool					isGetScene;
	public bool					pause;
	/// <summary>
	/// Skip request consumed by Update, or by GachaCaptureGetScene during a get scene. It is
	/// discarded while skipLock is positive and during the two-frame hash wait.
	/// </summary>
	public bool					skip;
	public bool					reset;

	[SerializeField]
	public GachaSet[]			gachaSets;

	[System.Serializable]
	public class CutObj {
		public GameObject		cutObj;
		public Animator			animator;
		/// <summary>
		/// fullPathHash of this cut's animator state, captured two frames after Play. Once the
		/// current state's hash differs, the cut counts as finished.
		/// </summary>
		public int				hash;
	}
	public CutObj[]				cutObjs;
	public int					cutNo;
	/// <summary>
	/// Highest rareId among gachaSets, starting from 0; it picks the tier shown on maxRareActive.
	/// </summary>
	private int					maxRare;
	private int					numCuts;
	/// <summary>
	/// Frame countdown set to 2 after each Play. The hash is read when it reaches 0, so it reflects
	/// the state started by Play rather than the previous one.
	/// </summary>
	private int					setHash;
	/// <summary>
	/// Frames left in which skip is discarded. GachaCaptureGetScene sets it to 30 when it closes,
	/// so a skip issued then does not also cut short the main sequence. It only counts down while
	/// isPlaying.
	/// </summary>
	public int					skipLock;

	[System.Serializable]
	public class ActiveObj {
		public GameObject[]		lotteryActiveObjects;
		public GameObject[]		normalActiveObjects;
		public GameObject[]		silverActiveObjects;
		public GameObject[]		goldActiveObjects;
		public GameObject[]		platinumActiveObjects;
		public GameObject[] 	newItemActiveObjects;
	}
	/// <summary>
	/// Indexed by result slot. Entries at or beyond the result count get their lotteryActiveObjects
	/// hidden.
	/// </summary>
	public ActiveObj[]			activeObjs;
	public ActiveObj			maxRareActive;
	public Transform[]			itemModelObjParents;
	/// <summary>
	/// Read as three banks of ten: result i writes its name to entries i, i+10 and i+20 when they
	/// exist.
	/// </summary>
	public TextMesh[]			titleMeshs;
	public SpriteRenderer[] 	iconRenderers;
	public GameObject[]			deactiveOnGetSceneObjs;
	public Transform[]			iconPosTargetObjs;
	public GameObject[]			deactiveOnStartObjs;


	/// <summary>
	/// Tier thresholds used by ActiveObjProcess. Below silverRare is normal, silverRare up to
	/// goldRare is silver, goldRare up to platinumRare is gold, and the rest is platinum. With the
	/// defaults, rareId 5 gives gold and 3 gives normal.
	/// </summary>
	public int					platinumRare = 6;
	public int					goldRare = 5;
	public int					silverRare = 4;

	/// <summary>
	/// Checkpoints in seconds within the last cut, paired by index with gachaSets for the skip jump
	/// in Update.
	/// </summary>
	public float[]				cut3SkipTime = {
		2f, 3f, 4f, 5f, 6f, 7f, 8f, 9f, 10f, 11f, 12f
	};
	
	/// <summary>
	/// Resets to the idle state when the component starts.
	/// </summary>
	public void	Start() {
		FirstProcess();
	}

	/// <summary>
	/// Hides deactiveOnStartObjs and every cut, clears the flags, then shows cut 0 without playing
	/// its animator. Update also runs this when reset is set.
	/// </summary>
	public void	FirstProcess() {
		int 	i;
		for ( i=0; i<deactiveOnStartObjs.Length; i++ ) {
			if ( deactiveOnStartObjs[i] != null ) {
				deactiveOnStartObjs[i].SetActive(false);
			}
		}
		
		// 非表示初期化
		numCuts = cutObjs.Length;
		isPlaying = false;
		isEnd = false;
		isGetScene = false;
		skip = false;
		reset = false;
		for ( i=0; i<numCuts; i++ ) {
			if ( cutObjs[i] != null && cutObjs[i].cutObj != null ) {
				cutObjs[i].cutObj.SetActive(false);
			}
		}
		if ( cutObjs[0] != null && cutObjs[0].cutObj != null ) {
			cutObjs[0].cutObj.SetActive(true);
		}
	}

	/// <summary>
	/// Sets up every result slot and starts the sequence at cut 0. It can be run again and
	/// recomputes everything from gachaSets.
	/// </summary>
	public void	StartEnable() {
		numLotterys = gachaSets.Length;
		isEnd = false;

		int 	i;

		for ( i=0; i<deactiveOnStartObjs.Length; i++ ) {
			if ( deactiveOnStartObjs[i] != null ) {
				deactiveOnStartObjs[i].SetActive(false);
			}
		}
		
		// レアリティ選択オブジェ
		maxRare = 0;
		for ( i=0; i<numLotterys; i++ ) {
			var gachaSet = gachaSets[i];
			if ( gachaSet.rareId > maxRare ) {
				maxRare = gachaSet.rareId;
			}
		}
		for ( i=0; i<numLotterys; i++ ) {
			var gachaSet = gachaSets[i];
			
			if ( activeObjs.Length > i ) {
				ActiveObjProcess(activeObjs[i], gachaSet.rareId);
			}

			// アイテム名
			if ( titleMeshs.Length > i && titleMeshs[i] != null ) {
				titleMeshs[i].text = gachaSet.name;
			}
			if ( titleMeshs.Length > i+10 && titleMeshs[i+10] != null ) {
				titleMeshs[i+10].text = gachaSet.name;
			}
			if ( titleMeshs.Length > i+20 && titleMeshs[i+20] != null ) {
				titleMeshs[i+20].text = gachaSet.name;
			}

			if ( gachaSet.icon != null && iconRenderers.Length > i && iconRenderers[i] != null ) {
				iconRenderers[i].sprite = gachaSet.icon;
			}

			// For a new result, each new-item object is activated and its GachaCaptureGetScene, if
			// any, is told to start. Each scene waits until isGetScene is clear, so several of
			// them play one after another rather than together.
			if ( gachaSet.isNew ) {
				// 新規
				if ( gachaSet.gameObj != null && itemModelObjParents.Length > i && itemModelObjParents[i] != null ) {
					// The model is reparented under its slot with zeroed local position and
					// rotation; both branches do the same here.
					gachaSet.gameObj.transform.SetParent(itemModelObjParents[i]);
					gachaSet.gameObj.transform.localPosition = Vector3.zero;
					gachaSet.gameObj.transform.localRotation = Quaternion.identity;
				}

				int		j;
				for ( j=0; j<activeObjs[i].newItemActiveObjects.Length; j++ ) {
					activeObjs[i].newItemActiveObjects[j].SetActive(true);
					GachaCaptureGetScene	getScene = activeObjs[i].newItemActiveObjects[j].GetComponent<GachaCaptureGetScene>();
					if ( getScene != null ) {
						getScene.start = true;
					}
				}
			}
			else {
				// 新規じゃない
				if ( gachaSet.gameObj != null && itemModelObjParents.Length > i && itemModelObjParents[i] != null ) {
					gachaSet.gameObj.transform.SetParent(itemModelObjParents[i]);
					gachaSet.gameObj.transform.localPosition = Vector3.zero;
					gachaSet.gameObj.transform.localRotation = Quaternion.identity;
				}

				int		j;
				// For a result that is not new, the slot's new-item objects are hidden so nothing
				// from an earlier run stays visible.
				for ( j=0; j<activeObjs[i].newItemActiveObjects.Length; j++ ) {
					activeObjs[i].newItemActiveObjects[j].SetActive(false);
				}
			}
		}
		// For slots with no result, the lottery objects are hidden.
		for ( i=numLotterys; i<activeObjs.Length; i++ ) {
			int 	j;
			GameObject[]		lotteryActiveObjects = activeObjs[i].lotteryActiveObjects;
			for ( j=0; j<lotteryActiveObjects.Length; j++ ) {
				if ( lotteryActiveObjects[j] != null ) {
					lotteryActiveObjects[j].SetActive(false);
				}
			}
		}
		ActiveObjProcess(maxRareActive, maxRare);

		// The icon layout is chosen by result count. Counts 1 to 9 have their own layouts, and any
		// other count, including 0, uses the ten-target layout. Each layout applies only when
		// iconPosTargetObjs has at least that many entries. Larger counts set the targets at a
		// greater z and in more rows; for example, 3 gives two icons on top and one centred at y
		// 0.5.
		if ( numLotterys == 1 ) {
			if ( iconPosTargetObjs.Length >= 1 && iconPosTargetObjs[0] != null ) {
				iconPosTargetObjs[0].localPosition = new Vector3(0f, 1f, 1f);
			}
		}
		else if ( numLotterys == 2 ) {
			if ( iconPosTargetObjs.Length >= 2 ) {
				if ( iconPosTargetObjs[0] != null ) {
					iconPosTargetObjs[0].localPosition = new Vector3(-0.7f, 1.5f, 1.8f);
				}
				if ( iconPosTargetObjs[1] != null ) {
					iconPosTargetObjs[1].localPosition = new Vector3(0.7f, 1.2f, 1.8f);
				}
			}
		}
		else if ( numLotterys == 3 ) {
			if ( iconPosTargetObjs.Length >= 3 ) {
				if ( iconPosTargetObjs[0] != null ) {
					iconPosTargetObjs[0].localPosition = new Vector3(-0.8f, 2.2f, 2.5f);
				}
				if ( iconPosTargetObjs[1] != null ) {
					iconPosTargetObjs[1].localPosition = new Vector3(0.8f, 2f, 2.5f);
				}
				if ( iconPosTargetObjs[2] != null ) {
					iconPosTargetObjs[2].localPosition = new Vector3(0f, 0.5f, 2.5f);
				}
			}
		}
		else if ( numLotterys == 4 ) {
			if ( iconPosTargetObjs.Length >= 4 ) {
				if ( iconPosTargetObjs[0] != null ) {
					iconPosTargetObjs[0].localPosition = new Vector3(-0.9f, 2.5f, 3f);
				}
				if ( iconPosTargetObjs[1] != null ) {
					iconPosTargetObjs[1].localPosition = new Vector3(0.9f, 2.3f, 3f);
				}
				if ( iconPosTargetObjs[2] != null ) {
					iconPosTargetObjs[2].localPosition = new Vector3(-0.9f, 0.8f, 3f);
				}
				if ( iconPosTargetObjs[3] != null ) {
					iconPosTargetObjs[3].localPosition = new Vector3(0.9f, 0.6f, 3f);
				}
			}
		}
		else if ( numLotterys == 5 ) {
			if ( iconPosTargetObjs.Length >= 5 ) {
				if ( iconPosTargetObjs[0] != null ) {
					iconPosTargetObjs[0].localPosition = new Vector3(-1.5f, 3.2f, 5f);
				}
				if ( iconPosTargetObjs[1] != null ) {
					iconPosTargetObjs[1].localPosition = new Vector3(0f, 3f, 5f);
				}
				if ( iconPosTargetObjs[2] != null ) {
					iconPosTargetObjs[2].localPosition = new Vector3(1.5f, 2.8f, 5f);
				}
				if ( iconPosTargetObjs[3] != null ) {
					iconPosTargetObjs[3].localPosition = new Vector3(-0.8f, 1.2f, 5f);
				}
				if ( iconPosTargetObjs[4] != null ) {
					iconPosTargetObjs[4].localPosition = new Vector3(0.7f, 1f, 5f);
				}
			}
		}
		else if ( numLotterys == 6 ) {
			if ( iconPosTargetObjs.Length >= 6 ) {
				if ( iconPosTargetObjs[0] != null ) {
					iconPosTargetObjs[0].localPosition = new Vector3(-1.5f, 3.2f, 5f);
				}
				if ( iconPosTargetObjs[1] != null ) {
					iconPosTargetObjs[1].localPosition = new Vector3(0f, 3f, 5f);
				}
				if ( iconPosTargetObjs[2] != null ) {
					iconPosTargetObjs[2].localPosition = new Vector3(1.5f, 2.8f, 5f);
				}
				if ( iconPosTargetObjs[3] != null ) {
					iconPosTargetObjs[3].localPosition = new Vector3(-1.5f, 1.2f, 5f);
				}
				if ( iconPosTargetObjs[4] != null ) {
					iconPosTargetObjs[4].localPosition = new Vector3(0f, 1f, 5f);
				}
				if ( iconPosTargetObjs[5] != null ) {
					iconPosTargetObjs[5].localPosition = new Vector3(1.5f, 0.8f, 5f);
				}
			}
		}
		else if ( numLotterys == 7 ) {
			if ( iconPosTargetObjs.Length >= 7 ) {
				if ( iconPosTargetObjs[0] != null ) {
					iconPosTargetObjs[0].localPosition = new Vector3(-1.6f, 4.4f, 6f);
				}
				if ( iconPosTargetObjs[1] != null ) {
					iconPosTargetObjs[1].localPosition = new Vector3(0f, 4.2f, 6f);
				}
				if ( iconPosTargetObjs[2] != null ) {
					iconPosTargetObjs[2].localPosition = new Vector3(1.6f, 4f, 6f);
				}
				if ( iconPosTargetObjs[3] != null ) {
					iconPosTargetObjs[3].localPosition = new Vector3(-1.6f, 2.7f, 6f);
				}
				if ( iconPosTargetObjs[4] != null ) {
					iconPosTargetObjs[4].localPosition = new Vector3(0f, 2.5f, 6f);
				}
				if ( iconPosTargetObjs[5] != null ) {
					iconPosTargetObjs[5].localPosition = new Vector3(1.6f, 2.3f, 6f);
				}
				if ( iconPosTargetObjs[6] != null ) {
					iconPosTargetObjs[6].localPosition = new Vector3(0f, 0.8f, 6f);
				}
			}
		}
		else if ( numLotterys == 8 ) {
			if ( iconPosTargetObjs.Length >= 8 ) {
				if ( iconPosTargetObjs[0] != null ) {
					iconPosTargetObjs[0].localPosition = new Vector3(-1.6f, 4.4f, 6f);
				}
				if ( iconPosTargetObjs[1] != null ) {
					iconPosTargetObjs[1].localPosition = new Vector3(0f, 4.2f, 6f);
				}
				if ( iconPosTargetObjs[2] != null ) {
					iconPosTargetObjs[2].localPosition = new Vector3(1.6f, 4f, 6f);
				}
				if ( iconPosTargetObjs[3] != null ) {
					iconPosTargetObjs[3].localPosition = new Vector3(-1.6f, 2.7f, 6f);
				}
				if ( iconPosTargetObjs[4] != null ) {
					iconPosTargetObjs[4].localPosition = new Vector3(0f, 2.5f, 6f);
				}
				if ( iconPosTargetObjs[5] != null ) {
					iconPosTargetObjs[5].localPosition = new Vector3(1.6f, 2.3f, 6f);
				}
				if ( iconPosTargetObjs[6] != null ) {
					iconPosTargetObjs[6].localPosition = new Vector3(-0.8f, 0.9f, 6f);
				}
				if ( iconPosTargetObjs[7] != null ) {
					iconPosTargetObjs[7].localPosition = new Vector3(0.8f, 0.7f, 6f);
				}
			}
		}
		else if ( numLotterys == 9 ) {
			if ( iconPosTargetObjs.Length >= 9 ) {
				if ( iconPosTargetObjs[0] != null ) {
					iconPosTargetObjs[0].localPosition = new Vector3(-1.6f, 4.4f, 6f);
				}
				if ( iconPosTargetObjs[1] != null ) {
					iconPosTargetObjs[1].localPosition = new Vector3(0f, 4.2f, 6f);
				}
				if ( iconPosTargetObjs[2] != null ) {
					iconPosTargetObjs[2].localPosition = new Vector3(1.6f, 4f, 6f);
				}
				if ( iconPosTargetObjs[3] != null ) {
					iconPosTargetObjs[3].localPosition = new Vector3(-1.6f, 2.7f, 6f);
				}
				if ( iconPosTargetObjs[4] != null ) {
					iconPosTargetObjs[4].localPosition = new Vector3(0f, 2.5f, 6f);
				}
				if ( iconPosTargetObjs[5] != null ) {
					iconPosTargetObjs[5].localPosition = new Vector3(1.6f, 2.3f, 6f);
				}
				if ( iconPosTargetObjs[6] != null ) {
					iconPosTargetObjs[6].localPosition = new Vector3(-1.6f, 1f, 6f);
				}
				if ( iconPosTargetObjs[7] != null ) {
					iconPosTargetObjs[7].localPosition = new Vector3(0f, 0.8f, 6f);
				}
				if ( iconPosTargetObjs[8] != null ) {
					iconPosTargetObjs[8].localPosition = new Vector3(1.6f, 0.6f, 6f);
				}
			}
		}
		else {
			if ( iconPosTargetObjs.Length >= 10 ) {
				if ( iconPosTargetObjs[0] != null ) {
					iconPosTargetObjs[0].localPosition = new Vector3(-1.6f, 4.8f, 7f);
				}
				if ( iconPosTargetObjs[1] != null ) {
					iconPosTargetObjs[1].localPosition = new Vector3(0f, 4.6f, 7f);
				}
				if ( iconPosTargetObjs[2] != null ) {
					iconPosTargetObjs[2].localPosition = new Vector3(1.6f, 4.4f, 7f);
				}
				if ( iconPosTargetObjs[3] != null ) {
					iconPosTargetObjs[3].localPosition = new Vector3(-2.4f, 3.2f, 7f);
				}
				if ( iconPosTargetObjs[4] != null ) {
					iconPosTargetObjs[4].localPosition = new Vector3(-0.8f, 3f, 7f);
				}
				if ( iconPosTargetObjs[5] != null ) {
					iconPosTargetObjs[5].localPosition = new Vector3(0.8f, 2.8f, 7f);
				}
				if ( iconPosTargetObjs[6] != null ) {
					iconPosTargetObjs[6].localPosition = new Vector3(2.4f, 2.6f, 7f);
				}
				if ( iconPosTargetObjs[7] != null ) {
					iconPosTargetObjs[7].localPosition = new Vector3(-1.6f, 1.3f, 7f);
				}
				if ( iconPosTargetObjs[8] != null ) {
					iconPosTargetObjs[8].localPosition = new Vector3(0f, 1.1f, 7f);
				}
				if ( iconPosTargetObjs[9] != null ) {
					iconPosTargetObjs[9].localPosition = new Vector3(1.6f, 0.9f, 7f);
				}
			}
		}
		
		// Restarts from cut 0 and plays its "Play" state from time 0. setHash is armed only when
		// the animator exists.
		cutNo = 0;

		if ( numCuts > 0 && cutObjs[0] != null && cutObjs[0].cutObj != null ) {
			cutObjs[0].cutObj.SetActive(true);
			if ( cutObjs[0].animator != null ) {
				cutObjs[cutNo].animator.Play("Play", 0, 0f);
				setHash = 2;
			}
		}
		for ( i=1; i<numCuts; i++ ) {
			if ( cutObjs[i].cutObj != null ) {
				cutObjs[i].cutObj.SetActive(false);
			}
		}

		// Lets Update start driving the cuts.
		isPlaying = true;
	}

	/// <summary>
	/// Activates the objects of exactly one tier, chosen by rare against the three thresholds, and
	/// deactivates the other three tiers. Null entries are skipped, but the four arrays themselves
	/// are read unconditionally.
	/// </summary>
	public void	ActiveObjProcess(ActiveObj activeObj, int rare) {
		int 	i;
		if ( rare < silverRare ) {
			for ( i=0; i<activeObj.normalActiveObjects.Length; i++ ) {
				if ( activeObj.normalActiveObjects[i] != null ) {
					activeObj.normalActiveObjects[i].SetActive(true);
				}
			}
			for ( i=0; i<activeObj.silverActiveObjects.Length; i++ ) {
				if ( activeObj.silverActiveObjects[i] != null ) {
					activeObj.silverActiveObjects[i].SetActive(false);
				}
			}
			for ( i=0; i<activeObj.goldActiveObjects.Length; i++ ) {
				if ( activeObj.goldActiveObjects[i] != null ) {
					activeObj.goldActiveObjects[i].SetActive(false);
				}
			}
			for ( i=0; i<activeObj.platinumActiveObjects.Length; i++ ) {
				if ( activeObj.platinumActiveObjects[i] != null ) {
					activeObj.platinumActiveObjects[i].SetActive(false);
				}
			}
		}
		else if ( rare < goldRare ) {
			for ( i=0; i<activeObj.normalActiveObjects.Length; i++ ) {
				if ( activeObj.normalActiveObjects[i] != null ) {
					activeObj.normalActiveObjects[i].SetActive(false);
				}
			}
			for ( i=0; i<activeObj.silverActiveObjects.Length; i++ ) {
				if ( activeObj.silverActiveObjects[i] != null ) {
					activeObj.silverActiveObjects[i].SetActive(true);
				}
			}
			for ( i=0; i<activeObj.goldActiveObjects.Length; i++ ) {
				if ( activeObj.goldActiveObjects[i] != null ) {
					activeObj.goldActiveObjects[i].SetActive(false);
				}
			}
			for ( i=0; i<activeObj.platinumActiveObjects.Length; i++ ) {
				if ( activeObj.platinumActiveObjects[i] != null ) {
					activeObj.platinumActiveObjects[i].SetActive(false);
				}
			}
		}
		else if ( rare < platinumRare ) {
			for ( i=0; i<activeObj.normalActiveObjects.Length; i++ ) {
				if ( activeObj.normalActiveObjects[i] != null ) {
					activeObj.normalActiveObjects[i].SetActive(false);
				}
			}
			for ( i=0; i<activeObj.silverActiveObjects.Length; i++ ) {
				if ( activeObj.silverActiveObjects[i] != null ) {
					activeObj.silverActiveObjects[i].SetActive(false);
				}
			}
			for ( i=0; i<activeObj.goldActiveObjects.Length; i++ ) {
				if ( activeObj.goldActiveObjects[i] != null ) {
					activeObj.goldActiveObjects[i].SetActive(true);
				}
			}
			for ( i=0; i<activeObj.platinumActiveObjects.Length; i++ ) {
				if ( activeObj.platinumActiveObjects[i] != null ) {
					activeObj.platinumActiveObjects[i].SetActive(false);
				}
			}
		}
		else {
			for ( i=0; i<activeObj.normalActiveObjects.Length; i++ ) {
				if ( activeObj.normalActiveObjects[i] != null ) {
					activeObj.normalActiveObjects[i].SetActive(false);
				}
			}
			for ( i=0; i<activeObj.silverActiveObjects.Length; i++ ) {
				if ( activeObj.silverActiveObjects[i] != null ) {
					activeObj.silverActiveObjects[i].SetActive(false);
				}
			}
			for ( i=0; i<activeObj.goldActiveObjects.Length; i++ ) {
				if ( activeObj.goldActiveObjects[i] != null ) {
					activeObj.goldActiveObjects[i].SetActive(false);
				}
			}
			for ( i=0; i<activeObj.platinumActiveObjects.Length; i++ ) {
				if ( activeObj.platinumActiveObjects[i] != null ) {
					activeObj.platinumActiveObjects[i].SetActive(true);
				}
			}
		}
	}

	/// <summary>
	/// Handles reset and testStart before the isPlaying gate, so they work even while idle.
	/// </summary>
	void	Update() {
		if ( reset ) {
			reset = false;
			FirstProcess();
		}
		if ( testStart ) {
			testStart = false;
			start = true;
		}

		if ( !isPlaying ) return;

		if ( skipLock > 0 ) {
			skip = false;
			skipLock--;
		}
		int i;
		// Toggles deactiveOnGetSceneObjs only when their active state differs from the one wanted.
		if ( isGetScene ) {
			for ( i=0; i<deactiveOnGetSceneObjs.Length; i++ ) {
				if ( deactiveOnGetSceneObjs[i] != null && deactiveOnGetSceneObjs[i].active ) {
					deactiveOnGetSceneObjs[i].SetActive(false);
				}
			}
		}
		else {
			for ( i=0; i<deactiveOnGetSceneObjs.Length; i++ ) {
				if ( deactiveOnGetSceneObjs[i] != null && !deactiveOnGetSceneObjs[i].active ) {
					deactiveOnGetSceneObjs[i].SetActive(true);
				}
			}
		}

		if ( numCuts > cutNo && cutObjs[cutNo] != null && cutObjs[cutNo].animator != null ) {
			// Freezes the cut and returns early. skip is left set so that GachaCaptureGetScene can
			// consume it.
			if ( pause || isGetScene ) {
				if ( cutObjs[cutNo].animator.speed != 0f ) {
					cutObjs[cutNo].animator.speed = 0f;
				}
				return;
			}
			// Resumes normal speed after a pause or get-scene freeze.
			if ( cutObjs[cutNo].animator.speed == 0f ) {
				cutObjs[cutNo].animator.speed = 1f;
			}
			
			// During the two-frame wait the cut cannot end and skips are dropped.
			if ( setHash > 0 ) {
				--setHash;
				if ( setHash == 0 ) {
					cutObjs[cutNo].hash = cutObjs[cutNo].animator.GetCurrentAnimatorStateInfo(0).fullPathHash;
				}
				skip = false;
				return;
			}

			// On the last cut, skip jumps forward inside the state instead of ending it. The loop
			// raises nt to each later checkpoint and stops at the first one whose result is new.
			// For example, at 3.5 s with only gachaSets[5] new, nt goes 4, 5, 6, 7 and stops at 7.
			// With no new result ahead, it goes to 12.
			if ( skip && !isEnd && cutNo == numCuts-1 ) {
				skip = false;
				if ( cutObjs[cutNo].animator != null ) {
					AnimatorStateInfo	info = cutObjs[cutNo].animator.GetCurrentAnimatorStateInfo(0);
					float		nt = info.normalizedTime*info.length;
					for ( i=0; i<cut3SkipTime.Length; i++ ) {
						if ( nt < cut3SkipTime[i] ) {
							nt = cut3SkipTime[i];
							if ( gachaSets.Length > i && gachaSets[i].isNew ) break;
						}
					}
					// Seeks by normalized time. skip was already cleared, so this alone does not
					// end the cut below.
					cutObjs[cutNo].animator.Play(info.shortNameHash, 0, nt/info.length);
				}
			}

			// A changed state or a pending skip ends the current cut. If more cuts remain, the
			// current one is hidden and the next is shown and played from the start, with setHash
			// rearmed.
			if ( cutObjs[cutNo].animator.GetCurrentAnimatorStateInfo(0).fullPathHash != cutObjs[cutNo].hash || skip ) {
				skip = false;
				if ( cutNo < numCuts-1 ) {
					if ( cutNo < numCuts-1 ) {
						if ( cutObjs[cutNo].cutObj != null ) {
							cutObjs[cutNo].cutObj.SetActive(false);
						}
						++cutNo;
						if ( cutNo >= numCuts ) {
							isEnd = true;
							isPlaying = false;
						}
						else {
							if ( cutObjs[cutNo].cutObj != null ) {
								cutObjs[cutNo].cutObj.SetActive(true);
							}
							if ( cutObjs[cutNo].animator != null ) {
								cutObjs[cutNo].animator.Play("Play", 0, 0f);
							}
							setHash = 2;
						}
					}
				}
				else {
					// The last cut finishing sets isEnd but leaves isPlaying true, so Update keeps
					// applying the freeze and visibility logic.
					isEnd = true;
				}
			}
		}
	}
}
