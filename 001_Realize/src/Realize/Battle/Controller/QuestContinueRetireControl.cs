using System;
using UnityEngine;
using UnityEngine.UI;

namespace Realize.Battle.Controller
{
	/// <summary>
	/// The retry/retire confirmation: a flow shows the confirm panel and runs onExec on yes or
	/// onCancel on no. isWorking is true while it waits.
	/// </summary>
	public class QuestContinueRetireControl : MonoBehaviour
	{
		public GameObject confirmPanel;
		public Text messageText;
		public Button yesButton;
		public Button noButton;
		Action exec;
		Action cancel;

		public bool isWorking { get; private set; }

		void Start()
		{
			yesButton.onClick.AddListener(() => Decide(true));
			noButton.onClick.AddListener(() => Decide(false));
			confirmPanel.SetActive(false);
		}

		public void StartRetryFlow(Action onExec, Action onCancel) { StartFlow("リトライしますか？", onExec, onCancel); }

		public void StartRetireFlow(Action onExec, Action onCancel) { StartFlow("リタイアしますか？", onExec, onCancel); }

		void StartFlow(string message, Action onExec, Action onCancel)
		{
			if (isWorking) return;
			isWorking = true;
			exec = onExec;
			cancel = onCancel;
			messageText.text = message;
			confirmPanel.SetActive(true);
		}

		void Decide(bool yes)
		{
			if (!isWorking) return;
			isWorking = false;
			confirmPanel.SetActive(false);
			var a = yes ? exec : cancel;
			exec = cancel = null;
			if (a != null) a();
		}
	}
}
