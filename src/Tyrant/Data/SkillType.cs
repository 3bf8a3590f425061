/*
 * Skill type definition with display text, animation, sound, icon, ordering and status flag data;
 * SkillTypeMapper fills it from XML.
 */
using System.Collections.Generic;
using DorvaDex.Data;

namespace Tyrant.Data
{
	public class SkillType : XmlObject
	{
		public SkillType ()
		{
		}

		public string SkillTypeID {get;set;}

		public string KeyName
		{
			get
			{
				// Builds a key from the id, so SkillTypeID "poison" gives "skill_poison_name".
				return string.Format("skill_{0}_name",SkillTypeID);
			}
		}
		public string Anim {
			get;
			set;
		}

		public string TargetAnim {
			get;
			set;
		}

		public string Sound {
			get;
			set;
		}

		public string DescAll { get; set; }
		public string DescFaction { get; set; }
		public string DescAllFaction { get; set; }
		public List<string> StatusFlags { get; set; }
		public ServicePrefabData IconAsset { get; set; }
		public int Order { get; set; }
		public bool Hidden { get; set; }
		public string Location { get; set;} 
}
}
