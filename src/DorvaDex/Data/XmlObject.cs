/*
 * Abstract base that gives XML-loaded models an integer ID, a Name and a Desc, all three printed
 * by ToString.
 */
using DorvaDex.Data;

namespace DorvaDex.Data
{
		public abstract class XmlObject : DataObject 
		{
		protected XmlObject() : base() {}
		public int ID { get; set; }
		public string Name { get; set; }
		public string Desc { get; set; }

		public override string ToString()
		{
			return string.Format("[XmlObject: ID={0}, Name={1}, Desc={2}]", ID, Name, Desc);
		}
		}
}
