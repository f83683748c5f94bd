/*
 * A component for one message balloon that holds its balloon image, speaker and message texts and
 * next icon, and records the message id and string it shows. It looks up its RectTransform and
 * child images lazily on first use. SetIsCurrentColor tints all child Images white or with the
 * configured backlog colour, only when the state changes. SetSinCurveAlpha and SetBalloonAlpha
 * change only the balloon image's alpha. isNextIcon remembers whether the icon should show, so
 * SwitchVisibleNextIcon can hide it during backlog reading and restore it afterwards.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
using Realize.Scenario.Common;

public class ScenarioMessageSet : MonoBehaviour {
	//**************************************
	// 変数宣言
	//**************************************
	[SerializeField]
	[FormerlySerializedAs("_balloonImage")]
	private Image				balloonImage;
	[SerializeField]
	[FormerlySerializedAs("_speakerText")]
	private Text				speakerText;
	[SerializeField]
	[FormerlySerializedAs("_messageText")]
	private Text				messageText;

	[SerializeField]
	private GameObject			nextIcon;
	private Boolean				isNextIcon = false;

	// 表示されているメッセージか否か
	private Boolean				isCurrentColor	= true;
	/// <summary>
	/// Collected once, on the first colour change; images added later are not tinted.
	/// </summary>
	private Image[]				childImageList	= null;

	RectTransform				rectt		= null;

	//**************************************
	// アクセッサー
	//**************************************
	public Int32 messageId { get; set; }
	public String messageString { get; set; }

	// バランスUIのゲームオブジェクトを取得 
	public Image GetBalloonImage(){
		return this.balloonImage;
	}

	// スピーカー名表記UIのゲームオブジェクトを取得
	public Text GetSpeakerText(){
		return ( this.speakerText );
	}

	//メッセージ表記UIのゲームオブジェクトを取得
	public Text GetMessageText(){
		return ( this.messageText );
	}

	// 位置修正用に引っこ抜く
	public RectTransform rectT {
		get {
			if ( rectt == null ){
				rectt = this.gameObject.GetComponent<RectTransform>();
			}
			
			return rectt;
		}
	}

	// 吹き出し画像の指定
	public void SetBalloonImage( Sprite sprite ){
		this.balloonImage.sprite	= sprite;
		this.balloonImage.type		= Image.Type.Sliced;
	}

	// 表示されているメッセージか否かでウィンドウの色を変更する
	public void SetIsCurrentColor( Boolean isCurrent ){
		// 色の切り替えが不要なら何もしない
		if( this.isCurrentColor == isCurrent ){
			return;
		}

		this.isCurrentColor = isCurrent;

		if( childImageList == null ){
			childImageList = ( transform.GetComponentsInChildren<Image>() );
		}

		foreach( var value in childImageList ){
			if( isCurrent ){
				// Assigning a whole colour also resets alpha, to 1 here or to the backlog colour's
				// alpha, for every collected image.
				value.color = new Color( 1f, 1f, 1f );
			}
			else {
				value.color = ( SingletonMonoBehaviour<ScenarioSettings>.Instance.message.balloonBackLogColor );
			}
		}
	}

	// NextIconをDispするか切り替える
	public void SetNextIcon( Boolean isEnabled ){
		isNextIcon = isEnabled;
		nextIcon.SetActive( isNextIcon );
	}

	// NextIconをControlMessageの状態によって見せたり見せなかったりする
	public void SwitchVisibleNextIcon( Boolean isVisible ){
		if( isNextIcon ){
			nextIcon.SetActive( isVisible );
		}else{
			nextIcon.SetActive( false );
		}
	}

	// 透明度の機能の都合上わざわざ設定し直す
	public void SetSinCurveAlpha( float num, float max ){
		// e.g. num 0.25 and max 0.5 give progress 0.5 and alpha sin(π/4) ≈ 0.707.
		float progress = num / max;
		float alpha;
		
		if( progress > 0 ){
			alpha = Mathf.Sin( progress * Mathf.PI * 0.5f );
		}
		else {
			alpha = 0f;
		}
		
		// 最終回はキッチリ透明度を最変へ
		if( num == max ){
			alpha = 1f;
		}
		
		SetBalloonAlpha( alpha );
	}

	public void SetBalloonAlpha( float alpha ){
		Color col = balloonImage.color;
		col.a = alpha;
		balloonImage.color = col;
	}
}
