using System;

namespace Tyrant.Data
{
	public class TutorialFlagReq
	{
		public TutorialFlagReq ()
		{
		}

		public string ID {get;set;}
		public string Key { get; set; }
		public string Value {get;set;}
		public string Popup {get; set;}
		public bool Satisfied { get; set; }

		public override string ToString ()
		{
			return string.Format ("[TutorialFlagReq: ID={0}, Key={1}, Value={2}, Popup={3}]", ID, Key, Value, this.Popup);
		}

		/// <summary>
		/// ID, Key and Popup must match exactly. Value must match exactly, or, when either side
		/// contains "+", pass a numeric at-least check. For example, "3+" matches "5" (5 &gt;= 3)
		/// but not "2", and unparsable or null numbers count as 0.
		/// </summary>
		public override bool Equals (object obj)
		{
			TutorialFlagReq req = obj as TutorialFlagReq;

			if (req == null)
				return false;

			bool ids = ID == req.ID;
			bool keys = Key == req.Key;
			bool values = Value == req.Value;
			if (!values) {

				//Stupid hack for "+" annotated flagreqs required by missions...
				if (Value != null && Value.Contains("+")) {

					int match = 0;
					string stringVal = Value.Replace("+", string.Empty);
					int.TryParse(stringVal, out match);

					int compare = 0;
					int.TryParse(req.Value, out compare);

					values = compare >= match;

				} else if (req.Value != null && req.Value.Contains("+")) {

					int match = 0;
					int.TryParse(Value, out match);

					int compare = 0;
					string stringVal = req.Value.Replace("+", string.Empty);
					int.TryParse(stringVal, out compare);
					values = match >= compare;
				}
			}
			bool popups = this.Popup == req.Popup;

			return keys && ids && values && popups;
		}

		public override int GetHashCode ()
		{
			// Throws so that instances are never used as dictionary or hash set keys, since the
			// "+" matching cannot agree with any hash.
			throw new NotSupportedException ("TutorialFlagReq should not be hashed");
		}
	}

}
