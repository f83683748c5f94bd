/*
 * Subclasses ImportConfigBase with an empty constructor and no added members.
 */
#region using

using UnityEngine;

#endregion

namespace AssetImport {
	public class ImportConfigWeapon : ImportConfigBase {
		public ImportConfigWeapon () {
			
		}
	}
}
