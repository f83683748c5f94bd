using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Realize.Battle.Model;

namespace Realize.Battle.Controller
{
	/// <summary>Numbers that pop up over a character (heals), each shown for lifeTime seconds.</summary>
	public class FloatingTextHud : SingletonMonoBehaviour<FloatingTextHud>
	{
		public enum PopType
		{
			HealHp,
			HealMp,
		}

		public Text template;
		public float lifeTime = 1f;
		public Color healHpColor = Color.green;
		public Color healMpColor = Color.blue;
		public readonly List<Text> texts = new List<Text>();

		/// <summary>Pops the text at the character's head.</summary>
		public void PopText(Character character, PopType type, string text)
		{
			var t = Instantiate(template, transform);
			t.text = text;
			t.color = type == PopType.HealHp ? healHpColor : healMpColor;
			if (character.view != null) t.transform.position = character.view.GetHeadPos();
			t.gameObject.SetActive(true);
			texts.Add(t);
			Destroy(t.gameObject, lifeTime);
		}

		void Update() { texts.RemoveAll(t => t == null); }
	}
}
