/*
 * Describes one skill on a card level: its numeric values, multipliers, minimums and strings. It
 * is filled from JSON by Map or copied from another CardSkill, and IsSameAs compares the values
 * that define its effect.
 */
using System;
using DorvaDex.Data;
using UnityEngine;

namespace Tyrant.Data
{
	[Serializable()]
	public class CardSkill : ServiceData
	{
		public CardSkill (){}

		public CardSkill(CardSkill original)
		{
			// Every field except Slot is copied, so Slot stays 0 in the copy.
			this.Key = original.Key;
			this.SkillID = original.SkillID;
			this.X = original.X;
			this.C = original.C;
			this.Y = original.Y;
			this.MultiX = original.MultiX;
            this.MultiC = original.MultiC;
            this.MultiY = original.MultiY;
			this.All = original.All;
			this.S = original.S;
            this.MinX = original.MinX;
            this.MinC = original.MinC;
        }

		public CardSkill (JSONObject json)
		{
			Map (json);
		}
	
		public string Key {get;set;}
		public string SkillID {get;set;}
		public int X {get;set;}
		public int Y {get;set;}
		public int C {get;set;}

		public string S {get;set;}
		public int All {get;set;}
		public int Slot{get;set;}

		public float MultiX {get;set;}
		public float MultiY {get;set;}
        public float MultiC { get; set; }

        public int MinX { get; set; }
        public int MinC { get; set; }

        public override void Map (JSONObject json)
		{
			// base.Map runs first, then the skill keys are read; Slot is not read from JSON here.
			base.Map (json);

			SkillID = json.ToJSONString("id");
			X = json.ToJSONInt("x");
			C = json.ToJSONInt("c");
			Y = json.ToJSONInt("y");
			// The JSON key "mult" fills MultiX, and "min_bonus" and "min_bonus_c" fill MinX and
			// MinC.
			MultiX = json.ToJSONFloat("mult");
			MultiC = json.ToJSONFloat("mult_c");
			MultiY = json.ToJSONFloat("mult_y");
			All = json.ToJSONInt("all");
			S = json.ToJSONString("s");
            MinX = json.ToJSONInt("min_bonus");
            MinC = json.ToJSONInt("min_bonus_c");
        }

		public bool IsSameAs(CardSkill other)
		{
			// Key, Slot, MinX and MinC are ignored, and the floats are compared exactly. S and
			// SkillID are compared through CompareTo, so a null on this instance throws, while a
			// null on the other side just makes the result false.
			bool result = this.X == other.X;
			result = result && this.Y == other.Y;
			result = result && this.C == other.C;
			result = result && this.MultiX == other.MultiX;
			result = result && this.MultiY == other.MultiY;
			result = result && this.MultiC == other.MultiC;
			result = result && this.All == other.All;
			result = result && this.S.CompareTo(other.S) == 0;
			result = result && this.SkillID.CompareTo(other.SkillID)==0;
			return result;
		}

		public override string ToString ()
		{
			return string.Format ("[CardSkill: Key={0}, SkillID={1}, X={2}, Y={3}, C={4}, S={5}, All={6}, Slot={7}]", Key, SkillID, X, Y, C, S, All, Slot);
		}
	}
}
