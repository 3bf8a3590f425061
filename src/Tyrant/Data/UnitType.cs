/*
 * Unit type with an icon asset and a hidden flag; Key derives a name key from ID, so ID 3 gives
 * "unit_type_3_name".
 */
using DorvaDex.Data;

namespace Tyrant.Data
{
	public class UnitType : XmlObject
	{
		public UnitType ()
		{
		}

		public string Key
		{
			get
			{
				return string.Format("unit_type_{0}_name", ID);
			}
		}

		public ServicePrefabData IconAsset { get; set; }
        public bool Hidden { get; set; }
	}
}
