using UnityEngine;
using Realize.Master;

namespace Realize.Net.Master
{
    public class DescriptionGenerator
    {
        MPassiveSkills passive;
        MWeaponActiveSkills weaponActive;
        MHeroActiveSkills heroActive;
        MHeroes hero;
        MTreasureHuntSkills treasureHunt;

        public DescriptionGenerator(MPassiveSkills passive)
        {
            this.passive = passive;
        }

        public DescriptionGenerator(MWeaponActiveSkills weaponActive)
        {
            this.weaponActive = weaponActive;
        }

        public DescriptionGenerator(MHeroActiveSkills heroActive)
        {
            this.heroActive = heroActive;
        }

        public DescriptionGenerator(MHeroes hero)
        {
            this.hero = hero;
        }

        public DescriptionGenerator(MTreasureHuntSkills treasureHunt)
        {
            this.treasureHunt = treasureHunt;
        }

        public static string Generate(MPassiveSkills passive, int? level)
        {
            // level.Value throws InvalidOperationException when level is null, so passive
            // descriptions need a real level. The assert in Description only logs and does not
            // prevent this.
            return passive.GenerateDescription(level.Value);
        }

        public static string Generate(MWeaponActiveSkills weaponActive, int? level)
        {
            return weaponActive.Description;
        }

        public static string Generate(MHeroActiveSkills heroActive, int? level)
        {
            return heroActive.Description;
        }

        public static string Generate(MHeroes hero, int? level)
        {
            return hero.HeroSkillDescription;
        }

        public static string Generate(MTreasureHuntSkills treasureHunt, int? level)
        {
            return treasureHunt.Description;
        }

        public string Description(int? level)
        {
            // Builds a level-specific description from one of five master-data records. Each
            // constructor stores exactly one record and leaves the other four fields null.
            // Description picks whichever field is set and passes it to the matching static
            // Generate overload. Only the passive-skill overload uses the level. The other
            // overloads return the record's stored text and ignore the level.
            Debug.Assert(level.HasValue);
            // Only one field is ever set by a constructor, so the order of these checks decides
            // nothing unless that record was null.
            if (passive != null)
            {
                return Generate(passive, level);
            }
            else if (weaponActive != null)
            {
                return Generate(weaponActive, level);
            }
            else if (heroActive != null)
            {
                return Generate(heroActive, level);
            }
            else if (hero != null)
            {
                return Generate(hero, level);
            }
            else if (treasureHunt != null)
            {
                return Generate(treasureHunt, level);
            }
            else
            {
                // Reached when the constructor was given a null record.
                return null;
            }
        }
    }
}
