/*
 * Holds a card definition with per-level stats, asset references and category codes. Derived
 * properties classify the card by its CardType code and build rarity keys and sort keys. Level
 * lookup and skill collection both walk the Stats list of CardLevelStats.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DorvaDex.Data;

namespace Tyrant.Data
{
	[Serializable()]
	public class Card : XmlObject
	{
		public Card ()
		{
			Name = string.Empty;
			Stats = new List<CardLevelStats>();
		}

		public int Attack { get; set; }
		public int Health { get; set; }
		public int Cost { get; set; }
		public int Level { get; set; }
		public int ParentID { get; set; }
		public int UpgradeParentID { get; set; }
		public int TotalUpgrades { get; set; }
		// Assets
		public ServicePrefabData Picture { get; set; }
		public ServicePrefabData AltPicture { get; set; }
		public ServicePrefabData Prefab { get; set; }
		public ServicePrefabData AltPrefab { get; set; }
		public string Portrait { get; set; }
		public int BundleID { get; set; }
		public int Reserve { get; set; }
		public bool IsUnique { get; set; }
		public bool IsPreMythic { get; set; }
		public int FusionLevel { get; set; }
		public int Rarity { get; set; }
		public int GoldCost{ get; set; }
        public int GuildPointCost { get; set; }
        public int FortressType { get; set; }
		public int Type { get; set; } // Faction
		public int CardSet { get; set; }
		public int CardType { get; set; }
		public List<int> CardSubType {get;set;}
		public int Order { get; set; }
		public bool IsShardCard { get; set; }
		public int FragmentItemID { get; set; } // the item a shard card's upgrades cost
		public bool CannotSalvage { get; set; }

		public bool IsCommander
		{
			get
			{
				// CardType is compared with the private CardFunction values, where commander is 1
				// and trap is 3.
				return this.CardType == (int)CardFunction.COMMANDER;
			}
		}
		public bool IsAssault
		{
			get
			{
				// Any type that is neither commander nor trap counts as assault, including 0 and
				// unknown codes.
				return this.CardType != (int)CardFunction.COMMANDER && this.CardType != (int)CardFunction.TRAP;
			}
		}
		public bool IsTrap
		{
			get
			{
				return this.CardType == (int)CardFunction.TRAP;
			}
		}
		public bool HideAttack
		{
			get
			{
				return IsCommander || IsTrap;
			}
		}
		public bool HideHealth
		{
			get
			{
				return IsTrap;
			}
		}
		private enum CardFunction : int
		{
			NONE = 0,
			COMMANDER = 1,
			ASSAULT = 2,
			TRAP = 3
		}
		public int MaxLevel { get; set; }
		public List<CardLevelStats> Stats { get; set; }
		public long HiddenUntilTime { get; set; }

		public string RarityDescriptionCamelCase
		{
			get
			{
				// Only rarities 1 through 5 produce a key. Rarity 3 yields "CLIENT_RARITY_NAME_3",
				// while 0 or 6 yield an empty string.
				if(Rarity<=5 && Rarity>0)
				{
					return "CLIENT_RARITY_NAME_"+Rarity; //CLIENT_RARITY_NAME_1
				} 
				else
				{
					return string.Empty;
				}
			}
		}

		public int FoilFaction
		{
			get
			{
				// The first subtype wins when one exists; with a null or empty CardSubType, the
				// faction Type is used.
				return CardSubType!=null&&CardSubType.Count>0 ? CardSubType[0] : Type;
			}
		}

		public int SortField
		{
			get
			{
				// Commanders add 1,000,000, then rarity and faction weight the key. A
				// non-commander with Rarity 4, Type 2 and ID 37 scores 400000 + 20000 + 37 =
				// 420037.
				return (IsCommander?1000000:0)+Rarity*100000+Type*10000+ID;
			}
		}

		public override string ToString ()
		{
			return base.ToString() + String.Format ("[Card: Level={0}, UpgradeParentID={1}, Picture={2}, Reserve={3}, IsUnique={4}, Rarity={5}, GoldCost={6}, Type={7}, CardSet={8}", Level, UpgradeParentID, Picture, Reserve, IsUnique, Rarity, GoldCost, Type, CardSet);
		}

		/// <summary>
		/// Returns the stats entry whose Level matches. If none matches and level is 0, it builds a
		/// copy of the first entry relabelled as level 0, which needs Stats to be non-empty;
		/// otherwise it returns null.
		/// </summary>
		public CardLevelStats GetLevel( int level)
		{
			foreach(var lvl in Stats)
			{
				if(lvl.Level == level)
				{
					return lvl;
				}
			}
			return level==0 ? new CardLevelStats(Stats[0]){Level=0} : null;
		}

		public List<string> GetSkills( int? level = null)
		{
			List<string> skills = new List<string>();
			// With a level given, Stats is indexed by position rather than matched on Level, so
			// level 2 reads the third entry. Without one, skill IDs from every level are merged in
			// first-seen order with no duplicates.
			if (level != null) {
				foreach( var skill in Stats[level.Value].Skills)
				{
					skills.Add (skill.SkillID);
				}
			} 
			else {
				foreach( var stat in Stats)
				{
					foreach( var skill in stat.Skills)
					{
						if(!skills.Contains(skill.SkillID)) {
							skills.Add (skill.SkillID);
						}
					}	
				}	
			}
			return skills;
		}
		
	}


}
