/*
 * Parents weapon and accessory objects onto the bone transforms of one imported character and
 * remembers what it attached, so they can later be detached or destroyed. SetImportData, called
 * directly or through the constructor, must run before any equip or attach call, because attach
 * points, offsets and scales all come from the character's data and config. Attaching goes through
 * the private Attach helper, which resets local position and rotation and either sets or keeps the
 * local scale. The two tracking lists are the shared state: detach and unequip methods remove
 * entries, and destroy methods also destroy the game objects.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AssetImport
{
    public class CharacterAttacher
    {
        /// <summary>
        /// Objects attached by this instance; the unequip, detach and destroy methods only act on
        /// objects recorded here.
        /// </summary>
        readonly List<Transform> weapons = new List<Transform>();
        readonly List<Transform> accessories = new List<Transform>();

        private ImportDataChar charInfo;

        public CharacterAttacher()
        {
        }

        public CharacterAttacher(ImportDataChar charInfo)
        {
            SetImportData(charInfo);
        }

        public void SetImportData(ImportDataChar setCharInfo)
        {
            Debug.Assert(setCharInfo != null);
            charInfo = setCharInfo;
        }

        /// <summary>
        /// Unparents all tracked weapons and accessories and clears both lists, without destroying
        /// the objects.
        /// </summary>
        public void Dispose()
        {
            UnequipWeapon();
            DetachAccessory();
        }

        /// <summary>
        /// Returns a copy, so callers cannot change the tracked list through it.
        /// </summary>
        public Transform[] currentWeapons
        {
            get
            {
                return weapons.ToArray();
            }
        }

        /// <summary>
        /// Unparents the weapon only if it was tracked; otherwise returns false and leaves the
        /// weapon untouched.
        /// </summary>
        public bool UnequipWeapon(Transform w)
        {
            if (weapons.Remove(w))
            {
                w.SetParent(null);
                return true;
            }
            return false;
        }

        public bool DestroyWeapon(Transform w)
        {
            var result = UnequipWeapon(w);
            if (result)
            {
                UnityEngine.Object.Destroy(w.gameObject);
            }
            return result;
        }

        /// <summary>
        /// Null entries, such as objects already destroyed elsewhere, are skipped.
        /// </summary>
        public void DestroyWeapon()
        {
            foreach (var w in UnequipWeapon())
            {
                if (w != null)
                {
                    UnityEngine.Object.Destroy(w.gameObject);
                }
            }
        }

        /// <summary>
        /// The array is taken before Clear, so the caller still receives every formerly tracked
        /// weapon, null entries included.
        /// </summary>
        public Transform[] UnequipWeapon()
        {
            foreach (var w in weapons)
            {
                if (w != null)
                {
                    w.SetParent(null);
                }
            }
            var result = weapons.ToArray();
            weapons.Clear();
            return result;
        }

        public void EquipWeapon(ImportDataWeapon[] equipWeapons)
        {
            // Without import data there are no hand bones to attach to, so the whole equip is
            // skipped with an error log instead of throwing.
            if (charInfo == null)
            {
                Debug.LogError("武器ロードに失敗しました。装備スキップします。char = " + (charInfo != null ? charInfo.assetName : "<null char>"));
                return;
            }

            // At most two weapons are equipped and any extras in the array are ignored. The loop
            // index selects the hand through GetEquipParent.
            var count = Mathf.Min(2, equipWeapons.Length);
            for (var i = 0; i < count; i++)
            {
                var wpn = equipWeapons[i];
                EquipWeaponSub(wpn.transform, GetEquipParent(wpn, i), charInfo.GetConfig());
            }
        }

        public void EquipWeaponRight(Transform weapon)
        {
            Debug.Assert(charInfo != null, "CharacterAttacher is not set ImportDataChar");
            Debug.Assert(weapon != null);
            Debug.Assert(charInfo.rightWeapon != null);
            EquipWeaponSub(weapon, charInfo.rightWeapon, charInfo.GetConfig());
        }

        public void EquipWeaponLeft(Transform weapon)
        {
            Debug.Assert(charInfo != null, "CharacterAttacher is not set ImportDataChar");
            Debug.Assert(weapon != null);
            Debug.Assert(charInfo.leftWeapon != null);
            EquipWeaponSub(weapon, charInfo.leftWeapon, charInfo.GetConfig());
        }

        public void DestroyAccessories()
        {
            foreach (var t in DetachAccessory())
            {
                UnityEngine.Object.Destroy(t.gameObject);
            }
        }

        /// <summary>
        /// Returns all tracked accessories, null ones included, after unparenting the live ones.
        /// DestroyAccessories calls Destroy on each returned entry.
        /// </summary>
        public Transform[] DetachAccessory()
        {
            var result = accessories.ToArray();
            foreach (var t in accessories)
            {
                if (t != null)
                {
                    t.transform.SetParent(null);
                }
            }
            accessories.Clear();
            return result;
        }

        /// <summary>
        /// Removes the first entry whose transform matches t from the list only; the object stays
        /// parented to the character.
        /// </summary>
        public bool DetachAccessory(Transform t)
        {
            var i = accessories.FindIndex(a => a.transform == t);
            if (i >= 0)
            {
                accessories.RemoveAt(i);
                return true;
            }
            return false;
        }

        /// <summary>
        /// An out-of-range index returns null, and DestroyAccessory relies on that null to report
        /// false. A valid entry leaves the list but stays parented.
        /// </summary>
        public Transform DetachAccessory(int index)
        {
            if (0 <= index && index < accessories.Count)
            {
                var result = accessories[index];
                accessories.RemoveAt(index);
                return result;
            }
            return null;
        }

        public bool DestroyAccessory(int index)
        {
            var acc = DetachAccessory(index);
            if (acc != null)
            {
                UnityEngine.Object.Destroy(acc.gameObject);
                return true;
            }
            return false;
        }

        public void AttachAccessories(IEnumerable<ImportDataAccessory> accList)
        {
            Debug.Assert(charInfo != null, "CharacterAttacher is not set ImportDataChar");
            foreach (var acc in accList)
            {
                AttachAccessory(acc);
            }
        }

        public void AttachAccessory(ImportDataAccessory acc)
        {
            if (acc == null)
            {
                return;
            }
            Debug.Assert(charInfo != null, "CharacterAttacher is not set ImportDataChar");

            var accCfg = acc.GetConfig();
            // The config's position names the attach point, and CreateAccessoryPoint supplies the
            // parent transform for it.
            var parentT = charInfo.CreateAccessoryPoint(accCfg.position);
            Debug.Assert(parentT != null, charInfo.name + " does not have a position " + accCfg.position);

            var charCfg = charInfo.GetConfig();
            // Accessories are placed at zero offset with the uniform scale computed below, which
            // replaces their own local scale.
            Attach(parentT, acc.transform, UnityEngine.Vector3.zero, GetAccessoryScale(charCfg, accCfg));
            accessories.Add(acc.transform);
        }

        /// <summary>
        /// The final scale is the character's accessoryScale times the accessory's factor for the
        /// character's body scale type; for example, 1.2 and 0.5 give 0.6. A result of zero or less
        /// makes Attach keep the old local scale instead.
        /// </summary>
        static float GetAccessoryScale(ImportConfigChar charCfg, ImportConfigAccessory accCfg)
        {
            return charCfg.accessoryScale * accCfg.GetAttachScale(charCfg.bodyScaleType);
        }

        /// <summary>
        /// Decides whether a new accessory clashes with one already worn, with only the new
        /// accessory's category choosing the rule. dont_hide never clashes, acc_point clashes only
        /// at the same position, and any other category clashes only with the same category.
        /// </summary>
        public static bool IsConflict(AccessoryCategory category, AccessoryPosition position, AccessoryCategory baseCategory, AccessoryPosition basePosition)
        {
            switch (category)
            {
                case AccessoryCategory.dont_hide:
                    return false;
                case AccessoryCategory.acc_point:
                    return position == basePosition;
                default:
                    return category == baseCategory;
            }
        }

        /// <summary>
        /// A LeftHand weapon goes to the left hand at index 0 and the right hand at index 1. Any
        /// other hold type goes to the right hand at index 0 and the left hand at index 1.
        /// </summary>
        private Transform GetEquipParent(ImportDataWeapon wpn, int index)
        {
            if (wpn.weaponHoldType == WeaponHoldType.LeftHand)
            {
                return (index == 0) ? charInfo.leftWeapon : charInfo.rightWeapon;
            }
            return (index > 0) ? charInfo.leftWeapon : charInfo.rightWeapon;
        }

        /// <summary>
        /// weaponEquipCorrect becomes the local position offset from the hand bone. No scale is
        /// passed, so the weapon keeps its local scale, which is then multiplied by weaponScale; a
        /// scale of 1 with weaponScale 1.5 gives 1.5.
        /// </summary>
        private void EquipWeaponSub(Transform weapon, Transform parent, ImportConfigChar config)
        {
            Debug.Assert(config != null, charInfo.gameObject + " does not contains ImportConfigData!");
            Attach(parent, weapon, config.weaponEquipCorrect);
            weapons.Add(weapon);
            weapon.localScale = weapon.localScale * config.weaponScale;
        }

        /// <summary>
        /// By default SetParent keeps the world transform, which changes localScale. The scale is
        /// saved first and restored when no positive scale is given, so parenting leaves the local
        /// scale as it was.
        /// </summary>
        private static void Attach(Transform parent, Transform obj, UnityEngine.Vector3 offset, float scale = -1)
        {
            var oldscale = obj.localScale;
            obj.SetParent(parent);
            obj.localPosition = offset;
            obj.localRotation = UnityEngine.Quaternion.identity;
            if (scale > 0)
            {
                obj.localScale = new UnityEngine.Vector3(scale, scale, scale);
            }
            else
            {
                obj.localScale = oldscale;
            }
        }
    }
}
