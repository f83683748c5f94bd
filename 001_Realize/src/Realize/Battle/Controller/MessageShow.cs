/*
 * Shows the centre message: TimeCount puts up a number, and GoSign puts up the go text and hides
 * it after goSignTime seconds through a coroutine.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Realize.Battle.Controller
{
	/// <summary>The big centre message: the countdown number, then the go sign for goSignTime.</summary>
	public class MessageShow : SingletonMonoBehaviour<MessageShow>
	{
		public Text messageText;
		public string goSign = "GO!";
		public float goSignTime = 1f;

		public void TimeCount(int count)
		{
			// This stops a hide still pending from an earlier GoSign, which would otherwise switch
			// off this count.
			StopAllCoroutines();
			messageText.text = count.ToString();
			messageText.gameObject.SetActive(true);
		}

		public void GoSign()
		{
			messageText.text = goSign;
			messageText.gameObject.SetActive(true);
			StartCoroutine(HideAfter(goSignTime));
		}

		IEnumerator HideAfter(float time)
		{
			yield return new WaitForSeconds(time);
			messageText.gameObject.SetActive(false);
		}
	}
}
