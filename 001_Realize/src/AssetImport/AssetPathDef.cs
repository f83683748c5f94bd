/*
 * Constants that locate the project's asset folders and setting assets. Every subfolder is built
 * from one root folder by string concatenation, so it always lies under its parent. Folder
 * constants end with a slash so a file name can be appended directly. The three setting paths have
 * no extension and no trailing slash.
 */
using UnityEngine;

namespace AssetImport
{
    public class AssetPathDef
    {
        public const string externalAssetFolder = "Assets/ExternalAsset/";

        public const string externalCharacterFolder = externalAssetFolder + "Character/";
        public const string externalMotionFolder = externalAssetFolder + "Motion/";
        public const string externalWeaponFolder = externalAssetFolder + "Weapon/";
        public const string externalAccessoryFolder = externalAssetFolder + "Accessory/";
        public const string externalEnvironmentFolder = externalAssetFolder + "Environment/";
        public const string externalChipTableFolder = externalEnvironmentFolder + "ChipTable/";
        public const string externalEffectFolder = externalAssetFolder + "Effect/";
        public const string externalEffectPrefabFolder = externalEffectFolder + "Prefab/";
        public const string externalObjectFolder = externalAssetFolder + "Object/";
        public const string externalObjectPrefabFolder = externalObjectFolder + "Prefab/";
        public const string externalSoundFolder = externalAssetFolder + "Sound/";
        public const string externalBgmFolder = externalSoundFolder + "Bgm/";
        public const string externalSeFolder = externalSoundFolder + "Se/";
        public const string externalJingleFolder = externalSoundFolder + "Jingle/";

        /// <summary>
        /// BodyColorSetting loads its asset using only the last segment of these paths. The name
        /// after the final slash must therefore match the asset name inside a Resources folder.
        /// </summary>
        public const string globalSettingAssetPath = "Assets/AssetImport/Resources/GlobalSetting";
        public const string globalBodyColorAssetPath = "Assets/AssetImport/Resources/BodyColorSetting";
        public const string globalMainColorAssetPath = "Assets/AssetImport/Resources/MainColorSetting";

        /// <summary>
        /// Map folder paths come from string.Format with the map number padded to two digits. For
        /// example, 3 gives "Environment/Map03/" and 12 gives "Environment/Map12/".
        /// </summary>
        public const string externalMapFolderFormat = externalEnvironmentFolder + "Map{0:00}/";
    }
}
