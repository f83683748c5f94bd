using UnityEngine;
using Realize.Battle.Model;

namespace Assets.Battle.Controller.UI
{
	/// <summary>A ping shown on the minimap for lifeTime seconds, or until disposed.</summary>
	public class MinimapPingBase : MonoBehaviour
	{
		public Character pinger;
		public float lifeTime = 3f;
		public bool isDead { get; private set; }

		void Update()
		{
			lifeTime -= Time.deltaTime;
			if (lifeTime <= 0f) Dispose();
		}

		public void Dispose()
		{
			if (isDead) return;
			isDead = true;
			Destroy(gameObject);
		}
	}
}
