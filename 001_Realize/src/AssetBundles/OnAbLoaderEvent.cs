/*
 * Concrete UnityEvent that passes one UnityEngine.Object to its listeners.
 */
using UnityEngine;
using UnityEngine.Events;

namespace AssetBundles
{
    public class OnAbLoaderEvent : UnityEvent<UnityEngine.Object> { }
}
