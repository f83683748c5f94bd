namespace Realize.Battle.Model
{
	/// <summary>One hit: who sent it, how much damage, and whether a skill made it.</summary>
	public class HitData
	{
		public Character sender;
		public float damage;
		public bool isSkill;
	}
}
