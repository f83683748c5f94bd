using System;

namespace AssetBundles
{
	/// <summary>Animator load with assetbundles.
	/// </summary>
	[Serializable]
	public class ABAnimatorLoadData
	{
		public string name;
		public string animName;
		/// <summary>
		/// charId is 0 unless a value is given.
		/// </summary>
		public int charId;
		
		/// <summary>Initializes a new instance of the <see cref="ABAnimatorLoadData"/> class.
		///	スイッチステートAnimationにagumentとして渡す動作テスト用
		/// </summary>
		public ABAnimatorLoadData(string name, string animName, int charId = 0)
		{
			this.name = name;
			this.animName = animName;
			this.charId = charId;
		}
		
		public override string ToString()
		{
			// Example: anim(stub_idle<-mot_npc0000_ev_idle).
			return "anim(" + name + "<-" + animName + ")";
		}
	}
}
