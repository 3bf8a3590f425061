/*
 * Holds one localized text entry, adding its value, context and bundle number to XmlObject's ID
 * and Name.
 */
using DorvaDex.Data;

[System.Serializable]
public class Localization : XmlObject
{
		public string Value { get; set; }
		public string Context { get; set; }
		public int Bundle { get; set; }
}
