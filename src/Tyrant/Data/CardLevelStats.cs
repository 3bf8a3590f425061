/*
 * One level's attack, health, cost and skills for a card; Card.GetLevel uses the copy constructor
 * to build a level-0 entry.
 */
using System.Collections.Generic;
using UnityEngine;
using DorvaDex.Data;

namespace Tyrant.Data
{
	public class CardLevelStats : XmlObject
	{
		public CardLevelStats ()
		{
			Skills = new List<CardSkill> ();
		}

        public CardLevelStats (CardLevelStats orig)
        {
            this.Level = orig.Level;
            this.Attack = orig.Attack;
            this.Health = orig.Health;
            this.Cost = orig.Cost;
            // The copy gets a new list holding the same CardSkill objects, so changing the list
            // leaves the original alone, but editing a shared skill changes both.
            this.Skills = new List<CardSkill> (orig.Skills);
        }

		public int Level { get; set; }
		public int Attack { get; set; }
		public int Health { get; set; }
		public int Cost { get; set; }
		public List<CardSkill> Skills { get; set; }
		public bool HasDelay
		{
			get
			{
				// Any positive Cost counts as a delay.
				return Cost > 0;
			}
		}
	}
}
