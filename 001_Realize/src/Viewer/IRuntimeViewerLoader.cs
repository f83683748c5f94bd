/*
 * Declares what a runtime viewer loader exposes: lists of loadable asset names, the loaded
 * character with its data, weapons, accessory and animator, two settable options, and load methods
 * that each take an asset name.
 */
using System.Collections;
using UnityEngine;

namespace Viewer {
    internal interface IRuntimeViewerLoader {
        string[] charModels { get; }
        string[] charAnimations { get; }
        string[] maskModels { get; }
        string[] weaponModels { get; }
        string[] accessoryModels { get; }

        bool isCharAvailable { get; }

        GameObject charObj { get; }
        AssetImport.ImportDataChar charData { get; }
        AssetImport.ImportDataWeapon[] weapons { get; }
        AssetImport.ImportDataAccessory accessory { get; }
        Animator animator { get; }

        void UpdateLoadableAssetNames();
        void DisposeAll();

        AssetImport.ModelScaleTarget scaleTarget { get; set; }
        bool attachDefaultAccessories { get; set; }

        /// <summary>
        /// Each load returns an IEnumerator, so it has finished only once the enumerator is
        /// exhausted, for example by yielding on it inside a Unity coroutine.
        /// </summary>
        IEnumerator LoadModel(string assetName);
        IEnumerator LoadAnimation(string assetName, string overloadClipName);
        IEnumerator LoadMask(string assetName);
        IEnumerator LoadWeapon(string assetName);
        IEnumerator LoadAccessory(string assetName);

        void DestroyAccessories();
    }
}
