/*
 * Supplies the iOS Facebook implementation to the compiled loader by getting or adding an
 * IOSFacebook component.
 */
using UnityEngine;
using FB;

namespace Facebook {
	public class IOSFacebookLoader : CompiledFacebookLoader
	{
		// Use this for initialization
		public IOSFacebookLoader () {
		}

		override protected IFacebook fb {
			get {
				return FBComponentFactory.GetComponent<IOSFacebook> (IfNotExist.AddNew);
			}
		}

	}
}
