using Realize.Battle.Model;

namespace Realize.Battle.Controller.AI
{
	/// <summary>Searches of the AI.</summary>
	public static class FindUtil
	{
		/// <summary>The nearest living character of another team within radius; null if none.</summary>
		public static Character FindNearEnemy(Game game, Character self, float radius)
		{
			Character best = null;
			float bestDist = radius;
			foreach (var c in game.characters)
			{
				if (c == self || c.team == self.team || !c.IsAlive()) continue;
				var d = self.position.Distance(c.position);
				if (d <= bestDist)
				{
					best = c;
					bestDist = d;
				}
			}
			return best;
		}
	}
}
